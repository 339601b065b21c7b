/*
 * Forwards OnEnd to the onEnd callback, passing itself, when one is set.
 */
using UnityEngine;

public class CGCtl : MonoBehaviour {
    public System.Action<CGCtl> onEnd;

    public void OnEnd()
    {
        if (onEnd != null)
            onEnd(this);
    }
}
