/*
 * Floating number labels. Create listens on the broadcast channel for ShowNumEffect, takes a
 * pooled HUD label, styles it and queues a NumberEntry. Update animates every queued entry from
 * offset, alpha and scale curves and maps its world point through the first FightController's
 * scene camera into UI space. It returns labels to the pool once the longest curve has run out.
 * Timing uses realtimeSinceStartup, so the animation ignores time scale.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat.Controller;

public class NumberEffectManager : MonoBehaviour
{
    public Camera uiCamera;
    public List<NumberEntry> mList;
    private Camera _cam;

    private Transform effectRoot;
    public Vector3 PosOffset = new Vector3(0.07f, -0.05f, 0);

    // 起始高度
    public Vector3 HeadOffset = new Vector3(0, 0.3f, 0);

    public AnimationCurve offsetCurve = new AnimationCurve(new Keyframe(0f, 0f, 70f, 70f),
                                                    new Keyframe(0.13f, 13f, 0f, 0f),
                                                    new Keyframe(0.25f, 15f, 0f, 0f));

    public AnimationCurve alphaCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.15f, 1f), new Keyframe(0.4f, 0f));

    public AnimationCurve scaleCurve1 = new AnimationCurve(new Keyframe(0f, 0f, 45f, 45f),
                                                   new Keyframe(0.07f, 2.3f),
                                                   new Keyframe(0.116f, 1.3f, 0f, 0f));


    float m_fHeight = 15f;

    // Use this for initialization
    void Start()
    {
        effectRoot = this.transform;
        Broadcast.BroadcastMsg.Instance.AddListener<object[]>(UIToolType.ShowNumEffect.ToString(), Create);
        mList = new List<NumberEntry>();
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<object[]>(UIToolType.ShowNumEffect.ToString(), Create);
    }

    /// <summary>
    /// The payload is an object array: index 0 holds the boxed int value, 1 the world Vector3, 2
    /// the sc flag, 3 whether to draw exactly at the point, and 4 the level-up flag.
    /// </summary>
    public void Create(object[] data)
    {
        bool sc = (bool)data[2];
        Vector3 origin = (Vector3)data[1];

        bool showAtPoint = (bool)data[3];
        bool _Leveup = (bool)data[4];
        NumberEntry ent = new NumberEntry();
        ent.val = (int)data[0];
        // Values from -10 to 10 are dropped before any label is taken from the pool.
        if (ent.val >= -10 && ent.val <= 10)
        {
            return;
        }
        ent.label = Pool.Inst.Instantiatego(Pool.PrefabType.HUD, "HudText", Vector3.zero, Quaternion.identity, effectRoot).GetComponent<UILabel>();
        ent.label.transform.localScale = Vector3.one;

        Color _color = new Color(1f, 1f, 1f, 1f);
        int size = 16;
        // Negative values are green, at size 20 when sc is set. Otherwise sc gives red at size 20,
        // the level-up flag gives orange at 18, and all others stay white at 16.
        if (ent.val < 0f)
        {
            _color = Color.green;
            if (sc)
            {
                size = 20;
            }
        }
        else if (sc)
        {
            _color = Color.red;
            size = 20;
        }
        else if (_Leveup)
        {
            size = 18;
            _color = new Color(1f, 186f / 255f, 0f, 1f);
        }

        ent.label.color = _color;
        // 取绝对值
        ent.label.text = Mathf.Abs(ent.val).ToString();
        ent.label.fontSize = size;
        // Create leaves stay at 0, so movementStart equals this time.
        ent.time = Time.realtimeSinceStartup;
        ent.isNum = true;
        ent.Vec = origin;
        ent.showAtPoint = showAtPoint;
        mList.Add(ent);
    }

    void Update()
    {
        if (_cam == null && Combat.CombatTool.first != null)
        {
            _cam = (Combat.CombatTool.first as FightController).look.scenecamera;
        }
        float time = Time.realtimeSinceStartup;

        Keyframe[] oks = offsetCurve.keys;
        Keyframe[] aks = alphaCurve.keys;
        Keyframe[] sks = scaleCurve1.keys;

        // With the default curves the last keys are at 0.25, 0.4 and 0.116, so ms is 0.4.
        float om = oks[oks.Length - 1].time;
        float am = aks[aks.Length - 1].time;
        float sm = sks[sks.Length - 1].time;
        float ms = Mathf.Max(sm, Mathf.Max(om, am));

        int ci = mList.Count;

        while (ci > 0)
        {
            // Walking backwards keeps indexes valid when Delete removes the current entry.
            NumberEntry ent = mList[--ci];

            // Curve time runs at 0.7 of real time, so with ms at 0.4 an entry lives about 0.57
            // seconds.
            float e = (time - ent.movementStart) * 0.7f;

            if (ent.label == null || ent.label.gameObject == null)
            {
                Delete(ent);
                continue;
            }

            ent.offset = offsetCurve.Evaluate(e);
            ent.label.alpha = alphaCurve.Evaluate(e);

            // Scale uses unscaled elapsed time and is clamped just above zero.
            float scale1 = scaleCurve1.Evaluate(time - ent.time);
            if (scale1 < 0.001f) scale1 = 0.001f;
            ent.label.cachedTransform.localScale = new Vector3(scale1, scale1, scale1);

            if (e > ms)
            {
                Delete(ent);
                continue;
            }
            else
            {
                ent.label.enabled = true;
            }
        }

        float ho = 0;
        ci = mList.Count;
        while (ci > 0)
        {
            NumberEntry ent = mList[--ci];
            ho = ent.offset;
            float offY = 0;
            if (!ent.isNum)
            {
                offY = 0.4f;
                ent.label.width = 100;
                ent.label.depth = 300;
                ent.label.pivot = UIWidget.Pivot.Center;
            }
            else
            {
                ent.label.width = 200;
            }

            // The world point is lifted by HeadOffset unless showAtPoint is set. It is projected
            // to the screen by the scene camera, then back into world space by the UI camera, with
            // z forced to 0.
            Vector3 pp = ent.Vec + HeadOffset;
            if (ent.showAtPoint)
            {
                pp = ent.Vec;
            }
            if (_cam != null)
            {
                pp = _cam.WorldToScreenPoint(pp);
                pp = uiCamera.ScreenToWorldPoint(pp);
            }
            if (ent.showAtPoint)
            {
                ent.label.transform.position = new Vector3(pp.x,pp.y,0f);
            }else
            ent.label.transform.position = new Vector3(pp.x, pp.y, 0f) + PosOffset;

            // The curve offset is added in local units after positioning; with the defaults it
            // rises to 13 by curve time 0.13 and to 15 by 0.25.
            ent.label.cachedTransform.localPosition += new Vector3(0f, ho, 0);
        }
    }

    /// <summary>
    /// Removes the entry and returns its label to the pool under effectRoot.
    /// </summary>
    void Delete(NumberEntry ent)
    {
        mList.Remove(ent);
        if (ent.label != null && ent.label.gameObject != null)
        {
            Pool.Inst.Destroygo(ent.label.gameObject, effectRoot);
        }
    }
}

public class NumberEntry
{
    public float time;
    public float stay;
    public float offset;
    public float val;
    public UILabel label;
    public bool isNum;
    public bool showAtPoint;
    public Vector3 Vec = Vector3.zero;

    public float movementStart { get { return time + stay; } }
}
