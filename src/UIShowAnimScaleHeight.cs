using UnityEngine;

public class UIShowAnimScaleHeight : UIShowAnimUtilBase
{
    public float dur;
    public Vector3 scaleForm;

    public override void Play()
    {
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
        // Ends at unit scale, not at the saved oriScale, so a non-unit original scale is not
        // restored.
        tScale.to = Vector3.one;
        tScale.duration = dur;
        tScale.PlayForward();
    }
}
