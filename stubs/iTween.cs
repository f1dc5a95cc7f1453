// Stand-in for the iTween tweening library: ValueTo sends, each frame, the value between from and
// to to the object's onupdate method, and oncomplete at the end (time 0 ends at once).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private float from, to, time, elapsed;
    private string onupdate, oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = Convert.ToSingle(args["from"]);
        tween.to = Convert.ToSingle(args["to"]);
        tween.time = Convert.ToSingle(args["time"]);
        tween.onupdate = (string)args["onupdate"];
        tween.oncomplete = (string)args["oncomplete"];
        if (tween.time <= 0f) tween.Step(0f);
    }

    private void Update()
    {
        Step(Time.deltaTime);
    }

    private void Step(float dt)
    {
        if (destroyed || !enabled) return;
        elapsed += dt;
        float k = time <= 0f ? 1f : Mathf.Clamp(elapsed / time, 0f, 1f);
        if (onupdate != null) gameObject.SendMessage(onupdate, from + (to - from) * k);
        if (k < 1f) return;
        enabled = false;
        if (oncomplete != null) gameObject.SendMessage(oncomplete, null);
        Destroy(this);
    }
}
