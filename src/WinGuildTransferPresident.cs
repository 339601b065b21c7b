/*
 * A dialog for handing guild leadership to a member: OpenPanel lists the members whose JobId is
 * 800 in a pool of WinGuildVicePresident rows and preselects the first. Confirming opens a dialog
 * box, and its callback sends a captain swap request for the selected member and closes the panel.
 * The pool only grows across openings, and rows not needed are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;

public class WinGuildTransferPresident : MonoBehaviour
{
    public UIButton BtnSure;
    public UIButton BtnCancel;
    public UIGrid Grid;
    public WinGuildVicePresident ItemPfb;

    private WinGuildVicePresident _SeleteItem;
    List<WinGuildVicePresident> _ItemList = new List<WinGuildVicePresident>();

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(BtnSure.gameObject).onClick = OnClickSure;
        UIEventListener.Get(BtnCancel.gameObject).onClick = OnClickCancel;
    }

    public void OpenPanel()
    {
        this.gameObject.SetActive(true);

        List<MsgTeamMemberData> teamMembers = new List<MsgTeamMemberData>();
        for (int i = 0; i < ProxyGuild.Instance.MyTeamMemberDatas.Count; i++)
        {
            if (ProxyGuild.Instance.MyTeamMemberDatas[i].JobId == 800)
            {
                teamMembers.Add(ProxyGuild.Instance.MyTeamMemberDatas[i]);
            }
        }
        // This is negative or zero when enough rows already exist, and then no clones are made.
        var createCount = teamMembers.Count - _ItemList.Count;
        // The template is active while it is cloned and inactive afterwards, so it never appears
        // as a row itself.
        ItemPfb.gameObject.SetActive(true);
        for (int i = 0; i < createCount; i++)
        {
            var item = GTool.CreateCloneItem(Grid.transform, ItemPfb.transform);
            var itemComp = item.gameObject.GetComponent<WinGuildVicePresident>();
            _ItemList.Add(itemComp);
        }
        ItemPfb.gameObject.SetActive(false);
        for (int i = 0; i < _ItemList.Count; i++)
        {
            if (i < teamMembers.Count)
            {
                _ItemList[i].gameObject.SetActive(true);
                // The name must be set before Init, because the row's Refresh parses it as an
                // integer.
                _ItemList[i].gameObject.name = i.ToString();
                _ItemList[i].Init(teamMembers[i], OnItemClick);
            }
            else
            {
                _ItemList[i].gameObject.SetActive(false);
            }
        }
        Grid.repositionNow = true;
        if (teamMembers.Count > 0)
        {
            // Deselects any row selected during an earlier opening and selects the first listed
            // member.
            OnItemClick(_ItemList[0]);
        }
    }

    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    void OnItemClick(WinGuildVicePresident item)
    {
        if (item != null)
        {
            if (_SeleteItem != null)
            {
                _SeleteItem.OnSelete(false);
            }
            item.OnSelete(true);
            _SeleteItem = item;
        }
    }

    void OnClickSure(GameObject obj)
    {
        // With no eligible members nothing is selected, and the button does nothing.
        if (_SeleteItem != null)
        {
            var content = LanguageManager.GetText("WINGUILD_CHANGE_TEAMER");
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { string.Format(content, _SeleteItem.MemberData.NickName) }, SureCallback, null);
        }
    }

    void SureCallback(object param)
    {
        // Reads the selection when the dialog is confirmed, not when Sure was pressed.
        new NetSendTeamSwapCaptain(new ReqTeamSwapCaptain()
        {
            UserId = GameProData.Inst().player.me.playerID,
            MemberId = _SeleteItem.MemberData.UserId
        });

        ClosePanel();
    }

    void OnClickCancel(GameObject obj)
    {
        ClosePanel();
    }
}
