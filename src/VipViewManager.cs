/*
 * VIP window with a level panel and a pay panel. Start wires five buttons by path and then opens
 * the level panel through the same name dispatcher that clicks use. The level panel reads from the
 * shared VipDataManager at GameProData.Inst().vipData. The Last/Next buttons move its browsed
 * level and show that row's icon and description.
 */
using UnityEngine;


public class VipViewManager : BaseWin
{
    #region 成员变量
    public GameObject viewVipLevel;
    public UILabel vipLevel_curExp;
    public UISprite vipLevel_curIcon;
    public UISprite vipLevel_nextIcon;

    public UISprite vipLevel_curShowIcon;
    public UILabel vipLevel_curShowInfo;

    public GameObject viewPay;
    #endregion
    #region mono方法
    void Start()
    {
        // Set first, because every getGameObjForEvent path below is relative to it.
        m_selfTransform = this.transform;

        UIEventListener.Get(getGameObjForEvent(m_selfTransform, "Root/vipLevel/BtnPay")).onClick = OnClickButton;
        UIEventListener.Get(getGameObjForEvent(m_selfTransform, "Root/vipLevel/BtnLastVip")).onClick = OnClickButton;
        UIEventListener.Get(getGameObjForEvent(m_selfTransform, "Root/vipLevel/BtnNextVip")).onClick = OnClickButton;
        UIEventListener.Get(getGameObjForEvent(m_selfTransform, "Root/vipPay/BtnVipLevel")).onClick = OnClickButton;
        UIEventListener.Get(getGameObjForEvent(m_selfTransform, "Root/closeButton")).onClick = OnClickButton;

        // Simulates a click so the window opens on the level panel.
        onMousClick("BtnVipLevel");
    }

    public void OnClickButton(GameObject clickObj)
    {
        // Dispatches on the object name, so button names must match the case labels exactly.
        onMousClick(clickObj.name);
    }

    private void onMousClick(string clickName)
    {
        switch (clickName)
        {
            case "BtnPay":
                {
                    viewVipLevel.SetActive(false);
                    viewPay.SetActive(true);
                    ShowPayView();
                    break;
                }
            case "BtnVipLevel":
                {
                    viewVipLevel.SetActive(true);
                    viewPay.SetActive(false);
                    ShowCurVipLevel();
                    break;
                }
            case "BtnLastVip":
                {
                    // ShowLevelData returns null when the table has no row, and ShowOtherVipLevel
                    // then leaves the display unchanged.
                    ShowOtherVipLevel(GameProData.Inst().vipData.ShowLevelData(-1));
                    break;
                }
            case "BtnNextVip":
                {
                    ShowOtherVipLevel(GameProData.Inst().vipData.ShowLevelData(1));
                    break;
                }
            case "closeButton":
                {
                    onClose();
                    break;
                }
            default:
                break;
        }
    }
    #endregion
    #region vip等级数据
    private void ShowCurVipLevel()
    {
        // curVipData stays null until UpdateVipExp has run, so the panel is left unfilled before
        // then. The browsed level is not reset here, so Last/Next keep stepping from the last
        // browsed level.
        if (GameProData.Inst().vipData.curVipData == null)
        {
            return;
        }
        vipLevel_curExp.text = GameProData.Inst().vipData.GetCurVipExp();
        // The sprite name is the prefix plus the level number, so level 3 gives
        // "comm_1_icon_vip_data_3".
        vipLevel_curIcon.spriteName = "comm_1_icon_vip_data_" + GameProData.Inst().vipData.curVipData.level;
        // Appends the string that GetNextRightPic returns for the browsed level, not a level
        // number computed here.
        vipLevel_nextIcon.spriteName = "comm_1_icon_vip_data_" + GameProData.Inst().vipData.GetNextRightPic();

        vipLevel_curShowIcon.spriteName = "comm_1_icon_vip_data_" + GameProData.Inst().vipData.curVipData.level;
        vipLevel_curShowInfo.text = GameProData.Inst().vipData.curVipData.des;
    }
    private void ShowOtherVipLevel(Vip curShowVipData)
    {
        if (curShowVipData == null)
        {
            return;
        }
        vipLevel_curShowIcon.spriteName = "comm_1_icon_vip_data_" + curShowVipData.level;
        vipLevel_curShowInfo.text = curShowVipData.des;
    }
    #endregion
    #region vip充值
    private void ShowPayView()
    {

    }
    #endregion

}
