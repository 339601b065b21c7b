/*
 * Shows the player's honor, a fixed refresh cost and a countdown to the next honor shop refresh.
 * UpdateUI copies the countdown from ProxyShopStore, and Update then ticks it down locally each
 * frame, clamped at zero. Honor and shop broadcasts registered in OnEnable and released in
 * OnDisable call UpdateUI again to resync.
 */
using UnityEngine;

public class HonorShopTab : MonoBehaviour
{
    
    private NewShopManager _manager;
    public UILabel HonorValueLbl;
    public UILabel RefreshCostLbl;
    public UILabel DownCountLbl;

    private float _refreshDownCount;
    /// <summary>
    /// Display-only cost: it is shown on the label and is not sent with the refresh request.
    /// </summary>
    private int _refreshCost = 20;
    public HonorShopTab()
    {
        
    }

    public void Init()
    {
        UpdateUI();
    }

    private void Update()
    {
        // Decrements by frame time and redraws every frame; the value is truncated to whole
        // seconds for display, so 12.7 shows as 12.
        _refreshDownCount -= Time.deltaTime;
        if (_refreshDownCount < 0f)
        {
            _refreshDownCount = 0f;
        }
        UpdateDownCountDisplay();
    }

    void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.UPDATE_HONOR_DATA.ToString(), UpdateUI);
        ReceiveNotify.Add(ReceiveNotifyType.MSG_NOTIFY_PLAYERHONEY, UpdateUI);
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.UPDATE_HONOR_SHOP_DATA.ToString(), OnRefreshShopData);
    }
    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.UPDATE_HONOR_DATA.ToString(), UpdateUI);
        ReceiveNotify.Release(ReceiveNotifyType.MSG_NOTIFY_PLAYERHONEY, UpdateUI);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.UPDATE_HONOR_SHOP_DATA.ToString(), OnRefreshShopData);
    }

    public void UpdateUI()
    {
        _refreshDownCount = ProxyShopStore.Instance.RefreshDownCount;
        HonorValueLbl.text = GameProData.Inst().player.me.honor.ToString();
        RefreshCostLbl.text = _refreshCost.ToString();
        UpdateDownCountDisplay();
    }

    private void UpdateDownCountDisplay()
    {
        DownCountLbl.text = Common.GetTimerString((int)_refreshDownCount, true);
    }
    public void OpenHonorShopPanel()
    {
        this.gameObject.SetActive(true);
    }
    public void CloseHonorShopPanel()
    {
        this.gameObject.SetActive(false);
    }

    private void OnRefreshShopData()
    {
        UpdateUI();
    }

    public void Invoke_Refresh()
    {
        // Builds a new request and hands it to NetSendHonorShopRefresh; the labels change only
        // when one of the registered broadcasts calls UpdateUI.
        ReqHonorShopRefresh _ReqHonorShopRefresh = new ReqHonorShopRefresh();
        new NetSendHonorShopRefresh(_ReqHonorShopRefresh);
        
    }
}
