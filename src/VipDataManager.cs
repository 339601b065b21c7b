/*
 * Tracks the player's VIP experience together with the current and next Vip rows from the vip
 * table. Separately, it tracks a browsed level for the VIP window that steps by ±1 and is clamped
 * to 0..maxVipLevel. maxVipLevel is loaded from the table the first time it is needed.
 */
using UnityEngine;

public class VipDataManager
{
    public int curVipLevel
    {
        get
        {
            return _curVipData.level;
        }
    }

    private int _curVipExp;
    public int curVipExp
    {
        get
        {
            return _curVipExp;
        }
    }

    private Vip _curVipData;
    public Vip curVipData
    {
        get
        {
            return _curVipData;
        }
    }

    private Vip _nextVipData;
    public Vip nextVipData
    {
        get
        {
            return _nextVipData;
        }
    }

    private int maxVipLevel = -1;

    /// <summary>
    /// Must run before curVipLevel, curVipData or GetCurVipExp are used, since they read the rows
    /// set here. The next level is clamped, so at the top level nextVipData is the current row;
    /// with a maximum of 15, level 15 gives next row 15.
    /// </summary>
    public void UpdateVipExp(int exp)
    {
        _curVipExp = exp;
        _curVipData = XmlsManager.Inst.vip.getDataByExp(exp);
        _nextVipData = XmlsManager.Inst.vip.getDataByLevel(CheckMaxLevel(_curVipData.level + 1));
    }

    public string GetCurVipExp()
    {
        // For example, an experience of 350 and a next-row exp of 500 give "350/500".
        return _curVipExp + "/" + _nextVipData.exp;
    }

    #region 显示VIP界面
    private int _curShowVipLevel;
    public int curShowVipLevel
    {
        get
        {
            return _curShowVipLevel;
        }
    }
    private Vip _curShowVipData;
    /// <summary>
    /// The browsed level starts at 0 and moves by addOrReduce, clamped. For example, stepping -1
    /// from 0 stays at 0. If the table has no row, the method returns null and keeps the clamped
    /// level.
    /// </summary>
    public Vip ShowLevelData(int addOrReduce)
    {
        if (maxVipLevel == -1)
        {
            maxVipLevel = XmlsManager.Inst.vip.maxVipLevel;
        }
        _curShowVipLevel = CheckMaxLevel(_curShowVipLevel + addOrReduce);
        _curShowVipData = XmlsManager.Inst.vip.getDataByLevel(_curShowVipLevel);
        if (_curShowVipData == null)
        {
            return null;
        }
        // Takes the level from the returned row.
        _curShowVipLevel = _curShowVipData.level;
        return _curShowVipData;
    }

    public string GetNextLeftPic()
    {
        // Uses the current browsed level without changing it.
        int useLevel = CheckMaxLevel(_curShowVipLevel);
        return XmlsManager.Inst.vip.GetLeftPic(useLevel);
    }

    public string GetNextRightPic()
    {
        int useLevel = CheckMaxLevel(_curShowVipLevel);
        return XmlsManager.Inst.vip.GetRightPic(useLevel);
    }

    #endregion

    #region 工具
    /// <summary>
    /// Clamps to the range 0..maxVipLevel. With a maximum of 12, -1 gives 0, 5 gives 5 and 13 gives
    /// 12.
    /// </summary>
    private int CheckMaxLevel(int useLevel)
    {
        if (maxVipLevel == -1)
        {
            maxVipLevel = XmlsManager.Inst.vip.maxVipLevel;
        }
        if (useLevel < 0)
        {
            return 0;
        }
        else if (useLevel < maxVipLevel)
        {
            return useLevel;
        }
        else
        {
            return maxVipLevel;
        }
    }
    #endregion
}
