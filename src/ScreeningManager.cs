/*
 * Tweens its own panel between a closed spot and an open spot 138 units to the left, swapping
 * which of the ShuaiXuan and GuanBi buttons is visible. Start records both spots, so neither
 * button method can be used before Start. Each method reuses or adds a 0.4 s TweenPosition that
 * starts from the current position, so a click during a running tween reverses it from wherever it
 * is.
 */
using UnityEngine;

public class ScreeningManager : BaseWin {

    private Transform m_tranform;
    private int vFormVX = 138;
    private float vToX = 69.5f;

    private GameObject TweenObj;
    private bool formOrTo = true;
    private bool isBegin = false;

    public GameObject ShuaiXuan;
    public GameObject GuanBi;

    private static ScreeningManager instance;

    /// <summary> 关闭位置 </summary>
    private Vector3 _closePos;
    /// <summary> 开启位置 </summary>
    private Vector3 _openPos;


    /// <summary>
    /// Looks the instance up in the scene on first use and caches it; when none exists it returns
    /// null.
    /// </summary>
    public static ScreeningManager Instance
    {
        get
        {
            if (instance == null)
                instance = (ScreeningManager)FindObjectOfType(typeof(ScreeningManager));
            return instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        m_tranform = this.transform;
        TweenObj = gameObject;
        _closePos = TweenObj.transform.localPosition;
        // With a closed x of 500, for example, the open x is 362; y and z are unchanged.
        _openPos = new Vector3(_closePos.x - vFormVX, _closePos.y, _closePos.z);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShuaiXuanBtn() {
        #region 移到屏幕外面
        TweenPosition vTween = TweenObj.GetComponent<TweenPosition>();
        if (vTween != null)
        {
            // Disabling first stops any running tween before from and to are changed.
            vTween.enabled = false;
        }
        else
        {
            vTween = TweenObj.AddComponent<TweenPosition>();
        }
        ShuaiXuan.SetActive(false);
        GuanBi.SetActive(true);
        vTween.duration = 0.4f;
        vTween.enabled = true;
        vTween.from = TweenObj.transform.localPosition;
        vTween.to = _openPos;
        vTween.ResetToBeginning();
        vTween.PlayForward();
        #endregion
    }

    public void GuanBiBtn() {
        TweenPosition vTween = TweenObj.GetComponent<TweenPosition>();
        if (vTween != null)
        {
            vTween.enabled = false;
        }
        else
        {
            vTween = TweenObj.AddComponent<TweenPosition>();
        }
        ShuaiXuan.SetActive(true);
        GuanBi.SetActive(false);
        vTween.duration = 0.4f;
        vTween.enabled = true;
        vTween.from = TweenObj.transform.localPosition;
        vTween.to = _closePos;
        vTween.ResetToBeginning();
        vTween.PlayForward();
    }
}
