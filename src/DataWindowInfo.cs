/*
 * Shows the local player's battle statistics for two modes: PVP fills the plain labels, and the
 * Guide mode record fills the _PVE labels. Start grabs the player's MyGameInfo dictionary, and
 * InitData reads both records once. For each mode it derives a kill/death ratio and an escape
 * percentage, writes all six labels, and wires the close button to BaseWin.Close. The labels are
 * not refreshed after Start.
 */
using UnityEngine;

public class DataWindowInfo : BaseWin
{

    public UILabel KillTotalLbl;

    public UILabel RatioLbl;

    public UILabel FightTimesLbl;

    public UILabel WinTimesLbl;

    public UILabel HeadShotTimesLbl;

    public UILabel EscapeTimesLbl;


    public UILabel KillTotalLbl_PVE;

    public UILabel RatioLbl_PVE;

    public UILabel FightTimesLbl_PVE;

    public UILabel WinTimesLbl_PVE;

    public UILabel HeadShotTimesLbl_PVE;

    public UILabel EscapeTimesLbl_PVE;

    /// <summary>
    /// Holds a reference to the live dictionary, not a snapshot. It is only read inside InitData,
    /// so later changes to it do not reach the labels.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, PlayerGameInfo> infos;

    private BasePlayerInfo _player;

    public GameObject CloseBtn;

    void Start()
    {
        infos = GameProData.Inst().player.me.MyGameInfo;
        m_selfTransform = transform;
        InitData();
    }

    void InitData()
    {
        
        // Throws KeyNotFoundException if MyGameInfo has no PVP entry. The same applies to the
        // Guide entry further down.
        int killNum = infos[(int)GameMode.PVP].KillTimes;
        int dieNum = infos[(int)GameMode.PVP].DieTimes;
        // Kills divided by deaths, rounded to two places. For example, 7 kills and 3 deaths give
        // 2.33. With zero deaths the ratio shows 0 instead of dividing by zero.
        double killRadio = 0;
        if (dieNum != 0)
            killRadio = System.Math.Round((double)killNum / dieNum,2);
        else
            killRadio = 0f;

        int totalTimes = infos[(int)GameMode.PVP].TotalTimes;
        int winTimes = infos[(int)GameMode.PVP].WinTimes;
        int headShotNum = infos[(int)GameMode.PVP].HeadShotTimes;
        // The escape count is taken as a fraction of total battles and rounded to two places, then
        // multiplied by 100 for the label. For example, 1 escape in 4 battles gives 0.25, shown as
        // "25%". With zero battles it shows "0%".
        double quickRate = 0;
        if (infos[(int)GameMode.PVP].TotalTimes != 0)
            quickRate = System.Math.Round((double)infos[(int)GameMode.PVP].EscapeTimes / infos[(int)GameMode.PVP].TotalTimes, 2);
        else
            quickRate = 0f;

        
        UIEventListener.Get(CloseBtn).onClick = CloseBtnClick;

        KillTotalLbl.text = killNum.ToString();
        RatioLbl.text = killRadio.ToString();
        FightTimesLbl.text = totalTimes.ToString();
        WinTimesLbl.text = winTimes.ToString();
        HeadShotTimesLbl.text = headShotNum.ToString();
        EscapeTimesLbl.text = (quickRate * 100).ToString() + "%";




        // Reuses the same locals for the Guide mode record, which feeds the _PVE labels.
        killNum = infos[(int)GameMode.Guide].KillTimes;
        dieNum = infos[(int)GameMode.Guide].DieTimes;
        killRadio = 0;
        if (dieNum != 0)
            killRadio = System.Math.Round((double)killNum / dieNum, 2);
        else
            killRadio = 0f;

        totalTimes = infos[(int)GameMode.Guide].TotalTimes;
        winTimes = infos[(int)GameMode.Guide].WinTimes;
        headShotNum = infos[(int)GameMode.Guide].HeadShotTimes;
        quickRate = 0;
        if (infos[(int)GameMode.Guide].TotalTimes != 0)
            quickRate = System.Math.Round((double)infos[(int)GameMode.Guide].EscapeTimes / infos[(int)GameMode.Guide].TotalTimes, 2);
        else
            quickRate = 0f;

        KillTotalLbl_PVE.text = killNum.ToString();
        RatioLbl_PVE.text = killRadio.ToString();
        FightTimesLbl_PVE.text = totalTimes.ToString();
        WinTimesLbl_PVE.text = winTimes.ToString();
        HeadShotTimesLbl_PVE.text = headShotNum.ToString();
        EscapeTimesLbl_PVE.text = (quickRate * 100).ToString() + "%";
    }

    private void CloseBtnClick(GameObject go)
    {
        Close();
    } 
}
