/*
 * Shows a progress bar for a current/max value at a world position. The bar flashes visible when
 * the value changes and hides again once 1.5 seconds pass without a change.
 */
using UnityEngine;

public class BloodVolumeItem : HudItem
{

    public UIProgressBar progress;
    /// <summary>
    /// -2 means no value has been received yet, so the first SetData fills the bar without making
    /// it visible. Clear puts this marker back.
    /// </summary>
    private int cur = -2;
    private int max = 100;
    private float tick = 0;


    Transform self;
    void Start()
    {
        self = transform;
    }


    void Update()
    {
        if (progress.alpha != 0)
        {
            tick += Time.deltaTime;
            if (tick > 1.5)
                progress.alpha = 0;

        }
    }

    public void SetData(int cur, int max, Vector3 pos)
    {
        if (cur != this.cur || this.max != max)
        {
            tick = 0;
            progress.value = cur * 1f / max;
            if (this.cur != -2)
                progress.alpha = 1f;

            this.cur = cur;
            this.max = max;
        }
        if (self)
            self.position = pos;
    }

    public override void Clear()
    {
        tick = 0;
        cur = -2;
    }
}
