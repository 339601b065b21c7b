/*
 * Staggered reveal: each direct child is made transparent and then fades to full alpha over dur
 * seconds, each one starting interval seconds after the one before.
 */
using UnityEngine;

public class UIShowAnimShowChildren : UIShowAnimUtilBase {
    public float interval;
    public float dur;

    public override void Play() {
        float delay = 0;

        foreach (Transform t in transform) {
            UIWidget widget = t.GetComponent<UIWidget>();
            if (widget != null) {
                widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, 0);
            }

            TweenAlpha tAlpha = t.GetComponent<TweenAlpha>();
            if (tAlpha == null) {
                tAlpha = t.gameObject.AddComponent<TweenAlpha>();
            }
            else {
                tAlpha.ResetToBeginning();
            }

            tAlpha.from = 0;
            tAlpha.to = 1;
            tAlpha.duration = dur;
            tAlpha.delay = delay;
            tAlpha.PlayForward();

            // Children start in transform order at 0, interval, 2×interval, and so on, so with an
            // interval of 0.2 the third child begins at 0.4 s. Children without a UIWidget still
            // get a tween.
            delay += interval;
        }
    }
}
