// A small working replacement for the iTween tweening library, which no registry serves: only
// Hash and MoveTo, with the keys that PlayActions uses ("x", "y", "z", "islocal", "time", "delay",
// "easeType" easeInOutSine, "loopType" none, "onStart", "onStartParams"). Each MoveTo adds an
// iTween component to its target, and the player loop drives it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Hashtable Args;
    private float CallTime, StartTime;
    private bool Running;
    private Vector3 From;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.Args = args;
        tween.CallTime = Time.time;
    }

    void Update()
    {
        bool IsLocal = Args.ContainsKey("islocal") && (bool)Args["islocal"];
        if (!Running)
        {
            // The tween starts once its delay has passed since the call.
            if (Time.time - CallTime < Number("delay", 0))
            {
                return;
            }
            Running = true;
            StartTime = Time.time;
            if (Args.ContainsKey("onStart"))
            {
                if (Args.ContainsKey("onStartParams"))
                {
                    gameObject.SendMessage((string)Args["onStart"], Args["onStartParams"]);
                }
                else
                {
                    gameObject.SendMessage((string)Args["onStart"]);
                }
            }
            From = IsLocal ? transform.localPosition : transform.position;
        }

        float Duration = Number("time", 1);
        float Progress = Duration > 0 ? Math.Min(1, (Time.time - StartTime) / Duration) : 1;
        float Eased = -0.5f * ((float)Math.Cos(Math.PI * Progress) - 1); //easeInOutSine
        Vector3 Position = IsLocal ? transform.localPosition : transform.position;
        // Only the axes that were given move.
        Position.x = Args.ContainsKey("x") ? From.x + (Number("x", 0) - From.x) * Eased : Position.x;
        Position.y = Args.ContainsKey("y") ? From.y + (Number("y", 0) - From.y) * Eased : Position.y;
        Position.z = Args.ContainsKey("z") ? From.z + (Number("z", 0) - From.z) * Eased : Position.z;
        if (IsLocal)
        {
            transform.localPosition = Position;
        }
        else
        {
            transform.position = Position;
        }

        if (Progress >= 1)
        {
            gameObject.RemoveComponent(this);
        }
    }

    private float Number(string key, float otherwise)
    {
        return Args.ContainsKey(key) ? Convert.ToSingle(Args[key]) : otherwise;
    }
}
