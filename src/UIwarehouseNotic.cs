/*
 * Pops tweenObj open by scaling it from zero to full size over 0.2 seconds, and shrinks it back to
 * zero over the same time when it is clicked or btnClose runs.
 */
using UnityEngine;

public class UIwarehouseNotic : MonoBehaviour 
{
    public GameObject tweenObj;

    public void Show()
    {
        tweenObj.transform.localScale = Vector3.zero;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.one);
        UIEventListener.Get(tweenObj).onClick += BtnCloseMask;
    }

    private void BtnCloseMask(GameObject cliclObj)
    {
        UIEventListener.Get(gameObject).onClick = null;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
    }

    public void btnClose()
    {
        UIEventListener.Get(gameObject).onClick = null;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
    }
}
