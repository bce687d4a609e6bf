// Stand-in for the iTween plug-in (not available here): linear tweens run by the engine's frames.
// ValueTo sends each value to onupdate on onupdatetarget and ends on "to"; MoveTo, MoveBy and
// ScaleTo move or scale their object to the end. Easing is not modelled.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBounce }

    float from, to, duration, delay, elapsed;
    Vector3 start, end;
    bool isValue, isScale, isLocal;
    string onupdate;
    GameObject onupdatetarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : otherwise;
    }

    static iTween Add(GameObject target, Hashtable args, float distance)
    {
        // Real iTween first stops older tweens of the same kind on the object. Here each call adds
        // another component, so two moves on one object both run.
        iTween tween = target.AddComponent<iTween>();
        tween.delay = Number(args, "delay", 0);
        // Keys that are not read here, such as oncomplete, easetype or looptype, have no effect,
        // unlike in iTween.
        tween.duration = args.ContainsKey("speed") ? distance / Number(args, "speed", 1) : Number(args, "time", 1);
        return tween;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        float from = Number(args, "from", 0), to = Number(args, "to", 0);
        iTween tween = Add(target, args, System.Math.Abs(to - from));
        tween.isValue = true;
        tween.from = from;
        tween.to = to;
        tween.onupdate = args["onupdate"] as string;
        tween.onupdatetarget = args["onupdatetarget"] as GameObject ?? target;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
        Vector3 start = local ? target.transform.localPosition : target.transform.position;
        Vector3 end = new Vector3(Number(args, "x", start.x), Number(args, "y", start.y), Number(args, "z", start.z));
        iTween tween = Add(target, args, Vector3.Distance(start, end));
        tween.isLocal = local;
        tween.start = start;
        tween.end = end;
    }

    public static void MoveBy(GameObject target, Vector3 amount, float time)
    {
        MoveTo(target, Hash("x", target.transform.position.x + amount.x, "y", target.transform.position.y + amount.y,
                            "z", target.transform.position.z + amount.z, "time", time));
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        iTween tween = Add(target, Hash("time", time), 0);
        tween.isScale = true;
        tween.start = target.transform.localScale;
        tween.end = scale;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float t = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
        if (isValue) onupdatetarget.SendMessage(onupdate, from + (to - from) * t);
        else if (isScale) transform.localScale = Vector3.Lerp(start, end, t);
        else if (isLocal) transform.localPosition = Vector3.Lerp(start, end, t);
        else transform.position = Vector3.Lerp(start, end, t);
        if (t >= 1) Destroy(this);
    }
}
