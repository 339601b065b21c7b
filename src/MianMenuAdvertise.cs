/*
 * Shows a floating ad drop on a timer. Start reads ad config 1 as three values: the maximum count,
 * the interval in seconds and the diamond amount shown on the label. Update runs only while ads
 * are open, the interval is positive, and the player's count for slot 1 is below the maximum. It
 * accumulates frame time and shows the animator when the interval passes or isShowParadrop is 1.
 * Clicking the small parachute hides it and sends ad request 101. The label tween then runs after
 * the animation, and its end may show GuideIcon.
 */
using UnityEngine;

public class MianMenuAdvertise : MonoBehaviour

{
    public Animator animator;
    private float time;
    public GameObject openAvertiseWin;
    public UILabel openlabel;
    public GameObject effectClick;
    public GameObject paraobj;
    public UILabel paraLab;
    private float roat;
    private int ParadropTime = -1;
    private int MaxParadropNum;
    private int ParShowDiomand;
    private int paradropnum;
    private int[] list;
    private bool isShowSmall = true;
    public GameObject GuideIcon;

    void Start ()
    {
        // If the config is null, ParadropTime stays -1, so Update always returns early, and the
        // label shows 0.
        list = GameStaticData.getAdverstiseData(1);
        if (list != null)
        {
            MaxParadropNum = list[0];
            ParadropTime = list[1];
            ParShowDiomand = list[2];
        }
        openlabel.text = ParShowDiomand.ToString();
        // This listener is released in OnDisable.
        ReceiveNotify.Add(81, OnReceiveParaId);
        paraLab.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(OnLabelShow));
        GuideIcon.SetActive(false);
    }

    void OnDisable()
    {
        ReceiveNotify.Release(81, OnReceiveParaId);
    }
    void Update ()
    {
        if (GameStaticData.OpenAdvertise == 0) 
        {
            return;
        }
        if (ParadropTime <= 0)
        {
            return;
        }
        if (!GameProData.Inst().player.me.adData.ContainsKey(1))
        {
            return;
        }
        if (MaxParadropNum <= GameProData.Inst().player.me.adData[1]) {
			return;
		}
        // A flag of 1 forces an immediate show, resets the timer and clears the flag.
        if (GameStaticData.isShowParadrop == 1)
        {
            ShowVideoAd(true);
            GameStaticData.isShowParadrop = 0;
            time = 0;
        }
        // For example, with an interval of 60, frame time adds up until time reaches 60; time then
        // resets and the drop is shown again.
        if (ParadropTime > time && GameStaticData.isShowParadrop == 0)
        {
            time += Time.deltaTime;
        }
        else if (GameStaticData.isShowParadrop == 0)
        {
            time = 0;
            ShowVideoAd(true);
        }
        // A normalizedTime of 1 or more means the layer 0 state has played through once, which
        // starts the label tween.
        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            paraLab.GetComponent<TweenScale>().enabled = true;
        }
    }
    private void ShowVideoAd(bool show)
    {
        animator.gameObject.SetActive(show);
        animator.enabled = show;
        isShowSmall = false;
    }

    public void OnClickSmallParachute()
    {
        Debug.LogError("OnClickSmallParachute");
        animator.enabled = false;
        animator.gameObject.SetActive(false);
        PhonePlatformEvent.PlatformSendAdType(101,GameProData.Inst().player.me.AdVideoType,0,0);
        paraLab.transform.localScale = Vector3.zero;
        paraLab.GetComponent<TweenScale>().enabled = false;
        GuideIcon.SetActive(false);
    }

    public void OnClickGoBtn()
    {
        Debug.LogError("OnClickGoBtn");
        openAvertiseWin.SetActive(false);
        PhonePlatformEvent.PlatformShowAd(5);
    }

    public void OnClickSpendDiamond()
    {
        Debug.LogError("OnClickSpendDiamond");
        openAvertiseWin.SetActive(false);
        new NetSendToGetParadrop(1,1);
    }

    public void OnClickCloseBtn()
    {
        Debug.LogError("OnClickCloseBtn");
        openAvertiseWin.SetActive(false);
        isShowSmall = true;
    }
    private void OnReceiveParaId()
    {
    }
    private void rewCallbackTwo(object param)
    {
        time = 0;
        ShowVideoAd(true);
    }
    private void rewCallback(object param)
    {
        Debug.LogError("rewCallback");
        isShowSmall = true;
    }
    private void OnLabelShow()
    {
        if (GameProData.Inst().player.me.ShowParachuteGuideIcon != 0)
        {
            GuideIcon.SetActive(true);
        }
    }
}
