// Replaces iTween: Hash, ValueTo and ShakePosition run over time on the frame loop and call back by SendMessage; the camera fade draws nothing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only linear here; iTween's EaseType has many curves (easeInOutExpo, spring and more).
    /// </summary>
    public enum EaseType
    {
        linear
    }

    public enum LoopType
    {
        none
    }

    private const string CameraFadeName = "iTween Camera Fade";

    private Hashtable args;
    private string method;
    private float time;
    private float elapsed;
    private float from;
    private float to;
    private Vector3 amount;
    private bool isLocal;
    private Vector3 start;
    private bool started;
    private bool done;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            Debug.LogError("iTween Error: Hash requires an even number of arguments!");
            return null;
        }
        for (int i = 0; i < args.Length - 1; i += 2)
        {
            table.Add(args[i], args[i + 1]);
        }
        return table;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "value");
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Launch(target, args, "shakeposition");
    }

    public static GameObject CameraFadeAdd()
    {
        GameObject fade = GameObject.Find(CameraFadeName);
        if (fade == null)
        {
            fade = new GameObject(CameraFadeName);
        }
        return fade;
    }

    public static void CameraFadeFrom(float amount, float time)
    {
    }

    private static void Launch(GameObject target, Hashtable args, string method)
    {
        if (target == null || args == null)
        {
            return;
        }
        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (running.method == method && !running.done)
            {
                running.Finish(false);
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.method = method;
        tween.args = new Hashtable();
        foreach (DictionaryEntry entry in args)
        {
            tween.args[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
        }
        // Keys such as delay, easetype and looptype are ignored here, unlike iTween.
        tween.time = tween.args.Contains("time") ? Convert.ToSingle(tween.args["time"]) : 1f;
        if (method == "value")
        {
            // Float ends only; iTween's ValueTo also tweens Vector2, Vector3, Color and Rect.
            tween.from = Convert.ToSingle(tween.args["from"]);
            tween.to = Convert.ToSingle(tween.args["to"]);
        }
        else
        {
            tween.amount = tween.args.Contains("amount") ? (Vector3)tween.args["amount"] : Vector3.zero;
            tween.isLocal = tween.args.Contains("islocal") && (bool)tween.args["islocal"];
        }
    }

    private void Update()
    {
        if (done)
        {
            return;
        }
        if (!started)
        {
            started = true;
            start = isLocal ? transform.localPosition : transform.position;
        }
        elapsed += Time.deltaTime;
        if (time <= 0f || elapsed >= time)
        {
            Finish(true);
            return;
        }
        float percentage = elapsed / time;
        if (method == "value")
        {
            Callback("onupdate", Mathf.Lerp(from, to, percentage));
        }
        else
        {
            float decay = 1f - percentage;
            Vector3 shake = new Vector3(UnityEngine.Random.Range(-amount.x, amount.x) * decay, UnityEngine.Random.Range(-amount.y, amount.y) * decay, UnityEngine.Random.Range(-amount.z, amount.z) * decay);
            SetPosition(start + shake);
        }
    }

    private void Finish(bool complete)
    {
        done = true;
        if (method == "value")
        {
            if (complete)
            {
                Callback("onupdate", to);
            }
        }
        else if (started)
        {
            SetPosition(start);
        }
        if (complete)
        {
            Callback("oncomplete", null);
        }
        Destroy(this);
    }

    private void SetPosition(Vector3 position)
    {
        if (isLocal)
        {
            transform.localPosition = position;
        }
        else
        {
            transform.position = position;
        }
    }

    private void Callback(string key, object value)
    {
        // Always sends to this object with no parameters; iTween also honors oncompletetarget,
        // onupdatetarget and oncompleteparams.
        string name = args[key] as string;
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        if (value == null)
        {
            gameObject.SendMessage(name, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            gameObject.SendMessage(name, value, SendMessageOptions.DontRequireReceiver);
        }
    }
}
