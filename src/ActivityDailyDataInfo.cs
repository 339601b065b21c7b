/*
 * One day cell of the monthly sign-in calendar. Activity30Panel creates it, names it with the
 * zero-based day index and calls Init with a state: 0 means claimed, 1 means claimable today, and
 * any other value means plain. SetDailyblack is also called by the panel after a successful claim.
 * A press hands the item to the suspension info queue for its tooltip.
 */
using System;
using UnityEngine;
using Combat.Enum;

public class ActivityDailyDataInfo : MonoBehaviour
{
    //道具数量
    public UILabel countLab;

    public UISprite itemSp;

    public UISprite hook;

    public bool IsGetHand; //是否 点击   

    private Activity30Panel _winPanel;

    public GameObject aniSprite;

    public UILabel dayLabnum;

    public UILabel dayLabnum2;

    public UILabel dayLab2;

    public UILabel Name;

    public UISprite blackBG; //蒙层

    public UISprite backImange;

    private Uibase ui;

    private int days;

    public GameObject debrisSp;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(gameObject).onPress = LongPress;
    }

    public void Init(Activity30Panel winPanel, Uibase ui, Checkins vCheckData, int State)
    {
        this.ui = ui;

        _winPanel = winPanel;

        // Every overlay is reset first, so a cell re-initialised with another state shows no
        // leftover tick, effect or mask.
        hook.gameObject.SetActive(false);
        IsGetHand = false;
        aniSprite.SetActive(false);
        blackBG.gameObject.SetActive(false);
        debrisSp.SetActive(false);



        if (State == 0)
        {
            hook.gameObject.SetActive(true);
            SetDailyblack();
        }
        else if (State == 1)
        {
            //特效
            ShowEffect();
        }

        string strIcon = ui.spriteid;

        if (string.IsNullOrEmpty(strIcon))
        {
            strIcon = ui.spriteid;
        }

        if (backImange != null) backImange.spriteName = UIHandle.GetRewardItemBgQuality(ui.quality);

        //碎片还是道具
        WponSoft ws = (WponSoft)ui.weaponsoft;
        Name.text = UIHandle.GetWeaponQualityColor(ui.quality, ui.name);
        itemSp.spriteName = strIcon;
        itemSp.atlas = UITools.UpdateAtlas(itemSp.spriteName);
        // The object name set by the panel is the zero-based day. For example, name "14" gives day
        // 15, with "5" in the ones label and "1" in the tens label.
        days = Convert.ToInt32(transform.name);
        days = days + 1;
        dayLabnum.text = (days % 10).ToString(); //个位数天数
        dayLab2.text = string.Format(LanguageManager.GetText(LanguageKey.WINACTIVITY_30DAY_ACTIVITYDAILY), days);//第几天

        if (days >= 10)
        {
            dayLabnum2.text = (days / 10).ToString(); //十位数
        }

        // Item ids 1 to 4 are drawn at 1.05 scale. All other items are shrunk to 0.65.
        if (ui.id == 1 || ui.id == 2 || ui.id == 3 || ui.id == 4)
        {
            itemSp.transform.parent.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        }
        else
        {
            itemSp.transform.parent.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
        }

        itemSp.MakePixelPerfect();

        // The fragment marker is shown only when the item's weaponsoft is Debris.
        debrisSp.SetActive(ws == WponSoft.Debris);

        //数量
        countLab.text = UITools.ParseDataToTimes(vCheckData.itemnum, ui.type, countLab);
    }


    //显示特效
    void ShowEffect()
    {
        aniSprite.SetActive(true);
        blackBG.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置领取完成的状态
    /// </summary>
    public void SetDailyblack()
    {
        // The claimed look: effect off, tick on and dark mask on.
        aniSprite.SetActive(false);
        hook.gameObject.SetActive(true);
        blackBG.gameObject.SetActive(true);
    }

    private void LongPress(GameObject go, bool bLongPress)
    {
        // Passes both press and release to the queue with the press flag.
        SuspensionInfoQueue.I.Enqueue(ui,bLongPress);
    }
}
