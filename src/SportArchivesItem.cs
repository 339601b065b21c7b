/*
 * Shows one PVP-mode row from a show-data record: wins/losses, kills/deaths and a one-decimal
 * kill-death ratio. When no record exists it shows zero placeholders.
 */
using UnityEngine;

public class SportArchivesItem : BaseWin {
    public UILabel ModeLab;
    public UILabel WinLab;
    public UILabel DieLab;
    public UILabel KDLab;

    private PlayerShowData _data;
    private string _modeStr;

    public void InitData(string modeStr,PlayerShowData data)
    {
        // A row whose mode text equals this literal hides itself, but it is still filled below.
        if (modeStr== "瓒崇悆妯″紡")
        {
            this.gameObject.SetActive(false);
        }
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
        // 20 matches with 8 wins shows "8/12". Deaths below 1 count as 1 in the ratio, so 3 kills
        // and 0 deaths shows 3.0.
        WinLab.text = _data.WinCount + "/" + (_data.TotalCount-_data.WinCount);
        DieLab.text = _data.KillCount + "/" + (_data.DieCount);

        float killDeadScore = 0;
        killDeadScore = (float)_data.KillCount / (_data.DieCount < 1 ? 1 : _data.DieCount);
        KDLab.text = killDeadScore.ToString("F1");
    }

}
