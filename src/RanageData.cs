/*
 * Holds one card reward entry: the caller sets id and num, then InitData looks up its name,
 * sprite, quality and type through EquipTool and marks weapon IDs by their leading digit.
 */
using UnityEngine;
using CSUI.Core;

/// <summary>
/// 卡牌奖励数据结构
/// </summary>
public class RanageData
{
    public int id;
    public int num = 0;
    public int pos;
    public int _quality;
    public CUSTOMTYPE type = CUSTOMTYPE.NONE;
    public int readyhave = 0;
    public bool isWeapons=false;
    public bool isBigRanage = false;
    public bool isShowSurplus = false;   //扭蛋机中使用的变量  表明物品的剩余

    private string _name = string.Empty;  
    private string _spriteName = string.Empty;  
   
    public RanageData()
    {
       
    }

    public void ToString(int index)
    {
        
    }

    /// <summary>
    /// Call this after id is set; it logs an error when the lookup returns an empty name.
    /// </summary>
    public void InitData()
    {
        GetInfoById(id);
        if (_name == string.Empty)
        {
            Debug.LogError("RanageData name is error by sid ---"+ id);
        }

    }

    public string GetName()
    {
        return _name;

    }

    public string GetSpriteName()
    {
        return _spriteName;
    }

    public int GetQuality()
    {
        return _quality;
    }
     



    /// <summary>
    ///通过ID 获取无素名称等数据
    /// </summary>
    /// <param name="sId"></param>
    private void GetInfoById(int sId)
    {
      // Example: 30512 starts with "3" and is above 6, so isWeapons becomes true; 4 and 60001 stay
      // false. This method never sets the flag back to false.
      string  typestr = sId.ToString().Substring(0, 1);
        if (sId > 6)///暂定前6个是物理伤害测试的id，超过6才去弄武器类别
        {
            if (typestr == "1" || typestr == "2" || typestr == "3" || typestr == "4" || typestr == "5")
            {
                isWeapons = true;
            }
        }
        Uibase uibase = new Uibase();
        // These fields are overwritten from this lookup on every call, including the public
        // _quality.
        EquipTool.GetUIBaseByID(sId, ref uibase);
       SetData(uibase.name, uibase.spriteid, uibase.quality,uibase.type);
    }

    ///<summary>
    /// 赋值
    ///</summary>
    private void SetData(string itemName, string spriteName, int quality = 0, CUSTOMTYPE vType= CUSTOMTYPE.NONE)
    {
        _name = itemName;
        _spriteName = spriteName;
        _quality = quality;
        this.type = vType;
    }
   

}
