/*
 * Shows an equipment's stats in a window as ten progress bars with value labels, found under
 * PropertyA when the object awakes. changeItemShow records a bar value per index in barValueList
 * and pushes it to that bar's ProgressBarManager and label. SetBarInfo fills all ten rows from a
 * DataItemForEquip, including the biochemical damage, level and experience rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EquipAttribute : BaseWin
{
    private GameObject _BarHurt;
    private GameObject _BarStabilize;
    private GameObject _BarAccurate;
    private GameObject _BarRange;
    private GameObject _BarWeight;
    private GameObject _Cartrige;
    private GameObject _Durability;

    /// <summary>生化损坏属性 </summary>
    private GameObject _BiochemicalDamage;
    /// <summary>生化Lv </summary>
    private GameObject _BiochemicaLevel;
    /// <summary>生化经验条</summary>
    private GameObject _BarBiochemicalExp;


    public string		 		itemSprite;                    //背景图片
	public string				itemName;					//标题
	public string				itemLab;					//副标题
	public int			 		barValue;					//BAR当前百分比
	public string				labelValue;					//BAR后面的INFO
	public List<GameObject> 	objList;					//显示进度条的List
    public  Dictionary<int, BarClass> barValueList;					//当前BAR的值的K-v
	public GameObject[]  		vList;						//名字	

    private string _colorLabel = string.Empty;

    void Awake()
    {
        m_selfTransform = transform;
        getItemList();
    }

	/// <summary>
	/// Returns early if objList already has entries; otherwise the order of the Add calls fixes the
	/// indices used by changeItemShow and SetBarInfo, from 0 for the damage bar to 9 for the
	/// biochemical experience bar.
	/// </summary>
	private void getItemList()
	{
		if (objList != null && objList.Count > 0)
		{
			return;
		}
		objList = new List<GameObject>();

        _BarHurt = this.getGameObjForEvent(m_selfTransform, "PropertyA/barHurt");
        _BarStabilize = this.getGameObjForEvent(m_selfTransform, "PropertyA/barStabilize");
        _BarAccurate = this.getGameObjForEvent(m_selfTransform, "PropertyA/barAccurate");
        _BarRange = this.getGameObjForEvent(m_selfTransform, "PropertyA/barRange");
        _BarWeight = this.getGameObjForEvent(m_selfTransform, "PropertyA/barWeight");
        _Cartrige = this.getGameObjForEvent(m_selfTransform, "PropertyA/barCartridge");
        _Durability = this.getGameObjForEvent(m_selfTransform, "PropertyA/barDurability");
        _BiochemicalDamage = this.getGameObjForEvent(m_selfTransform, "PropertyA/biochemicalDamage");
        _BiochemicaLevel = this.getGameObjForEvent(m_selfTransform, "PropertyA/biochemicaLevel");
        _BarBiochemicalExp = this.getGameObjForEvent(m_selfTransform, "PropertyA/barBiochemicalExp");

        objList.Add(_BarHurt);
        objList.Add(_BarStabilize);
        objList.Add(_BarAccurate);
        objList.Add(_BarRange);
        objList.Add(_BarWeight);
        objList.Add(_Cartrige);
        objList.Add(_Durability);
        objList.Add(_BiochemicalDamage);
        objList.Add(_BiochemicaLevel);
        objList.Add(_BarBiochemicalExp);

	}									

	/// <summary>
	/// A barValue of -1 stores nothing, so the label then shows whatever was stored earlier for
	/// vIndex, and the lookup throws if nothing was; otherwise the new value and label replace the
	/// old ones.
	/// </summary>
	public void changeItemShow(int vIndex, int barValue = -1, string labelValue = "")
	{
        BarClass barClass = new BarClass();
        barClass.barValue = barValue;
        barClass.labelValue = labelValue;

		if (barValue != -1)
		{
			if (barValueList == null)
			{
                barValueList = new Dictionary<int, BarClass>();
			}
			if (barValueList.ContainsKey(vIndex))
			{
                barValueList[vIndex] = barClass;
			}
			else
			{
                barValueList.Add(vIndex, barClass);
			}
		}

		if (objList == null || objList.Count <= 0)
		{
			return;
		}
        ProgressBarManager pm = objList[vIndex].transform.GetComponent<ProgressBarManager>();
		// Count is compared with vIndex rather than checking the key, so with indices 0 to 4
		// stored, vIndex 3 passes and vIndex 5 does not.
		if (pm != null && barValueList != null && barValueList.Count > vIndex)
		{
			pm.curProgress = barValueList[vIndex].barValue;
		}
		if (barValueList == null)
		{
			return;
		}

		this.updateLabelShow(objList[vIndex].transform, "LabelValue", barValueList[vIndex].labelValue);
	}


    //生化武器相关
    public void SetBarInfo(DataItemForEquip vData)
    {
        if (vData == null )
        {
            return;
        }

        // Table row for the base id, read here only for bioAttack.
        weaponsdata vItemData = XmlsManager.Inst._weaponsData.getDataById(vData.baseItemData.baseID);

        // Bar 0 takes its length from hurt but its text from damage.
        this.changeItemShow(0, vData.curItemData.hurt, vData.curItemData.damage.ToString());            //伤害
        this.changeItemShow(1, vData.curItemData.stabilize, vData.curItemData.stabilize.ToString());           //散度
        this.changeItemShow(2, vData.curItemData.accurate, vData.curItemData.accurate.ToString());            //精度
        this.changeItemShow(3, vData.curItemData.range, vData.curItemData.range.ToString());              //射程
        this.changeItemShow(4, vData.curItemData.weight, vData.curItemData.weight.ToString());             //重量

        // Example: sclipbnum 30 and maxclipnum 4 give the label 30/120; bars 5 to 8 get 0 and show
        // only their text.
        this.changeItemShow(5, 0, vData.curItemData.sclipbnum + "/" + vData.curItemData.sclipbnum * vData.curItemData.maxclipnum);   //弹夹
        this.changeItemShow(6, 0, vData.curItemData.curDurability + "/100");                               //耐久

        // Level times the table's bioAttack, e.g. level 3 with bioAttack 10 gives 30.
        int BiochemicalDamage = vData.gunLevel * vItemData.bioAttack; //生化损害


        this.changeItemShow(7, 0, BiochemicalDamage + "");           //生化损坏
        this.changeItemShow(8, 0, vData.gunLevel.ToString());      //生化等级    


        BiolevelData tmpGunLevelData = XmlsManager.Inst._biolevelXToData.GetBiolevelDataByLevel(vData.gunLevel);
        // ProgressValue is set to the exp the current level needs before changeItemShow assigns
        // gunExp as curProgress; a level missing from the table leaves tmpGunLevelData null and
        // throws on the next line.
        ProgressBarManager pm = _BarBiochemicalExp.GetComponent<ProgressBarManager>();
        pm.ProgressValue = tmpGunLevelData.exp;
        this.changeItemShow(9, vData.gunExp, vData.gunExp + "/" + tmpGunLevelData.exp);

    }

   

    /// <summary>
    /// 添加生化武器增加        生化伤害暂时不计算
    /// </summary>
    public void SetAddBioInfo(int addBioExp)
    {
    }

}

/// <summary>
/// Bar value and label text stored per index by changeItemShow.
/// </summary>
public class BarClass
{
    public int barValue;
    public string labelValue = string.Empty;
}
