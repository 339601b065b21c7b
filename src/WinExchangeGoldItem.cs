/*
 * Fills one row of the gold exchange list from a reply message: the gold and diamond counts, and a
 * crit marker shown when Baoji is above 0. The background sprite alternates between even and odd
 * Index.
 */
using UnityEngine;

public class WinExchangeGoldItem : BaseWin
{
    public UILabel GoldLab;
    public UILabel DiamondLab;
    public UISprite Crit;
    public UISprite Background;
    private WinExchangeGoldPanel manager;


    public void InitItem(WinExchangeGoldPanel _manager,int Index, ExchangeClickGoldInfoMsg msgG)
    {
        manager = _manager;
        GoldLab.text = msgG.GoldCount.ToString();
        DiamondLab.text = msgG.DiamondCount.ToString();
        Crit.gameObject.SetActive(msgG.Baoji > 0 ? true : false);

        Background.spriteName = (Index % 2 == 0) ? "comm_1_board_gray" : "comm_1_board_dark";

    }

}
