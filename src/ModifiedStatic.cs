using System.Collections.Generic;
using UnityEngine;

#region 武器选择的一些静态值
//存储武器选择面板的静态变量 。时间 2015· 05· 26
public class ModifiedStatic
{
    //--subwindow type use---
    public const int SubWinType_Strengthening = 1;//打开强化界面
    public const int SubWinType_Synthetic = 2;//打开 和成界面
    public const int SubWinType_Accessories = 3;//打开 配件界面
    //--------------------
    public static DataItemForEquip CurSecletedData; //强化
    public static int ChooseEquipClassType = 9;
    /// <summary>
    /// Values of ChooseEquipClassType: 1 the weapon to strengthen, 8 the props used as material, 9 the accessories.
    /// </summary>
    public static class ChooseEquipType
    {
        public const int CET_Weapon = 1;
        public const int CET_Armor = 2;
        public const int CET_UAV = 3;
        public const int CET_Avatar = 4;
        public const int CET_gem = 5;
        public const int CET_BattleSlot = 6;
        public const int CET_SuitList = 7;
        public const int CET_Medicine = 8;
        public const int CET_Suit = 9;
    }
    public static List<DataEquipBaseItem> CurSecletedDataList = new List<DataEquipBaseItem>();//当前选中的武器列表
    /// <summary>
    /// Upper bound on entries in CurSecletedDataList.
    /// </summary>
    public static int ListMaxCount = 3;//升级列表的数量上限
    public static ChooseEquipFilter chooseEquipFilter = new ChooseEquipFilter();
    public static List<int> ChooseEquipMainTogglesList = new List<int>() { };//武器主类型列表
    public static bool isMultyType = true;
    public static int isRefreshWashPracticeId = 0;//是否进行刷新洗练界面
    public static int isRefreshSyntheticId = 0;//是否进行刷新合成界面
    /// <summary>
    /// The strengthening subwindow is the default until another type is set.
    /// </summary>
    public static int CurSubWinType = SubWinType_Strengthening;

    /// <summary>
    /// 检查属性极限是不是满了
    /// </summary>
    /// <param name="vId"></param>
    /// <param name="vStep"></param>
    /// <param name="vAttribute"></param>
    /// <returns></returns>
    public static bool CheckAttributeIsFull(string vId,string vStep,int vAttribute)
    {
        // maxValue is parsed on every call; a non-numeric table value makes int.Parse throw
        // FormatException.
        SuccinctData vData = XmlsManager.Inst._succinctXToData.getDataById(vId, vStep);
        // True only when the attribute exactly equals the table maximum; a missing table row gives
        // false.
        if (vData != null && vAttribute == int.Parse(vData.maxValue))
        {
            return true;
        }
        return false;
    }
}
#endregion
