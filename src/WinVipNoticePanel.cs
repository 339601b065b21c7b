/*
 * Shows an animated notice popup whose text depends on which screen opened it. Show scales the
 * panel up from zero over 0.2 s. It always sets the second tip to a shared notice and fills the
 * first tip, and for the two shop types also the third and fourth, from localized text, help data,
 * or a caller string. A click on the panel scales it back to zero.
 */
using UnityEngine;

//公告
public class WinVipNoticePanel : MonoBehaviour
{
    /// <summary>
    /// Selects which texts Show fills in. For none and Room, Show leaves tipOne unchanged.
    /// </summary>
    public enum NoticeType
    {
        none,
        vip,
        luckRange,
        Weapons,
        Room,//包房
        SuperArms,//超级武器
        DailyShop, //普通商店
        AwakenShop //觉醒商店
    }
    public GameObject tweenObj;
    public UILabel tipOne;
    public UILabel tipTwo;
    public UILabel tipThree;
    public UILabel tipFour;

    /// <summary>
    /// The last type passed to Show or Refresh. Show uses it only in the AwakenShop branch.
    /// </summary>
    NoticeType _noType;

    public void Show(NoticeType noType, string str = "")
    {
        _noType = noType;
        // Resetting the scale to zero first makes every Show start its open animation from
        // nothing, even if the panel was already open.
        tweenObj.transform.localScale = Vector3.zero;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.one);

        if (tipTwo != null)
            tipTwo.text = LanguageManager.GetText(LanguageKey.WINVIP_NOTICE_PM_NOTICE0);

        if (tipOne != null)
        {
            if (noType == NoticeType.vip)
            {
                tipOne.text = LanguageManager.GetText(LanguageKey.WINVIP_NOTICE_PM_NOTICE1);
            }
            else if (noType == NoticeType.luckRange)
            {
                // The lucky-range notice reads help entry 99 from the guild help table rather than
                // a language key.
                tipOne.text = XmlsManager.Inst.GuildHelp.Dic[99].content;
            }
            else if (noType == NoticeType.SuperArms)
            {
                tipOne.text = LanguageManager.GetText(LanguageKey.WINVIP_NOTICE_PM_NOTICE3);                
            }
            else if (noType == NoticeType.Weapons)
            {
                // The Weapons notice shows the caller's string, which is empty when none is given.
                tipOne.text = str;
            }
            else if (noType == NoticeType.DailyShop)
            {
                tipOne.text = LanguageManager.GetText(LanguageKey.WINVIP_NOTICE_PM_NOTICE4);
                if (tipThree != null)
                {
                    tipThree.text = LanguageManager.GetText(LanguageKey.WINVIP_NOTICE_PM_NOTICE5);
                }
                if (tipFour != null)
                {
                    tipFour.text = LanguageManager.GetText(LanguageKey.WINVIP_NOTICE_PM_NOTICE6);
                }
            }
            else if (_noType == NoticeType.AwakenShop)
            {
                tipOne.text = LanguageManager.GetText("WINVIP_NOTICE_PM_NOTICE9");
                tipThree.text = LanguageManager.GetText("WINVIP_NOTICE_PM_NOTICE10");
                tipFour.text = LanguageManager.GetText("WINVIP_NOTICE_PM_NOTICE11");
            }
        }

        // The handler is added with +=, so each Show adds one more subscription to the same close
        // callback.
        UIEventListener.Get(tweenObj).onClick += BtnCloseMask;
    }


    public void Refresh(NoticeType noType)
    {
        _noType = noType;

    }

    /// <summary>
    /// Starts a 0.2 s shrink to zero, which hides the panel without deactivating it.
    /// </summary>
    void BtnCloseMask(GameObject cliclObj)
    {
        UIEventListener.Get(this.gameObject).onClick = null;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
    }
}
