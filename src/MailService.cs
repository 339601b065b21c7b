/*
 * Runs the customer-service feedback panel: a form with type toggles, a title and a description,
 * and a table of earlier feedback mails with their replies. Submitting checks the form locally and
 * then sends a request. Rows are built from the shared service-mail list at Start. While the panel
 * is enabled, they are kept in step with server messages received through the broadcast hub.
 * dataDic links each mail ID to its row, so replies and read results update the right row in
 * place.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailService : MonoBehaviour
{
    public UIToggle[] ToggleGroup;
    public UIInput Title;
    public UIInput Desc;
    public GameObject CommitBtn;

    public UITable Table;
    public GameObject MailItem;
    /// <summary>
    /// Holds the same list instance as GameProData.Inst().ServiceMails.Mails; Load reads it once at
    /// Start.
    /// </summary>
    private List<MailServiceInfo> dataList;
    /// <summary>
    /// Maps MailId to its row; Dictionary.Add throws on a duplicate ID, so each mail can be created
    /// only once through CreateMailItem.
    /// </summary>
    private Dictionary<int, MailServiceItem> dataDic = new Dictionary<int, MailServiceItem>();
    void Start()
    {
        // The template only serves as the source for Instantiate; CreateMailItem activates each
        // clone on its own.
        MailItem.SetActive(false);
        UIEventListener.Get(CommitBtn).onClick = OnCommitClick;
        dataList = GameProData.Inst().ServiceMails.Mails;
        Reset();
        Load();
    }

    void OnEnable()
    {
        // Each listener added here is released in OnDisable with the same key and handler, so
        // server results reach this panel only while it is enabled.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_SERVICE_MAIL_SUBMIT_RESULT).ToString(), OnReceiveServiceMailData);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_SERVICE_MAIL_RETURN_INFO).ToString(), OnReceiveServiceMailInfo);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_SERVICE_MAIL_READ_RESULT).ToString(), OnReceiveServiceMailReadData);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_SERVICE_MAIL_LIST_GET_RESULT).ToString(), OnReceiveServiceMailListData);
    }

    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_SERVICE_MAIL_SUBMIT_RESULT).ToString(), OnReceiveServiceMailData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_SERVICE_MAIL_RETURN_INFO).ToString(), OnReceiveServiceMailInfo);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_SERVICE_MAIL_READ_RESULT).ToString(), OnReceiveServiceMailReadData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_SERVICE_MAIL_LIST_GET_RESULT).ToString(), OnReceiveServiceMailListData);
    }

    private void Reset()
    {
        // Resetting selects the first type toggle and clears both text fields; a successful submit
        // result also calls this.
        ToggleGroup[0].value = true;
        Title.value = string.Empty;
        Desc.value = string.Empty;
    }

    private void Load()
    {
        int count = dataList.Count;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                CreateMailItem(dataList[i]);
            }
        }
    }

    private void CreateMailItem(MailServiceInfo mail)
    {
        GameObject go = Instantiate(MailItem) as GameObject;
        go.SetActive(true);
        go.transform.SetParent(Table.transform, false);
        go.transform.SetAsFirstSibling();
        MailServiceItem item = go.GetComponent<MailServiceItem>();
        item.Config(mail);
        dataDic.Add(mail.MailId, item);
        Table.Reposition();
    }

    void OnCommitClick(GameObject go)
    {
        int type = GetType();
        if (type < 0)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINMAIL_TIP_SELECTTYPE) }, obj => { });
            return;
        }
        string titel = Title.value.Trim();
        if (string.IsNullOrEmpty(titel))
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINMAIL_TIP_TITLEISNULL) }, obj => { });
            return;
        }
        // The length of the char array equals the string's UTF-16 length, so the title limit is 20
        // code units, counted after trimming.
        if (titel.ToCharArray().Length > 20)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINMAIL_TIP_TITLEMAX) }, obj => { });
            return;
        }
        string desc = Desc.value.Trim();
        if (string.IsNullOrEmpty(desc))
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINMAIL_TIP_DESCISNULL) }, obj => { });
            return;
        }
        // The trimmed description must be 10 to 60 code units long; for example, 9 shows the
        // minimum tip and 61 shows the maximum tip.
        int descCount = desc.ToCharArray().Length;
        if (descCount < 10)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINMAIL_TIP_DESCMIN) }, obj => { });
            return;
        }
        if (descCount > 60)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINMAIL_TIP_DESCMAX) }, obj => { });
            return;
        }
        // Only the request is sent here; the form is cleared later, when OnReceiveServiceMailData
        // gets error code 0.
        new NetSendMailService(type, titel, desc);
    }

    //发送反馈结果
    void OnReceiveServiceMailData(MsgBase msg)
    {
        MailServiceData data = msg as MailServiceData;
        // Code 0 clears the form and confirms, code 1 shows the submit-limit tip, and any other
        // code gives no feedback.
        if (data.ErrorCode == 0)
        {
            Reset();
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINMAIL_TIP_SUBMITSUCCESS) }, obj => { });
        }
        else if (data.ErrorCode == 1)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINMAIL_TIP_SUBMITMAX) }, obj => { });
        }
    }

    //收到客服回复
    void OnReceiveServiceMailInfo(MsgBase msg)
    {
        MailServiceInfo mail = (msg as MailServiceInfoData).mail;
        // A reply to a known mail reconfigures its existing row and moves it to the top; an
        // unknown ID gets a new row through CreateMailItem.
        if (dataDic.ContainsKey(mail.MailId))
        {
            if (GameProData.Inst().OnMailUpdated != null) GameProData.Inst().OnMailUpdated();
            MailServiceItem item = dataDic[mail.MailId];
            item.Config(mail);
            item.transform.SetParent(Table.transform, false);
            item.transform.SetAsFirstSibling();
            Table.Reposition();
            return;
        }
        CreateMailItem(mail);
    }

    void OnReceiveServiceMailReadData(MsgBase msg)
    {
        MailServiceReadData data = msg as MailServiceReadData;
        if (data.ErrorCode == 0)
        {
            // The indexer throws if no row exists for MailId; SetState redraws the row title so it
            // shows the mail's current state.
            dataDic[data.MailId].SetState();
        }
    }

    void OnReceiveServiceMailListData(MsgBase msg)
    {

    }

    int GetType()
    {
        // Returns the index of the first checked toggle; with four toggles and the third checked
        // it returns 2. If none is checked, the loop runs out at the last index, so -1 comes back
        // only for an empty array.
        int type = -1;
        foreach (UIToggle toggle in ToggleGroup)
        {
            type++;
            if (toggle.value)
            {
                break;
            }
        }
        return type;
    }

    public void OnValueChange(UIToggle t, GameObject obj)
    {
        if (t.value)
        {
            // An unchecked toggle moves its panel 2000 units along x instead of deactivating it,
            // and a checked one brings it back to the origin.
            obj.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            obj.transform.localPosition = new Vector3(2000, 0, 0);
        }
    }
}
