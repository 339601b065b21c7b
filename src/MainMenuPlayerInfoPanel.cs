/*
 * Fills the main menu's player block with the name, level, honor title and icon, VIP icon,
 * experience and portrait. Start constructs NetSendPlayerfightInfo and
 * NetSendPlayerQualifyingFightInfo(0), registers listeners for three message keys plus the
 * portrait-use broadcast, then fills the UI once. Each handler later refreshes part or all of the
 * display, and OnDestroy releases the same four listeners. Displayed values come from
 * GameProData's current player, the levelup table and ProxyVip.
 */
using CSUI.Core;
using UnityEngine;

/// <summary>
/// 荣耀界面
/// </summary>
public class MainMenuPlayerInfoPanel : MonoBehaviour
{
    public UILabel _playerNameLbl;
    public UILabel _playerLevelLbl;
    public UILabel _playerHonorLbl;
    public UISprite _playerHonorSprite;
    public UISprite _playerPmSprite;
    public ExpPanel ExpPanel;

    public UIButton VipActivationBtn;

    public UISprite headsp;
    public GameObject IconBy18;
    public GameObject WxBtn;

    void Start()
    {
        NetSendPlayerfightInfo info = new NetSendPlayerfightInfo();
        NetSendPlayerQualifyingFightInfo infoq = new NetSendPlayerQualifyingFightInfo(0);

        //player info updating
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>("7492", OnUpdatePlayerInfoDisplay);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>("7014", UpdatePlayerNanme);
        //监听头像更换
        Broadcast.BroadcastMsg.Instance.AddListener(PORTRAIT_MSG.PORTRAIT_USE.ToString(), OnChangePortrait);
        //AddListener VIP level
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>("7036", RefreshData);

        OnChangePortrait();

        UpdateUI();

        // The marker is shown only when the current language is viVn; in every other language it
        // is hidden.
        if (IconBy18 != null)
        {
            if (LanguageManager.CurrentLanguage == Language.viVn)
            {
                IconBy18.SetActive(true);
            }
            else
            {
                IconBy18.SetActive(false);
            }
        }

        // If either the child path or its MontchCardCollTime component is missing, this step is
        // skipped without error.
        Transform Power = transform.FindChild("PowerObject/MontchCardCollTime");
        if (Power != null)
        {
            MontchCardCollTime timer = Power.GetComponent<MontchCardCollTime>();
            if (timer != null)
            {
                timer.gameObject.SetActive(true);
            }
        }
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>("7492", OnUpdatePlayerInfoDisplay);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>("7014", UpdatePlayerNanme);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(PORTRAIT_MSG.PORTRAIT_USE.ToString(), OnChangePortrait);
        //ReleaseListener VIP level
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>("7036", RefreshData);
    }

    public void UpdateUI()
    {
        UpdatePlayerInfoDisplay();
    }

    /// <summary>
    /// 更新玩家昵称
    /// </summary>
    /// <param name="msg"></param>
    private void UpdatePlayerNanme(MsgBase msg)
    {
        // The handler assumes the message is a MsgReceivePlayerChangeName. Only ErrorId 0 updates
        // the stored name and the label; any other value leaves both unchanged.
        MsgReceivePlayerChangeName recvMsg = msg as MsgReceivePlayerChangeName;
        if (recvMsg.ErrorId == 0)
        {
            GameProData.Inst().player.me.playerName = recvMsg.playName;
            _playerNameLbl.text = GameProData.Inst().player.me.playerName;
        }
    }

    private void UpdatePlayerInfoDisplay()
    {
        VipActivationBtn.gameObject.SetActive(ProxyPlayer.Instance.ShowRechargeAble());
        _playerNameLbl.text = GameProData.Inst().player.me.playerName;
        _playerLevelLbl.text = string.Format("LV.{0}", GameProData.Inst().player.me.level);
        // Name and icon come from separate lookups by the same level, so they always describe the
        // same honor entry.
        _playerHonorLbl.text = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level).name;
        _playerHonorSprite.spriteName = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level).icon;
        // Must follow the spriteName assignment, because UpdateAtlas picks the atlas from the new
        // sprite name.
        _playerHonorSprite.atlas = UITools.UpdateAtlas(_playerHonorSprite.spriteName);
        _playerPmSprite.spriteName = UITools.GetVipIcon(ProxyVip.Instance.CurVipLevel);
        ExpPanel.UpdateData();
    }

    private void OnUpdatePlayerInfoDisplay(MsgBase msg)
    {
        UpdatePlayerInfoDisplay();
    }

    public void Invoke_OpenPlayerInfoPanel()
    {
        NetSendPlayerfightInfo info = new NetSendPlayerfightInfo();
        NetSendPlayerQualifyingFightInfo infoq = new NetSendPlayerQualifyingFightInfo(0);
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winPerInfo);
    }

    public void Invoke_OpenVipPanel()
    {
        // Opens the VIP panel under the same ShowRechargeAble condition that controls this
        // button's visibility.
        if (ProxyPlayer.Instance.ShowRechargeAble())
        {
            UITools.ShowVip();
        }
    }

    public void Invoke_OpenWx()
    {
        // Adds the "wx:" prefix to GameStaticData.OpenWeixin before passing the result to the
        // platform call.
        string value = "wx:" + GameStaticData.OpenWeixin;
        Debug.LogError("value-------" + value);
        PhonePlatformEvent.PlatformOpenWXLaunchMini(value);
    }

    public void OnChangePortrait()
    {
        if (headsp != null)
        {
            // The sprite name comes from GetPortraitId and is always looked up in the "icon"
            // atlas; with headsp unassigned nothing happens.
            headsp.spriteName = ServerEquipData.Inst().GetPortraitId();
            headsp.atlas = AssetCache.Inst.GetUIAtlasByName("icon");
        }
    }

    private void RefreshData(MsgBase msg)
    {
        // Message 7036 refreshes only the VIP icon, not the whole display.
        _playerPmSprite.spriteName = UITools.GetVipIcon(ProxyVip.Instance.CurVipLevel);
    }
}
