/*
 * Match list tabs share a base class that picks a board sprite and colours the match name by
 * quality. The CM tab shows the begin time and refreshes every second, starting one second after
 * Init. Once the start is within ESportManager.TimeShowTab seconds it shows a countdown, and at
 * zero it shows in-progress text. If the match data is flagged canceled, canceled text replaces
 * all of this. The RT tab shows the player count for its match.
 */
using System;
using UnityEngine;
using System.Text;

public class ItemESTabMatchBase : MonoBehaviour
{
    public virtual void Init(ESprotMatchData data)
    {

    }

    /// <summary>
    /// Qualities other than the four listed leave the sprite unchanged.
    /// </summary>
    public void InitQualityBG(UISprite txu,int quality)
    {
        if(quality == (int)EQuality.common)
        {
            txu.spriteName = "comm_1_board_tab_green_dj";
        }
        else if(quality == (int)EQuality.premium)
        {
            txu.spriteName = "comm_1_board_tab_blue_dj";
        }
        else if(quality == (int)EQuality.exquisite)
        {
            txu.spriteName = "comm_1_board_tab_purple_dj";
        }
        else if(quality == (int)EQuality.extraordinary)
        {
            txu.spriteName = "comm_1_board_tab_orange_dj";
        }
    }

    public string GetColordNameByQua(string name, int qua)
    {
        return UITools.ChangeLblTextRGB(qua, name);
    }
}

public class ItemESTabMatchCM : ItemESTabMatchBase
{
    public UILabel txtName;
    public UILabel txtTimeBegin;
    public GameObject gobjHot;
    public GameObject gobjComingTip;
    public UILabel txtComingTime;
    public UISprite txu;

    ESprotMatchData data;
    double TotalSeconds;

    public override void Init(ESprotMatchData data)
    {
        this.data = data;
        this.txtName.text = GetColordNameByQua(data.name, data.quality);
        txtTimeBegin.text = data.timeBegin.ToString("MM/dd HH:mm");

        InitQualityBG(txu, data.quality);
        if (data.isRecommend)
        {
            gobjHot.SetActive(true);
        }
        else
        {
            gobjHot.SetActive(false);
        }
        // The seconds until start are computed once against the server time held in winData.
        // Refresh then lowers this copy by one per tick instead of recomputing it.
        TimeSpan timeDifference = data.timeBegin - GameProData.Inst().DataManagerES.winData.UtcServerTime;
        TotalSeconds = timeDifference.TotalSeconds;
        this.InvokeRepeating("Refresh", 1f, 1f);
    }

    void Update()
    {
    }

    void Refresh()
    {
        // Canceled takes priority and stops the countdown from decreasing.
        if (data.canceled)
        {
            gobjComingTip.SetActive(true);
            txtComingTime.text = LanguageManager.GetText("WINESPORT_CANCELED");
        }
        else
        {
            // Example: 125 seconds left shows 02:05 wrapped in bold markup. Above 300 the tip
            // stays hidden while the count keeps falling. At 0 or below the count no longer
            // changes, so the in-progress text stays.
            if (TotalSeconds <= ESportManager.TimeShowTab)
            {
                if (TotalSeconds <= 0)
                {
                    txtComingTime.text = LanguageManager.GetText("WINESPORT_IN_PROGRESS");
                }
                else
                {
                    TimeSpan time = new TimeSpan(0, 0, (int)TotalSeconds);
                    StringBuilder strbud = new StringBuilder();
                    strbud.Append("[b]");
                    strbud.Append(time.Minutes.ToString("00"));
                    strbud.Append(":");
                    strbud.Append(time.Seconds.ToString("00"));
                    strbud.Append("[-]");
                    txtComingTime.text = strbud.ToString();
                    TotalSeconds--;//假设本地时间和服务器时间一致，减少每次相减导致的运算量和误差
                }
                gobjComingTip.SetActive(true);
            }
            else
            {
                gobjComingTip.SetActive(false);
                TotalSeconds--;
            }
        }
    }
}

public class ItemESTabMatchRT : ItemESTabMatchBase
{
    public UILabel txtName;
    public UISprite txu;
    public GameObject gobjHot;
    public UILabel txtNum;

    ESprotMatchData data;

    public override void Init(ESprotMatchData data)
    {
        this.data = data;
        this.txtName.text = GetColordNameByQua(data.name, data.quality);
        InitQualityBG(txu, data.quality);
        if (data.isRecommend)
        {
            gobjHot.SetActive(true);
        }
        else
        {
            gobjHot.SetActive(false);
        }

        // Vietnamese uses the localized format string alone, while other languages wrap it in bold
        // markup. In both cases the player count is passed as the format argument.
        if (LanguageManager.CurrentLanguage == Language.viVn)//越南语下本地化显示有问题
        {
            txtNum.text = string.Format(LanguageManager.GetText("WINESPORT_RT_MATCH_PAYER"), data.numPlayerOfRT);
        }
        else
        {
            txtNum.text = string.Format("[b]" + LanguageManager.GetText("WINESPORT_RT_MATCH_PAYER") + "[-]", data.numPlayerOfRT);
        }
    }
}
