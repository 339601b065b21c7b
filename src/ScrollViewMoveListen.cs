/*
 * Snaps an NGUI scroll panel onto rows perOffSet units apart once it stops moving. Each frame
 * compares the rounded-up clip offset with the previous frame's value. While it changes nothing is
 * adjusted; once it holds still, an off-row offset is either snapped at once or nudged one unit at
 * a time.
 */
using UnityEngine;

public class ScrollViewMoveListen : MonoBehaviour
{
    public UIPanel ScrollViewPanel;
    /// <summary>
    /// Row spacing; it must be nonzero because it is the divisor of an integer modulus.
    /// </summary>
    public int perOffSet;

    private int oldY = 0;
    private int curY = 0;

    private float FitY = 0;

    private bool isFit = false;

    void Update()
    {
        oldY = Mathf.CeilToInt(ScrollViewPanel.clipOffset.y);

        // Any movement cancels nudging, and since each nudge itself moves the offset, the next
        // frame sees movement, so nudges happen at most every other frame.
        if (oldY != curY)
        {
            isFit = false;

            curY = oldY;
        }
        else
        {
            if (oldY % perOffSet != 0)
            {
                // FitY is the distance to the nearest row. With perOffSet 40, offset 95 leaves
                // remainder 15 (15 ≤ 20, so FitY is 15); offset 115 leaves 35, so FitY becomes -5.
                FitY = oldY % perOffSet;
                if (FitY > perOffSet / 2)
                {
                    FitY = FitY - perOffSet;
                }
                else if (FitY < -perOffSet / 2)
                {
                    // C# gives the remainder the dividend's sign: offset -115 leaves -35, below
                    // -20, and becomes 5.
                    FitY = FitY + perOffSet;
                }
                // Within 6 units the offset jumps straight onto the row, and the panel's local y
                // is set from the new offset so both stay in step.
                if (FitY <= 6 && FitY >= -6)
                {
                    isFit = false;
                    ScrollViewPanel.clipOffset = new Vector2(ScrollViewPanel.clipOffset.x, Mathf.Ceil(ScrollViewPanel.clipOffset.y - FitY));
                    ScrollViewPanel.transform.localPosition = new Vector3(ScrollViewPanel.transform.localPosition.x, -11 - ScrollViewPanel.clipOffset.y, ScrollViewPanel.transform.localPosition.z);
                }
                else
                {
                    isFit = true;
                }
                
            }
            else
            {
                isFit = false;
            }
        }

        // The nudge direction comes only from the offset's sign: a positive offset drops by 1, and
        // zero or negative rises by 1, whichever row is nearer.
        if (isFit)
        {
            int selfchange = -1;
            if (ScrollViewPanel.clipOffset.y > 0)
            {
                selfchange = 1;
            }
            ScrollViewPanel.clipOffset = new Vector2(ScrollViewPanel.clipOffset.x, Mathf.Ceil(ScrollViewPanel.clipOffset.y - selfchange));
            ScrollViewPanel.transform.localPosition = new Vector3(ScrollViewPanel.transform.localPosition.x, -11 - ScrollViewPanel.clipOffset.y, ScrollViewPanel.transform.localPosition.z);
            FitY -= selfchange;

        }
    }
}
