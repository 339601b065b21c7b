/*
 * Takes a player id, room id or account id typed by a judge, checks that it is a whole number
 * after trimming, and sends the matching find or ban request.
 */
using System;
using CSUI.Core;
using UnityEngine;

public class JudgeSearchPanel : UIBaseWindow
{
    public UIInput playerId;
    public UIInput roomId;
    public UIInput banId;

    public Callback<int> _callback;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinJudgeSearch;
        windowData.windowType = UIWindowType.PopUp;
        windowData.TxbgName = string.Empty;
        base.InitWindowOnAwake();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    public void Invoke_OnClose()
    {
        UIManager.GetInstance().HideWindow(GetID);
    }

    /// <summary>
    /// Clears all three fields and activates the panel directly rather than through the window
    /// manager.
    /// </summary>
    public void OpenPanel()
    {
        playerId.value = string.Empty;
        roomId.value = string.Empty;
        banId.value = string.Empty;
        this.gameObject.SetActive(true);
    }

    public void Invoke_playerOk()
    {
        string strId = string.Empty;
        if (playerId.value != string.Empty)
        {
            strId = playerId.value;
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("INPUTERRORPLAYERID"));
            return;
        }
        int id = 0;
        // Surrounding spaces are trimmed, so " 42 " sends 42; a field of only spaces passes the
        // empty check but fails parsing, which logs an error and shows the parse-failure tip.
        if (int.TryParse(strId.Trim(), out id))
        {
            new NetSendJudgeFindPlayer(id);
        }
        else
        {
            Debug.LogError("ID 解析失败//");
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.JUDGE_ID_PARSE_FAILED) }, null);
        }
    }

    public void Invoke_roomOk()
    {
        string strId = string.Empty;
        if (roomId.value != string.Empty)
        {
            strId = roomId.value;
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("INPUTERRORROOMID"));
            return;
        }
        int id = 0;
        if (int.TryParse(strId.Trim(), out id))
        {
            new NetSendJudgeFindRoom(id);
        }
        else
        {
            // Unlike the player search, a parse failure here shows the same tip as an empty field.
            InfoQueue.I.Enqueue(LanguageManager.GetText("INPUTERRORROOMID"));
        }
    }

    public void Invoke_banOk()
    {
        int id = 0;
        // Empty and unparsable input are handled together, both showing the invalid player id tip.
        if (banId.value != string.Empty && int.TryParse(banId.value.Trim(), out id))
        {
            new NetSendJudgetToBanAccount(id);
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("INPUTERRORPLAYERID"));
        }
    }
}
