/*
 * Entrance effect that scales the widget from scaleForm back to its captured scale over dur
 * seconds, rewinding and reusing any TweenScale already on the object instead of adding another.
 */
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
        // Ends at the widget's saved original scale.
        tScale.to = oriScale;
        tScale.duration = dur;
        tScale.PlayForward();
    }
}
