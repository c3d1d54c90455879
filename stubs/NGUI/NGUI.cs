// Stand-in for the NGUI menu toolkit: widgets that store their values, buttons whose onClick
// holds EventDelegates, key bindings that click their object's button, and tweens that move
// their value over their duration and then run onFinished.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas { }

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public UIAtlas atlas;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

// A handler that a scene wires to a button or a tween: a method of a script, by name.
public class EventDelegate
{
    public readonly MonoBehaviour target;
    public readonly string methodName;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    internal static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (var d in list.ToArray())
            if (d.target != null) Engine.Call(d.target, d.methodName);
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    internal void Click() => EventDelegate.Execute(onClick);
}

// Clicks the button on its own object when its key goes down.
public class UIKeyBinding : MonoBehaviour
{
    public KeyCode keyCode = KeyCode.Return;

    private void Update()
    {
        if (Input.GetKeyDown(keyCode)) GetComponent<UIButton>().Click();
    }
}

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float factor;
    private int direction;

    // Playing enables the tween, so it runs from its next frame.
    public void PlayForward() => Play(1);

    public void PlayReverse() => Play(-1);

    private void Play(int way)
    {
        direction = way;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        factor = direction < 0 ? 1 : 0;
        Sample(factor);
    }

    private void Update()
    {
        if (direction == 0) return;
        factor += direction * Time.deltaTime / duration;
        if (factor > 0 && factor < 1)
        {
            Sample(factor);
            return;
        }
        factor = direction > 0 ? 1 : 0;
        direction = 0;
        Sample(factor);
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    protected abstract void Sample(float t);

    protected static Vector3 Between(Vector3 from, Vector3 to, float t)
        => t == 0 ? from : t == 1 ? to : Vector3.Lerp(from, to, t);
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1, 1, 1);
    public Vector3 to = new Vector3(1, 1, 1);

    protected override void Sample(float t) => transform.localScale = Between(from, to, t);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float t) => transform.localPosition = Between(from, to, t);
}

public class TweenAlpha : UITweener
{
    public float from = 1;
    public float to = 1;
    internal float alpha = 1;

    protected override void Sample(float t) => alpha = from + (to - from) * t;
}

public static class NGUITools
{
    // Unparents each child at once, then destroys it at the frame's end.
    public static void DestroyChildren(Transform t)
    {
        foreach (var child in t.children.ToArray())
        {
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
    }
}
