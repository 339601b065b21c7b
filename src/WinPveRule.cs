/*
 * Fills the txt label with the strRule text of the currently selected match in winData, and leaves
 * it unchanged when no match is found.
 */
using UnityEngine;

public class WinPveRule : BaseWin
{
    public UILabel txt;

    public override void Init()
    {
        base.Init();

        ESprotMatchData itemData = GameProData.Inst().DataManagerES.winData.GetDataById(GameProData.Inst().DataManagerES.winData.curSelectMatchId);
        if(itemData != null)
        {
            txt.text = itemData.strRule;
        }
    }

    public void Close()
    {
        base.Close();
    }
}
