/*
 * Runs the speed-up button's cooldown. ClickSelf starts it and sends UseSpeedUp with the monster
 * speed id. Update then counts curTime up to the prop's maxCD while filling MaskSprite, and the
 * label shows the time left as mm:ss. The prop data is looked up from FightPlayerDataManager on
 * every access, and OnEnable clears any running cooldown.
 */
using UnityEngine;
using Fighting;

public class SpeedUpButtonManager : BaseWin
{
    private bool isOnCD = false;

    private UISprite maskSprite;
    private UILabel timeLabel;

    private float curTime = 0;

    private PvePropUseData propData;

    public PvePropUseData _PropData
    {
        get
        {
            return FightPlayerDataManager.Inst.GetSpecData(BattleNormalConst.MonsterSpeedID);
        }
    }

    void Awake()
    {
        maskSprite = getGameObjForEvent(m_selfTransform, "MaskSprite").GetComponent<UISprite>();
        timeLabel = getGameObjForEvent(m_selfTransform, "Label").GetComponent<UILabel>();
    }

    void OnEnable()
    {
        ReSetSpeedUp();
    }

    void Update()
    {
        if (_PropData == null) return;
        if (isOnCD)
        {
            curTime += Time.deltaTime;
            // On reaching maxCD the timer returns to 0, so the fill below becomes 0 and the label
            // clears.
            if (curTime >= _PropData.maxCD)
            {
                curTime = 0;
                timeLabel.text = string.Empty;
                isOnCD = false;
            }

            maskSprite.fillAmount = curTime / _PropData.maxCD;
            SetTimeLabelView();
        }
    }

    /// <summary>设置CD倒计时文本</summary>
    private void SetTimeLabelView()
    {
        if (curTime == 0)
        {
            timeLabel.text = string.Empty;
            return;
        }


        // Whole seconds left: maxCD 90 and curTime 5.3 give 85, shown as 01:25.
        int leftTime = _PropData.maxCD - (int)curTime;
        if (leftTime < 0)
        {
            leftTime = 0;
        }
        int min = leftTime / 60;
        int sec = leftTime % 60;

        timeLabel.text = (min < 10 ? "0" + min.ToString() : min.ToString()) +
                            ":" +
                            (sec < 10 ? "0" + sec.ToString() : sec.ToString());
    }

    /// <summary> 设置武将技能提速 </summary>
    public void SetSpeedUpData(PvePropUseData vData)
    {

    }

    private void ReSetSpeedUp()
    {
        curTime = 0;
        timeLabel.text = string.Empty;
        maskSprite.fillAmount = 0;
        isOnCD = false;
    }

    public void ClickSelf()
    {
        // isOnCD is set before sending, so clicks during the cooldown are ignored.
        if (isOnCD) return;
        isOnCD = true;
        gameObject.SendMessage("UseSpeedUp", BattleNormalConst.MonsterSpeedID, SendMessageOptions.DontRequireReceiver);
    }
}
