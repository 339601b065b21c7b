/*
 * One marquee line on screen. Its label copies the message text every frame. PlayItem nudges the
 * label right, waits a frame, then scrolls any overflow to the left before calling back.
 */
using System.Collections;
using UnityEngine;


public class MarqueeItem : MonoBehaviour
{
    public MarqueeData Data;
    public UILabel Label;

    public void Update()
    {
        Label.text = Data.Content;
    }

    /// <summary>
    ///     跑马灯动画）
    ///     如果可视宽度小于label长度，则向左移动，移动速度要匹配）
    /// </summary>
    public void PlayItem(Callback callBack)
    {
        Label.transform.localPosition += new Vector3(50, 0, 0);
        StartCoroutine(CheckWidth(callBack));
    }

    public IEnumerator CheckWidth(Callback callBack)
    {
        // Waiting one frame lets the label size itself to the new text before its width is read.
        yield return 1;
        if (Label.width > 557)
        {
            TweenPosition tw = Label.gameObject.AddComponent<TweenPosition>();
            Vector3 vec = Label.transform.localPosition;
            tw.from = vec;
            // The label travels the overflow beyond 557 plus 75; for example, a 757-wide label
            // moves 275 to the left.
            vec.x -= Label.width - 557 + 75;
            tw.to = vec;
            tw.delay = 0.5f;
            tw.duration = (Label.printedSize.x - 557)/70;
            EventDelegate.Add(tw.onFinished, () => { callBack();});
        }
        else
        {
            callBack();
        }
    }
}
