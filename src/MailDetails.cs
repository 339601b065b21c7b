/*
 * Fills a mail detail panel from a DataMail: the labels, up to two reward slots and the contact
 * buttons, then binds the three button handlers; Reset blanks the labels and hides the rewards but
 * leaves the buttons as they are. Reward slots start hidden, and CarateRewardItem shows one only
 * for a positive item id that EquipTool resolves. Clicks claim the mail's reward by id, open QQ
 * with IsQQ as text, or open a single chat with the friend manager's service id.
 */
using UnityEngine;

public class MailDetails : MonoBehaviour
{

    //====================邮件详细信息============================
    [SerializeField]
    private UILabel Title;                   //邮件标题
    [SerializeField]
    private UILabel LeftTime;                //邮件剩余时间
    [SerializeField]
    private UILabel SenderName;              //发件人
    [SerializeField]
    private UILabel SenderTime;              //发件时间
    [SerializeField]
    private UILabel Content;                 //邮件内容

    //====================邮件奖励物品============================
    [SerializeField]
    private GameObject RewardObj;             //奖励物品父节点
    [SerializeField]
    private Transform RewardItem0;            //奖励物品
    [SerializeField]
    private Transform RewardItem1;            //奖励物品


    //====================邮件操作============================
    [SerializeField]
    private GameObject GetRewardBtn;        //获得按钮
    [SerializeField]
    private GameObject ContactQQBtn;        //联系qq按钮
    [SerializeField]
    private GameObject ContactServiceBtn;   //联系客服按钮

    //====================邮件数据============================
    DataMail _data;


    //初始化邮件详情
    public void Init(DataMail data)
    {
        _data = data;
        //加成邮件详情
        Title.text = _data.TitleStr;
        // Format gets a color tag, then the day count: 2 days left gives red [ff0000], and 4 gives
        // [c9c9c9].
        LeftTime.text = string.Format(LanguageManager.GetText(LanguageKey.WINMAIL_SYSTEM_TIMEOUT), _data.GetLeftDays() > 3 ? "[c9c9c9]" : "[ff0000]", _data.GetLeftDays());
        SenderName.text = _data.SenderName;
        SenderTime.text = _data.CreatedTime.ToString(LanguageManager.GetText(LanguageKey.WNIMAIL_TIMEFORMAT));
        Content.text = _data.ContentStr;
        // Refits the label's collider to the new text, and ResetPosition puts the scroll view back
        // to its start for each mail.
        Content.ResizeCollider();
        UIScrollView Scroll = gameObject.GetComponentInChildren<UIScrollView>();
        Scroll.ResetPosition();

        //加载奖励物品
        RewardObj.SetActive(false);
        RewardItem0.gameObject.SetActive(false);
        RewardItem1.gameObject.SetActive(false);
        // RewardObj stays hidden unless at least one slot is filled below.
        if (_data.Item0Id > 0)
        {
            CarateRewardItem(RewardItem0, _data.Item0Id, _data.Item0Count);
        }
        if (_data.Item1Id > 0)
        {
            CarateRewardItem(RewardItem1, _data.Item1Id, _data.Item1Count);
        }

        //加载操作按钮
        ContactServiceBtn.SetActive(false);
        if (_data.IsService > 0)
        {
            ContactServiceBtn.SetActive(true);
        }
        ContactQQBtn.SetActive(false);
        // QQ sits where the service button is; when both are shown it moves 160 units left, so the
        // two buttons sit side by side.
        ContactQQBtn.transform.localPosition = ContactServiceBtn.transform.localPosition;
        if (_data.IsQQ > 0)
        {
            if (_data.IsService > 0)
            {
                ContactQQBtn.transform.localPosition -= new Vector3(160, 0, 0);
            }
            ContactQQBtn.SetActive(true);
        }

        //注册操作按钮回调
        UIEventListener.Get(GetRewardBtn).onClick = OnGetRewardClick;
        // Handlers are assigned, not added, so calling Init again for another mail replaces them.
        UIEventListener.Get(ContactQQBtn).onClick = OnContactQQClick;
        UIEventListener.Get(ContactServiceBtn).onClick = OnContactServiceClick;

    }

    //清空邮件详情
    public void Reset()
    {
        Title.text = string.Empty;
        LeftTime.text = string.Empty;
        SenderName.text = string.Empty;
        SenderTime.text = string.Empty;
        Content.text = string.Empty;
        RewardObj.SetActive(false);
        RewardItem0.gameObject.SetActive(false);
        RewardItem1.gameObject.SetActive(false);
    }



    //加载奖励物品
    private void CarateRewardItem(Transform ItemObj, int id, int count)
    {
        // The instance is passed by ref, so the lookup may replace it; a null result leaves the
        // slot hidden.
        Uibase ubase = new Uibase();
        EquipTool.GetUIBaseByID(id, ref ubase);
        if (ubase != null)
        {
            RewardObj.SetActive(true);
            ItemObj.gameObject.SetActive(true);
            UISprite Icon = ItemObj.FindChild("Icon").GetComponent<UISprite>();
            UILabel Name = ItemObj.FindChild("Name").GetComponent<UILabel>();
            UILabel Count = ItemObj.FindChild("Count").GetComponent<UILabel>();
            // The Pieces child is optional and is shown only for debris items.
            if (ItemObj.FindChild("Pieces") != null)
            {
                ItemObj.FindChild("Pieces").gameObject.SetActive(ubase.type == CUSTOMTYPE.DEBRIS);
            }
            Name.text = UIHandle.GetWeaponQualityColor(ubase.quality, ubase.name);
            UISprite Bg = ItemObj.FindChild("Quality").GetComponent<UISprite>();
            Bg.spriteName = UIHandle.GetRewardItemBgQuality(ubase.quality);
            Count.text = UITools.ParseDataToTimes(count, ubase.type);
            EquipTool.GetUIBaseByID(id, ref ubase);
            UIAtlas atlas = UITools.UpdateAtlas(ubase.spriteid);
            Icon.atlas = atlas;
            Icon.spriteName = ubase.spriteid;
            Icon.MakePixelPerfect();
            // Scales the icon to a height of 60 while keeping its ratio: a 120 by 80 sprite gives
            // s = 0.75 and becomes 90 by 60.
            float s = 60f / Icon.height;
            Icon.width = (int)(Icon.width * s);
            Icon.height = (int)(Icon.height * s);
        }

    }
    //领取奖励
    void OnGetRewardClick(GameObject go)
    {
        // Sends only the mail id; this panel does not change itself after the claim.
        new NetGetMailReward(_data.MailId);
    }


    //联系QQ
    void OnContactQQClick(GameObject go)
    {
        // IsQQ is both the on/off test and the value passed to the platform as text.
        if (_data.IsQQ > 0)
        {
            PhonePlatformEvent.PlatformOpenQQ(_data.IsQQ.ToString());
        }
    }

    //联系在线客服
    void OnContactServiceClick(GameObject go)
    {
        if (_data.IsService > 0)
        {
            // The chat partner is the service id from the friend manager, not a value from the
            // mail.
            int serviceId = GameProData.Inst().mFriendManager.GetServiceId();
            GameRunningData.Instance.OpenChatWin(NewChat.part.ChatType.Chat_Single, serviceId);
        }
    }




}
