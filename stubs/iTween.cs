/*
 * Stand-in for the iTween tween plug-in (not its code): MoveTo moves an object to a position over
 * a time, frame by frame, in world or local space, and ends exactly there. Like the plug-in, it
 * works through a component on the moved object; a new MoveTo replaces the move under way.
 */
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 _from, _to;
    float _startTime, _time;
    bool _local;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("position", position, "time", time));
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>();
        if (!tween)
        {
            tween = target.AddComponent<iTween>();
        }
        tween._local = args["islocal"] is bool local && local;
        tween._to = (Vector3)args["position"];
        tween._time = (float)args["time"];
        tween._startTime = Time.time;
        tween._from = tween._local ? target.transform.localPosition : target.transform.position;
        tween.enabled = true;
    }

    void Update()
    {
        float t = _time > 0f ? (Time.time - _startTime) / _time : 1f;
        Vector3 at = t >= 1f ? _to : _from + (_to - _from) * t;
        if (_local)
        {
            transform.localPosition = at;
        }
        else
        {
            transform.position = at;
        }
        if (t >= 1f)
        {
            enabled = false;
        }
    }
}
