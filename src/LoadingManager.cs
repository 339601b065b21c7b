/*
 * Loading overlay. Loaders write the static Value, CurNum and TotalNum, and Update copies them
 * into the current and total progress bars every frame. Awake registers the single instance and
 * hides the overlay, and Show makes it visible with the caption taken from the first parameter.
 */
using UnityEngine;

public class LoadingManager : TipWinBase {
    private static LoadingManager mInst;

    public static LoadingManager Inst {
        get {
            return mInst;
        }
    }

    /// <summary>
    /// Progress of the current load, read each frame as a 0 to 1 slider value.
    /// </summary>
    public static float Value;

    public static int CurNum;

    public static int TotalNum;

    public GameObject tips;

    public GameObject linkingPrefab;

    public UISlider progressBar;

    public UISlider totalprogressBar;

    public UILabel totalLabel;

    Transform m_tranform;

    public UILabel m_LabValue;

    public UILabel m_labtime;
    public override void Show(object[] param, Callback oncallback)
    {
        base.Show(param, oncallback);
        gameObject.SetActive(true);
        progressBar.alpha = 1;
        // The first parameter is required; its text becomes the caption.
        m_LabValue.text = param[0].ToString();
        tips.SetActive(true);
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        base.Hide();
    }

    private float m_value;
    protected override void OnClick(GameObject go)
    {
        base.OnClick(go);
    }

    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
    }

    void Awake() {
        mInst = this;
        m_tranform = transform;
        Hide();
    }

    void Update() {
        progressBar.value = Value;
        // The percentage is truncated: a value of 0.456 shows "45%".
        m_labtime.text = (int)(progressBar.value * 100) + "%";
        totalLabel.text = string.Format("{0}/{1}",CurNum,TotalNum);
        // Example: CurNum 3 and TotalNum 4 give 0.75 on the total bar and the text "3/4".
        totalprogressBar.value = CurNum * 1.0f / TotalNum;
    }

    
}
