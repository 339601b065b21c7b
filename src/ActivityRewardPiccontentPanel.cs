/*
 * Picture-and-content page that locks its link button by player level. Init resets LinkBtn to
 * white and clickable, then darkens and disables it if any reward row of this activity has a
 * Param1 above the player's level. Invoke_Btn refuses the tap under the same rule before following
 * the link through UIManager.
 */
using System;
using UnityEngine;

public class ActivityRewardPiccontentPanel : ActivityRewardPanelBase
{
    public override void Init(ActivityShowData activitydata)
    {
        base.Init(activitydata);

         // Both parts are found under LinkBtn by path. The reset runs on every Init, so a page
         // re-initialised after the player reaches the required level regains a working button.
         UISprite tmpBackground = LinkBtn.transform.FindChild("LinkBtn/Background").GetComponent<UISprite>();
        if(null != tmpBackground)
        {
            tmpBackground.color = Color.white;
        }
        UIButton tmpBtn =  LinkBtn.transform.FindChild("LinkBtn").GetComponent<UIButton>();
        if (null != tmpBtn)
        {
            tmpBtn.GetComponent<BoxCollider>().enabled = true;
        }
        if(null!= tmpBtn)
        tmpBtn.enabled = true;
        foreach (var data in ProxyActivity.Instance.MsgActivityRewardData.RewardDatas)
        {
            // Rows count only when the page has a link other than "-1". For example, Param1 30
            // with player level 25 locks the button, while level 30 leaves it open.
            if (og.ActivityId == data.ActivityId && og.BtnLink != "-1")
            {
                if (data.Param1 > GameProData.Inst().player.me.level)
                {
                    if(null!= tmpBtn)
                    tmpBtn.enabled = false;
                    if(null!= tmpBackground)
                    tmpBackground.color = Color.black;
                    if (null != tmpBtn)
                    {
                        tmpBtn.GetComponent<BoxCollider>().enabled = false;
                    } 
                }
            }
        }
    }

    public override void  Invoke_Btn()
    {
        foreach (var data in ProxyActivity.Instance.MsgActivityRewardData.RewardDatas)
        {
            if (og.ActivityId == data.ActivityId && og.BtnLink != "-1")
            {
                if (data.Param1 > GameProData.Inst().player.me.level)
                {
                    // Applies the same level rule as Init, checked again at tap time against the
                    // current level.
                    return;
                }
            }
        }
        string str = og.BtnLink;
        CSUI.Core.UIManager.GetInstance().GoTo(str, () =>
        {
            //打开界面后 移除自己
            foreach (var item in Enum.GetValues(typeof(HudType)))
            {
                // Hides the activity window once the link contains any HudType name, stopping at
                // the first match.
                if (str.Contains(item.ToString()))
                {
                    var win = CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.winActivityNew);
                    if (win != null)
                    {
                        CSUI.Core.UIManager.GetInstance().HideWindow(HudType.winActivityNew, null);
                    }
                    break;
                }
            }
        });
    }
}
