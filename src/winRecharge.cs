// The recharge window (HudType.winRecharge) that UITools.ShowRecharge and the windows sending the player to recharge
// open, written from them and from RechargeItem, its entry: one RechargeItem for each pack of the pay table.
using CSUI.Core;
using UnityEngine;

public class winRecharge : UIBaseWindow
{
    public RechargeItem ItemPref;
    public UIGrid Grid;
    public GameObject CloseBtn;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.winRecharge;
        windowData.windowType = UIWindowType.PopUp;
        base.InitWindowOnAwake();
        ItemPref.gameObject.SetActive(false);
        foreach (Pay pay in XmlsManager.Inst.pay.ExchangeDataDict.Values)
        {
            RechargeItem item = NGUITools.AddChild(Grid.gameObject, ItemPref.gameObject).GetComponent<RechargeItem>();
            item.gameObject.SetActive(true);
            item.Init(pay);
        }
        Grid.Reposition();
        UIEventListener.Get(CloseBtn).onClick = delegate(GameObject go)
        {
            UIManager.GetInstance().HideWindow(HudType.winRecharge);
        };
    }
}
