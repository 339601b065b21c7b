/*
 * Entrance effect that fades the widget from alphaForm up to its captured alpha and scales it from
 * scaleForm to its captured scale, with both tweens starting together each time Play runs. A
 * TweenAlpha or TweenScale already on the object is rewound and reused, so repeated plays do not
 * add more tweens.
 */
using UnityEngine;

public class UIShowAnimESRankTxtShow : UIShowAnimUtilBase
{
    public float alphaForm;
    public float alphaDur;
    public Vector3 scaleForm;
    public float scaleDur;

    public override void Play()
    {
        TweenAlpha tAlpha = GetComponent<TweenAlpha>();
        if (tAlpha == null)
        {
            tAlpha = gameObject.AddComponent<TweenAlpha>();
        }
        else
        {
            tAlpha.ResetToBeginning();
        }

        tAlpha.from = alphaForm;
        tAlpha.to = oriAlpha;
        tAlpha.duration = alphaDur;
        tAlpha.PlayForward();

        TweenScale tScale = GetComponent<TweenScale>();
        if (tScale == null)
        {
            tScale = gameObject.AddComponent<TweenScale>();
        }
        else
        {
            tScale.ResetToBeginning();
        }

        tScale.from = scaleForm;
        tScale.to = oriScale;
        tScale.duration = scaleDur;
        tScale.PlayForward();
    }
}
