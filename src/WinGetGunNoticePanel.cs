/*
 * Shows the timed gun reward popup. Update recomputes the remaining seconds every frame and writes
 * a countdown or a finished text. Show depends on that value: when time is up it sends the claim
 * request instead of opening; otherwise it fills name, description and icon and scales the panel
 * in.
 */
using UnityEngine;
/// <summary>
/// 获得枪械奖励时的提示面板
/// </summary>
public class WinGetGunNoticePanel : MonoBehaviour
{
    public GameObject tweenObj;
    public UILabel TimeLbl;
    public UILabel ItemNameLbl;
    public UILabel ItemDescLbl;//历练时间到描述
    public UISprite ItemIcon;

    public Uibase item;
    private int leftTime;

    void Update()
    {
        if (ProxyPlayer.Instance.GunReward != null)
        {
            // GetTime is subtracted from Time.realtimeSinceStartup, so it is a stamp on that
            // clock; e.g. LeftTime 600, GetTime 100, now 250 gives 450 seconds.
            leftTime = Mathf.RoundToInt(ProxyPlayer.Instance.GunReward.LeftTime - (Time.realtimeSinceStartup - ProxyPlayer.Instance.GunReward.GetTime));
            if (leftTime <= 0)
            {
                TimeLbl.text = LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip4);
            }
            else
            {
                TimeLbl.text = UITools.ParseDataToTimes(leftTime);
            }
        }
    }

    public void Show()
    {
        //刷新
        if (leftTime <= 0)
        {
            // leftTime comes from the last Update; an int field starts at 0, so before any Update
            // this branch is taken too.
            new NetSendGetGunReward();
            return;
        }
        item = new Uibase();
        EquipTool.GetUIBaseByID(ProxyPlayer.Instance.GunReward.itemId, ref item);
        if (item != null)
        {
            ItemNameLbl.text = UITools.ChangeLblTextRGB(item.quality, item.name) + UITools.ParseDataToTimes(ProxyPlayer.Instance.GunReward.itemNum, item.weaponsoft);
            ItemDescLbl.text = LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip5);
            ItemIcon.atlas = UITools.UpdateAtlas(item.spriteid);
            ItemIcon.spriteName = item.spriteid;
        }
        tweenObj.transform.localScale = Vector3.zero;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.one);
        UIEventListener.Get(tweenObj).onClick += BtnCloseMask;
    }
    private void BtnCloseMask(GameObject cliclObj)
    {
        UIEventListener.Get(this.gameObject).onClick = null;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
    }
}
