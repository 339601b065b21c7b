/*
 * Shows the team notice and, for players allowed to edit, lets them change it and send it to the
 * server. Confirm and cancel appear only while the input differs from the stored notice. Cancel
 * restores the stored text, and confirm checks the text with NameManager before sending an update
 * request. Pushed notice changes arrive through a broadcast and reach the label and the input.
 */
using UnityEngine;

public class NoticePanel : MonoBehaviour
{
    public UILabel NoticeLbl;
    public UIInput Input;
    public UIInputOnGUI InputOnGUI;
    public BoxCollider InputCollider;
    public UIButton BtnSure;
    public UIButton BtnCanel;
    public UILabel EditNot;

    bool _EditAble;

    /// <summary>
    /// Editability is applied to the input, its GUI and collider, and the EditNot label all
    /// together, so a non-editor cannot focus the field.
    /// </summary>
    public void Init(bool editAble)
    {
        _EditAble = editAble;
        Input.enabled = editAble;
        InputOnGUI.enabled = editAble;
        InputCollider.enabled = editAble;
        EditNot.gameObject.SetActive(editAble);
    }

    #region 初始化
    void Start()
    {
        UIEventListener.Get(BtnSure.gameObject).onClick = OnClickEdit;
        UIEventListener.Get(BtnCanel.gameObject).onClick = OnClickCancel;
        // Shows the stored notice before any broadcast arrives.
        UpdateData(ProxyGuild.Instance.MyTeamNotice);

        Broadcast.BroadcastMsg.Instance.AddListener<string>(WinTeamMsg.UpdateNoticePanel.ToString(), UpdateData);
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(WinTeamMsg.UpdateNoticePanel.ToString(), UpdateData);
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
    }
    #endregion


    #region 刷新数据
    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="str"></param>
    public void UpdateData(string str)
    {
        NoticeLbl.text = str;
        // The label and the input are both set, so an edit starts from the current notice.
        Input.value = str;
    }

    /// <summary>
    /// 修改Input时
    /// </summary>
    public void OnChage()
    {
        string str = Input.value.ToString();
        if (_EditAble && null != str)
        {
            string myStr = ProxyGuild.Instance.MyTeamNotice;
            bool isEqual = true;
            // Lengths are compared first; once they are equal, Contains holds only for identical
            // text, for example "abc" against "abc" but not "abd".
            if (str.Length != myStr.Length)
            {
                isEqual = false;
            }
            else
            {
                if (!str.Contains(myStr))
                {
                    isEqual = false;
                }
            }
            BtnSure.gameObject.SetActive(!isEqual);
            BtnCanel.gameObject.SetActive(!isEqual);
        }
    }

    /// <summary>
    /// EditNoitice点击确定
    /// </summary>
    /// <param name="obj"></param>
    void OnClickEdit(GameObject obj)
    {
        // Text flagged by NameManager shows a tip and aborts; the buttons stay visible so the
        // player can change it.
        if (NameManager.Instance.IsDirty(NoticeLbl.text))
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS8) }, null, null);
            return;
        }

        ReqTeamNoticeData(NoticeLbl.text);
        BtnSure.gameObject.SetActive(false);
        BtnCanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// EditNoitice点击取消
    /// </summary>
    /// <param name="obj"></param>
    void OnClickCancel(GameObject obj)
    {
        // Discards the edit by reloading the stored notice into the label and the input.
        UpdateData(ProxyGuild.Instance.MyTeamNotice);
        BtnSure.gameObject.SetActive(false);
        BtnCanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 发送更新公告协议
    /// </summary>
    public void ReqTeamNoticeData(string notice)
    {
        // The request carries the team id from MyGuildData.GuildId and the given notice text.
        NetSendTeamUpdateNotice updateNotice = new NetSendTeamUpdateNotice(new ReqTeamUpdateNotice()
        {
            TeamId = ProxyGuild.Instance.MyGuildData.GuildId,
            Notice = notice
        });
    }
    #endregion
}
