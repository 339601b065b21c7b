/*
 * Confirmation popup for buying a VIP activation with game ingots. Init shows it, stores the item
 * and the owning WinVipPanel, and updates it. UpdateUI either shows the cost and duration or, when
 * ingots fall short, shows the diamond-insufficient prompt and hides. The buttons forward to the
 * manager's ActPanelAct or ActPanelExchangeD, and the popup hides if there is no manager.
 */
using UnityEngine;

public class WinVipExChangePanel : MonoBehaviour
{
    public UILabel ActivationLbl;

    public GameObject ActicationRoot;

    public GameObject ExchangeDRoot;

    public UILabel ExchangeDLbl;

    public GameObject CanelRoot;

    private WinVipPanel _manager;

    private Vipactivation _item;

    public void Init(Vipactivation buyItem, WinVipPanel manager)
    {
        gameObject.SetActive(true);
        _item = buyItem;
        _manager = manager;
        UpdateUI();
    }

    public void Init(int errorId)
    {

    }

    public void UpdateUI()
    {
        if (_item == null)
        {
            Invoke_Cancel();
            return;
        }

        CanelRoot.SetActive(false);
       if (GameProData.Inst().player.me.gameIngot >= _item.consumption)
        {
            ActicationRoot.SetActive(true);
            ExchangeDRoot.SetActive(false);
            // Integer division by 86400 drops partial days: 259200 gives 3, and 100000 gives 1.
            int days = (_item.activationtime / (24 * 3600));
            ActivationLbl.text =string.Format(LanguageManager.GetText(LanguageKey.WINVIP_EXCHANGEPANEL), _item.consumption, days);
        }

        else
        {
            GameProData.Inst().ShowDiamondInsufficient(string.Empty);
            Invoke_Cancel();

        }

    }

    public void Invoke_Cancel()
    {
        gameObject.SetActive(false);
    }

    public void Invoke_Activation()
    {
        if (_manager == null)
        {
            Invoke_Cancel();
            return;
        }
        _manager.ActPanelAct(_item);
    }

    public void Invoke_ExchangeD()
    {
        if (_manager == null)
        {
            Invoke_Cancel();
            return;
        }

        _manager.ActPanelExchangeD();
    }

    
}
