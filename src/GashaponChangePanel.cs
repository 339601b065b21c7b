/*
 * A dialog that shows two items with the player's owned counts and sends the player's choice to
 * the server. Show fills both slots from a MsgGashponSelectList and brings up the panel. The
 * Confirm and Close buttons, wired in Start, each send a selection message and hide the panel:
 * Confirm sends 1 and Close sends 0.
 */
using UnityEngine;

public class GashaponChangePanel : MonoBehaviour
{
    [SerializeField]
    private GameObject                  ConfirmBtn;
    [SerializeField]
    private GameObject                  CloseBtn;


    [SerializeField]
    private UILabel                     ItemNum0;
    [SerializeField]
    private UILabel                     ItemNum1;
    [SerializeField]
    private RanageItem                  Item0;
    [SerializeField]
    private RanageItem                  Item1;

    private MsgGashponSelectList    _list;
	// Use this for initialization
    void Start()
    {
        UIEventListener.Get(this.ConfirmBtn).onClick = OnConfirmClick;
        UIEventListener.Get(this.CloseBtn).onClick = OnCloseClick;
    }
    void OnConfirmClick(GameObject obj)
    {
        new NetSendGashaponSelectData(1);
        this.gameObject.SetActive(false);
    }
    void OnCloseClick(GameObject obj)
    {
        new NetSendGashaponSelectData(0);
        this.gameObject.SetActive(false);
    }

    public void Show(MsgGashponSelectList  list)
    {
        this.gameObject.SetActive(true);
        // Depth 300 draws this panel above NGUI panels with lower depth.
        gameObject.GetComponent<UIPanel>().depth = 300;
        _list = list;

        // The owned count is the number of equipment entries whose vXmlId equals itemId0, so it
        // can be 0. The slot's own quantity comes from itemNum0 instead.
        ItemNum0.text = LanguageManager.GetText("WINGASHAPON_TEXT_NUMBER") + ServerEquipData.Inst().GetItemNum(_list.itemId0);
        RanageData richangeData = new RanageData();
        richangeData.id = _list.itemId0;
        richangeData.num = _list.itemNum0;
        richangeData.InitData();
        Item0.Config(richangeData, 4, LUCKPANELTYPE.Gashpon);

        ItemNum1.text = LanguageManager.GetText("WINGASHAPON_TEXT_NUMBER") + ServerEquipData.Inst().GetItemNum(_list.itemId1);
        // A new RanageData is built for the second slot instead of reusing the one Item0 was
        // already configured with.
        richangeData = new RanageData();
        richangeData.id = _list.itemId1;
        richangeData.num = _list.itemNum1;
        richangeData.InitData();
        Item1.Config(richangeData, 4, LUCKPANELTYPE.Gashpon);
    }
}
