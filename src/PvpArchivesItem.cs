/*
 * Shows one ranked-mode row from a fight-info record: the mode name, wins/losses, kills/deaths and
 * a kill-death ratio to one decimal. Without a record the row shows zero placeholders.
 */
using UnityEngine;

public class PvpArchivesItem : BaseWin {
    public UILabel ModeLab;
    public UILabel WinLab;
    public UILabel DieLab;
    public UILabel KDLab;
    private string _modeStr;

    private PlayerQualifuingFightInfoData _data;

    public void InitData(string modeStr,PlayerQualifuingFightInfoData data)
    {
        _data = data;
        _modeStr = modeStr;
        UpdateUI();
    }

    void UpdateUI()
    { 
        ModeLab.text = _modeStr;
        if (_data==null)
        {
            WinLab.text = "0/0";
            DieLab.text = "0/0";
            KDLab.text = "0.0";
            return;
        }
        // Losses are total minus wins, so 12 matches with 5 wins shows "5/7".
        WinLab.text = _data.WinCount + "/" + (_data.TotalCount-_data.WinCount);
        DieLab.text = _data.KillCount + "/" + (_data.DieCount);

        float killDeadScore = 0;
        // Deaths below 1 count as 1, so 7 kills and 0 deaths gives 7.0, and 10 kills over 4 deaths
        // gives "2.5".
        killDeadScore = (float)_data.KillCount / (_data.DieCount < 1 ? 1 : _data.DieCount);
        KDLab.text = killDeadScore.ToString("F1");
    }

}
