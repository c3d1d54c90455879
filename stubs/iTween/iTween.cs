// Stand-in for the iTween plugin: Hash builds the argument table, and MoveTo and ScaleTo move
// the object to "x", "y" or "scale" over "time" seconds ("islocal" for local position), one
// frame at a time, ending exactly on the target. A call that repeats the running move of the
// same kind leaves it running; any other call replaces it.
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
        bool local = args["islocal"] is bool b && b, moveX = args.ContainsKey("x"), moveY = args.ContainsKey("y");
        float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
        var at = scale ? target.transform.localScale : local ? target.transform.localPosition : target.transform.position;
        var to = scale ? (Vector3)args["scale"]
            : new Vector3(moveX ? Convert.ToSingle(args["x"]) : at.x, moveY ? Convert.ToSingle(args["y"]) : at.y, at.z);
        foreach (var c in target.components)
        {
            if (!(c is iTween old) || old.scale != scale || old.done) continue;
            if (old.local == local && old.moveX == moveX && old.moveY == moveY && old.time == time
                && old.to.x == to.x && old.to.y == to.y && old.to.z == to.z) return;
            old.done = true;
            Destroy(old);
        }
        var tween = target.AddComponent<iTween>();
        (tween.scale, tween.local, tween.moveX, tween.moveY) = (scale, local, moveX, moveY);
        (tween.from, tween.to, tween.time) = (at, to, time);
    }

    private void Update()
    {
        if (done) return;
        elapsed += Time.deltaTime;
        done = elapsed >= time;
        var value = done ? to : Vector3.Lerp(from, to, elapsed / time);
        if (scale) transform.localScale = value;
        else
        {
            // Only the axes that the call named move; the others stay where they are now.
            var p = local ? transform.localPosition : transform.position;
            p = new Vector3(moveX ? value.x : p.x, moveY ? value.y : p.y, p.z);
            if (local) transform.localPosition = p;
            else transform.position = p;
        }
        if (done) Destroy(this);
    }
}
