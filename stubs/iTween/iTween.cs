// Stand-in for the iTween plugin: Hash builds the argument table, and MoveTo and ScaleTo move
// the object to "x", "y" or "scale" over "time" seconds ("islocal" for local position), one
// frame at a time, ending exactly on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private bool scale, local, done, moveX, moveY;
    private Vector3 from, to;
    private float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, true);

    private static void Launch(GameObject target, Hashtable args, bool scale)
    {
        foreach (var c in target.components)
            if (c is iTween old && old.scale == scale)
            {
                old.done = true;
                Destroy(old);
            }
        var tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.local = args["islocal"] is bool b && b;
        tween.from = tween.Current;
        tween.moveX = args.ContainsKey("x");
        tween.moveY = args.ContainsKey("y");
        tween.to = scale ? (Vector3)args["scale"]
            : new Vector3(args.ContainsKey("x") ? Convert.ToSingle(args["x"]) : tween.from.x,
                          args.ContainsKey("y") ? Convert.ToSingle(args["y"]) : tween.from.y, tween.from.z);
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
    }

    private Vector3 Current
    {
        get => scale ? transform.localScale : local ? transform.localPosition : transform.position;
        set
        {
            if (scale)
            {
                transform.localScale = value;
                return;
            }
            // Only the axes that the call named move; the others stay where they are now.
            var p = local ? transform.localPosition : transform.position;
            p = new Vector3(moveX ? value.x : p.x, moveY ? value.y : p.y, p.z);
            if (local) transform.localPosition = p;
            else transform.position = p;
        }
    }

    private void Update()
    {
        if (done) return;
        elapsed += Time.deltaTime;
        done = elapsed >= time;
        Current = done ? to : Vector3.Lerp(from, to, elapsed / time);
        if (done) Destroy(this);
    }
}
