/*
 * Shows the new member cap and the cost of the guild's next member expansion, both read from the
 * expansion table, and sends an expansion request on confirm.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeTeamMemberLengthPanel : MonoBehaviour {

    public UILabel ContentText;
    public UILabel NeedCount;

	/// <summary>
    /// 打开面板
    /// </summary>
    public void OpenPanel()
    {
        Corpsinfo corpsInfoData = XmlsManager.Inst.corpsinfo.Table[ProxyGuild.Instance.MyGuildData.Level];

        Dictionary<int, Corpsexpansion> dic = XmlsManager.Inst.corpsexpansion.Table;

        int curMemberLimit = corpsInfoData.memberNum;

        // canExtend is how far the guild's current maximum already exceeds the base limit for its
        // level, clamped to zero below.
        int canExtend = ProxyGuild.Instance.MyGuildData.MaxCount - curMemberLimit;

        if (canExtend < 0)
            canExtend = 0;

        //用最近的可拓展量筛选，表格里的规则是可拓展量以及可开成员数
        int tempKey = 0;
        // Takes the first key, in dictionary enumeration order, that is larger than canExtend; for
        // example, base 20 and max 25 give canExtend 5, and keys 5, 10, 15 yield 10.
        foreach (KeyValuePair<int, Corpsexpansion> d in dic)
        {
            if (canExtend < d.Key)
            {
                tempKey = d.Key;
                break;
            }
        }

        // If no key qualifies, tempKey stays 0 and the panel stays closed unless the table has a 0
        // key.
        if (!dic.ContainsKey(tempKey))
            return;

        int MemberNumUP = dic[tempKey].memberNumUP;

        ContentText.text = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS15), MemberNumUP);

        int consum = dic[tempKey].consumption;

        NeedCount.text = consum.ToString();

        gameObject.SetActive(true);
    }

    /// <summary>
    /// 发送请求
    /// </summary>
    public void Invoke_ReqBuy()
    {
        NetSendTeamExpandMember expandSender = new NetSendTeamExpandMember(
            new ReqTeamExpandMember() 
        {
            UserId = GameProData.Inst().player.me.playerID,
        }
        );

        ClosePanel();
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

}
