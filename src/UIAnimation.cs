/*
 * Tweens a UIWidget's anchor offsets between from and to along one axis, working on a Vector4 of
 * left, right, bottom and top absolute offsets. Start records the relative anchors and takes the
 * widget's current offsets as to, then snaps the widget to from. Update advances the factor as a
 * UITweener does, and OnUpdate writes the blend back through value and SetAnchor. Play and
 * ReplayForward set up a run and call Update at once; a finished run sets IsFinish, may hide the
 * object and fires onFinished.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAnimation : UITweener
{
    public Vector4 from;
    public Transform AnchorGo;
    public Movement MovementDir;
    public List<UIAnchor> anchorList;
    public AudioClip Clip;
    public bool FinishHide = false;

    /// <summary>
    /// Holds the relative anchor fractions captured in Start, so SetAnchor can rewrite only the
    /// absolute offsets without moving the anchor base points.
    /// </summary>
    private DirRelative _dirRelative;
    public class DirRelative
    {
        public float Left = 0.0f;
        public float Bottom = 0.0f;
        public float Right = 0.0f;
        public float Top = 0.0f;
    }

    // 每一步的手动操作误差,为了调试方便
    public bool ManualOperation = false;

    /// <summary>
    /// Uses the same layout as value: x left, y right, z bottom, w top. Start fills it from the
    /// widget unless ManualOperation is set.
    /// </summary>
    [HideInInspector]
    public Vector4 to = Vector4.zero;

    private Transform mTrans;
    private UIRect mRect;
    private UIWidget _widget;
    private bool _isFinish;
    public bool IsFinish
    {
        get{ return _isFinish; }
    }
    
    public Transform cachedTransform
    {
        get
        {
            if (mTrans == null)
            {
                mTrans = transform;
            }
            return mTrans;
        }
    }

    public UIWidget CacheWidget
    {
        get
        {
            if (_widget == null)
            {
                _widget = GetComponent<UIWidget>();
            }
            return _widget;
        }
    }

    /// <summary>
    /// Tween's current value.
    /// </summary>
    [System.Obsolete("Use 'value' instead")]
    public Vector4 RectValue { get { return value; } set { this.value = value; } }

    public Vector4 value
    {
        get
        {
            // Packs the absolute offsets in left, right, bottom, top order, which SetAnchor reads
            // back by the same components.
            return new Vector4(CacheWidget.leftAnchor.absolute, CacheWidget.rightAnchor.absolute, CacheWidget.bottomAnchor.absolute, CacheWidget.topAnchor.absolute);
        }
        set
        {
            // mRect is only assigned in Start, so before Start, or on an unanchored rect,
            // assigning value has no effect.
            if (mRect != null && mRect.isAnchored)
            {
                SetAnchor(value);
            }
        }
    }

    public enum Movement
    {
        Horizantol,
        Vertical
    }

    private bool _isForward = true;
    void Start()
    {
        if (CacheWidget == null)
        {
            return;
        }
        _dirRelative = new DirRelative();
        mRect = GetComponent<UIRect>();
        if (!ManualOperation)
        {
            to = new Vector4(CacheWidget.leftAnchor.absolute, CacheWidget.rightAnchor.absolute, CacheWidget.bottomAnchor.absolute, CacheWidget.topAnchor.absolute);
        }
        anchorList = new List<UIAnchor>();
        for (int i = 0; i < 4; i++)
        {
            switch (i)
            {
                case 0:
                    _dirRelative.Left = CacheWidget.leftAnchor.relative;
                    break;
                case 1:
                    _dirRelative.Bottom = CacheWidget.bottomAnchor.relative;
                    break;
                case 2:
                    _dirRelative.Right = CacheWidget.rightAnchor.relative;
                    break;
                case 3:
                    _dirRelative.Top = CacheWidget.topAnchor.relative;
                    break;

            }
        }

        // Only one axis moves: the other axis's components of from are copied from to, so a
        // horizontal tween leaves bottom and top where they were.
        if (MovementDir == Movement.Horizantol)
        {
            from.z = to.z;
            from.w = to.w;
        }
        else
        {
            from.x = to.x;
            from.y = to.y;
        }
        AnchorGo = CacheWidget.leftAnchor.target;
        // Snaps the widget to the start position at once, so it does not first show at its layout
        // position.
        SetAnchor(from);
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // Blends each component linearly; at factor 0.25 with from.x -400 and to.x 0, x becomes
        // -300.
        value = from * (1f - factor) + to * factor;
    }

    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public UIAnimation Begin(GameObject go, float duration, Vector3 pos)
    {
        UIAnimation comp = UITweener.Begin<UIAnimation>(go, duration);
        comp.from = comp.value;
        // pos fills left, right and bottom, while top keeps its current value.
        comp.to = new Vector4(pos.x, pos.y, pos.z, comp.from.w);

        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }

    private void SetAnchor(Vector4 vec4)
    {
        // Offsets are cast to int, so fractional tween values are truncated toward zero.
        // Horizantol touches only left and right; otherwise only bottom and top are set.
        if (MovementDir == Movement.Horizantol)
        {
            CacheWidget.leftAnchor.Set(AnchorGo, _dirRelative.Left, (int)vec4.x);
            CacheWidget.rightAnchor.Set(AnchorGo, _dirRelative.Right, (int)vec4.y);
        }
        else
        {
            CacheWidget.bottomAnchor.Set(AnchorGo, _dirRelative.Bottom, (int)vec4.z);
            CacheWidget.topAnchor.Set(AnchorGo, _dirRelative.Top, (int)vec4.w);
        }
    }
    void Update()
    {
        if (GetComponent<UIWidget>() == null)
        {
            return;
        }
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        float time = ignoreTimeScale ? RealTime.time : Time.time;
        // On the first pass after a (re)start, the widget is enabled. Only a reverse play plays
        // Clip, at the volume stored under mSoundSlider, and pushes mStartTime back by delay;
        // forward plays keep the existing mStartTime.
        if (!mStarted)
        {
            mStarted = true;
            GetComponent<UIWidget>().enabled = true;
            if (_isForward == false) //化妆界面的动画播放声音
            {
                if (Clip != null)
                {
                    AudioSource.PlayClipAtPoint(Clip, Vector3.zero, PlayerPrefs.GetFloat("mSoundSlider"));
                }
                mStartTime = time + delay;
            }

        }

        // 不到播放时间,什么都不做
        if (time < mStartTime) return;

        // Advance the sampling factor
        mFactor += amountPerDelta * delta;

        // Loop style simply resets the play factor after it exceeds 1.
        if (style == Style.Loop)
        {
            // Keeps only the fractional part, so 1.25 becomes 0.25.
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            // Ping-pong style reverses the direction
            if (mFactor > 1f)
            {
                // Reflects the overshoot back, so 1.25 becomes 0.75, and reverses the direction.
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                // Reflects an undershoot, so -0.2 becomes 0.2, and reverses the direction.
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }

        // If the factor goes out of range and this is a one-time tweening operation, disable the script
        if ((style == Style.Once) && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);

            // The script disables itself only when the clamped factor sits at the end it was
            // heading toward, or when duration is 0.
            if (duration == 0f || (mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f))
            {
                enabled = false;
            }
            _isFinish = true;
            // FinishHide hides the object only after a reverse play finishes.
            if (FinishHide && _isForward == false)
            {
                gameObject.SetActive(false);
            }
            // current guards against nested finish handling and lets callbacks read which tween
            // finished; it is cleared again afterwards.
            if (current == null)
            {
                current = this;

                if (onFinished != null)
                {
                    mTemp = onFinished;
                    // onFinished is swapped for a fresh list before the delegates run, so they can
                    // add new ones. Afterwards only non-oneShot delegates are put back, so
                    // one-shot delegates fire once.
                    onFinished = new List<EventDelegate>();
                    EventDelegate.Execute(mTemp);

                    // Re-add the previous persistent delegates
                    for (int i = 0; i < mTemp.Count; ++i)
                    {
                        EventDelegate ed = mTemp[i];
                        if (ed != null && !ed.oneShot) EventDelegate.Add(onFinished, ed, ed.oneShot);
                    }
                    mTemp = null;
                }

                if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                    eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);

                current = null;
            }
        }
        else Sample(mFactor, false);    // Continue sampling
    }
    public override void Play(bool forward)
    {
        gameObject.SetActive(true);
        _isFinish = false;
        _isForward = forward;
        // The direction comes only from the sign of mAmountPerDelta: positive for forward,
        // negative for reverse.
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward)
        {
            mAmountPerDelta = -mAmountPerDelta;
        }
        enabled = true;        

        // Running Update at once applies the first sample in the same frame. mStarted is not reset
        // here, so the sound and delay branch runs only if mStarted is still false.
        Update();
    }
    public void ReplayForward()
    {
        gameObject.SetActive(true);
        _isFinish = false;
        // Resets progress to factor 0 and lets Update redo its first-run branch. _isForward and
        // the direction sign are left as the previous play set them.
        mStarted = false;
        mFactor=0;
        mDuration=0;
        enabled = true;

        Update();
    }
    [ContextMenu("Set 'From' to current value")]
    public override void SetStartToCurrentValue() { from = value; }

    [ContextMenu("Set 'To' to current value")]
    public override void SetEndToCurrentValue() { to = value; }

    [ContextMenu("Assume value of 'From'")]
    void SetCurrentValueToStart() { value = from; }

    [ContextMenu("Assume value of 'To'")]
    void SetCurrentValueToEnd() { value = to; }
}
