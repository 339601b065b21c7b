/*
 * Fades in each direct child in turn. Every child's widget is made transparent, then a 0-to-1
 * TweenAlpha plays with a delay that grows by interval per child; for example, interval 0.1 gives
 * delays 0, 0.1 and 0.2 for three children.
 */
using UnityEngine;

public class GridShowAnim : UIShowAnimUtilBase
{
    public float interval;
    public float dur;

    public override void Play()
    {
        float delay = 0;
        foreach (Transform t in transform)
        {
            UIWidget sprite = t.GetComponent<UIWidget>();
            if (sprite != null)
            {
                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
            }
            TweenAlpha ta = t.GetComponent<TweenAlpha>();
            if (ta == null)
                ta = t.gameObject.AddComponent<TweenAlpha>();
            else
                ta.ResetToBeginning();
            ta.from = 0;
            ta.to = 1;
            ta.duration = dur;
            ta.delay = delay;
            ta.PlayForward();
            
            delay += interval;
        }
    }
}
