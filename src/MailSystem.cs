/*
 * Manages the system mailbox list. Init builds one row per stored mail, with the newest placed
 * first, and incoming mails add rows while the window is enabled. Claiming rewards, for one mail
 * or for all, removes the claimed rows, gathers their items into a single popup and broadcasts the
 * mail notification point. RefreshCount then keeps the window in step: it updates the count label,
 * selects the top row for the details pane or resets the pane when empty, and shows the effect
 * only beyond six rows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 邮件系统
/// </summary>
public class MailSystem : MonoBehaviour
{
    public UILabel MailCount;
    public GameObject GetAllMailBtn;

    public UIGrid Grid;
    public GameObject MailItem;

    public GameObject NotingTip;
    List<DataMail> dataList;
    /// <summary>
    /// This value is only shown as the denominator of the count label; nothing here limits the
    /// number of rows.
    /// </summary>
    private int _maxCount = 50;
    /// <summary>
    /// Maps MailId to its row, so server replies that carry only IDs can find, read and destroy the
    /// matching row.
    /// </summary>
    Dictionary<int, MailItem> dataDic = new Dictionary<int, MailItem>();
    public GameObject Effect;
    void Start()
    {
        UIEventListener.Get(GetAllMailBtn).onClick = OnGetAllMailRewardClick;
        Init();
        // The particle effect is switched on half a second after Start, by showEffect.
        StartCoroutine(showEffect());
    }

    void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetCommandID.CreatureCmd_SM_MAIL_ARRIVE).ToString(),OnReceiveMailData);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_GETMAILREWARDDONE).ToString(), OnGetMailRewardFinish);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_GETALLMAILREWARD).ToString(), OnGetAllMailRewardFinish);
    }

    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetCommandID.CreatureCmd_SM_MAIL_ARRIVE).ToString(), OnReceiveMailData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_GETMAILREWARDDONE).ToString(), OnGetMailRewardFinish);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetCommandID.ChatCmd_SM_GETALLMAILREWARD).ToString(), OnGetAllMailRewardFinish);
    }

    void Init()
    {
        dataList = GameProData.Inst().Mails.Mails;
        int count = dataList.Count;
        for (int i = 0; i < count; i++)
        {
            CreateMailItem(dataList[i]);
        }
        // The template is hidden after the clones are made; each clone was already activated in
        // CreateMailItem.
        MailItem.SetActive(false);
        RefreshCount();
    }

    private IEnumerator showEffect()
    {
        yield return new WaitForSeconds(0.5f);

        // Once the delay has passed, enables each ParticleScaler found under Effect.
        ParticleScaler[] ps = this.Effect.GetComponentsInChildren<ParticleScaler>();
        foreach (ParticleScaler item in ps)
        {
            item.enabled = true;
        }
    }

    private void RefreshCount()
    {
        // Counts rows from the grid's children rather than from dataDic, so a removed row must
        // already be out of the hierarchy when this runs.
        int count = Grid.GetChildList().Count;
        // A non-zero count is wrapped in a colour tag, so 3 becomes [0BBDFF]3[-] out of 50; zero
        // stays plain.
        MailCount.text = string.Format(LanguageManager.GetText(LanguageKey.WINMAIL_SYSTEM_COUNT), count > 0 ? "[0BBDFF]" + count + "[-]" : count.ToString(), _maxCount);
        if (Grid.GetChildList().Count > 0)
        {
            NotingTip.SetActive(false);
            // Child 0 is the newest row because rows are inserted as the first sibling, so the
            // details pane follows the top mail after each change.
            Grid.GetChildList()[0].GetComponent<MailItem>().Select();
        }
        else
        {
            NotingTip.SetActive(true);
            // With no rows left, the details pane is cleared through the WinMail singleton.
            WinMail.Instance.MailDetails.Reset();
        }
        Effect.SetActive(Grid.GetChildList().Count > 6);
    }

    private void CreateMailItem(DataMail data)
    {
        // A mail ID that is already present is ignored, so a repeated arrival does not add a
        // second row.
        if (!dataDic.ContainsKey(data.MailId))
        {
            GameObject go = Instantiate(MailItem) as GameObject;
            go.SetActive(true);
            go.transform.SetParent(Grid.transform, false);
            go.transform.SetAsFirstSibling();
            MailItem item = go.GetComponent<MailItem>();
            item.Config(data);
            dataDic.Add(data.MailId, item);
            Grid.Reposition();
        }
    }

    void OnGetAllMailRewardClick(GameObject go)
    {
        new NetGetAllMailReward();
    }

    //收到邮件回包
    void OnReceiveMailData(MsgBase msg)
    {
        MsgReceiveMailData receiveMail = msg as MsgReceiveMailData;
        CreateMailItem(receiveMail.mail);
        RefreshCount();
    }

    //领取单封邮件奖励回包
    void OnGetMailRewardFinish(MsgBase msg)
    {
        MsgGetMailRewardData receiveMail = msg as MsgGetMailRewardData;
        if (receiveMail.errorCode == 0)
        {
            int mailId = receiveMail.mailId;
            if (dataDic.ContainsKey(mailId))
            {
                var elem = dataDic[mailId].GetData();
                List<TipsUibase> lst = new List<TipsUibase>();
                GetReward(lst, elem);
                if (lst.Count > 0)
                {
                    TipPropSubWin.ShowPropReward(new object[] { 0, lst.ToArray() });
                }

                // DestroyImmediate removes the row at once, so the RefreshCount below no longer
                // counts it; Destroy would defer removal and leave it in the grid's child list for
                // that call.
                DestroyImmediate(dataDic[mailId].gameObject);
                dataDic.Remove(mailId);
                // Broadcasts the Mail notification key after the row is gone, so listeners on that
                // key can react to the changed mailbox.
                Broadcast.BroadcastMsg.Instance.Broadcast(NotifityPointType.Mail.ToString());
                Grid.Reposition();
                RefreshCount();
            }
        }
    }

    //领取所有邮件奖励回包
    void OnGetAllMailRewardFinish(MsgBase msg)
    {
        MsgGetAllMailRewardData receiveMail = msg as MsgGetAllMailRewardData;

        // One list collects the rewards of every claimed mail, so one popup shows them all; IDs
        // without a row are skipped.
        List<TipsUibase> lst = new List<TipsUibase>();
        for (int i = 0; i < receiveMail.Mails.Count; i++)
        {
            int mailId = receiveMail.Mails[i];
            if (dataDic.ContainsKey(mailId))
            {
                var elem = dataDic[mailId].GetData();
                GetReward(lst, elem);
                DestroyImmediate(dataDic[mailId].gameObject);
                dataDic.Remove(mailId);
            }
        }
        if (lst.Count > 0)
        {
            TipPropSubWin.ShowPropReward(new object[] { 0, lst.ToArray() });
        }

        Broadcast.BroadcastMsg.Instance.Broadcast(NotifityPointType.Mail.ToString());
        Grid.Reposition();
        RefreshCount();
    }

    private void GetReward(List<TipsUibase> lst, DataMail elem)
    {
        if (elem == null)
            return;
        // Both item slots go through the same steps. Id 0 means an empty slot, id 2 is merged into
        // an existing entry with that id, and any other id is appended. Two mails each giving 100
        // of id 2 yield one entry with num 200, while two entries of another id stay separate.
        if (elem.Item0Id != 0)
        {
            var rst = GetRewardElem(elem.Item0Id, elem.Item0Count);
            if (rst != null)
            {
                if (rst.uibase.id == 2)//元宝
                {
                    var had = false;
                    for (int i = 0; i < lst.Count; i++)
                    {
                        var obj = lst[i];
                        if (obj.uibase.id == rst.uibase.id)
                        {
                            obj.num += rst.num;
                            had = true;
                            break;
                        }
                    }
                    if (!had)
                        lst.Add(rst);
                }
                else
                {
                    lst.Add(rst);
                }
            }
        }
        if (elem.Item1Id != 0)
        {
            var rst = GetRewardElem(elem.Item1Id, elem.Item1Count);
            if (rst != null)
            {
                if (rst.uibase.id == 2)//元宝
                {
                    var had = false;
                    for (int i = 0; i < lst.Count; i++)
                    {
                        var obj = lst[i];
                        if (obj.uibase.id == rst.uibase.id)
                        {
                            obj.num += rst.num;
                            had = true;
                            break;
                        }
                    }
                    if (!had)
                        lst.Add(rst);
                }
                else
                {
                    lst.Add(rst);
                }
            }
        }
    }

    private TipsUibase GetRewardElem(int id, int count)
    {
        if (id != 0)
        {
            var obj = new TipsUibase();
            // The object is filled by reference; if the lookup leaves it null, the slot yields no
            // reward.
            EquipTool.GetTipsUIBaseByID(id, ref obj);
            if (obj != null)
            {
                obj.num = count;
                return obj;
            }
        }
        return null;
    }
}
