/*
 * Holds one equipment record with two three-slot arrays of item and skill values. Clone returns a
 * separate copy whose slot arrays can change on their own, and ToString formats most fields into
 * one bracketed string.
 */
using UnityEngine;

public class CSEquipData : CSDataBase
{
    public int playerId;
    public int vXmlId;
    public int vCurDurable;
    public int gunLevel;
    public int gunExp;
    public int finishTime;
    public int surplusTime;
    public int vType;
    /// <summary>
    /// Both slot arrays start with three zero entries; ToString reads EQUNUMITEM at 0 to 2 and
    /// EQUNUMSKILL at 0 to 1, so a shorter array assigned here would throw there.
    /// </summary>
    public int[] EQUNUMITEM = new int[3];
    public int[] EQUNUMSKILL = new int[3];
    public int ServerId;
    public int SkillOpenCount;
    public int weaponsPos;
    /// <summary>
    /// Starts at -1 rather than 0, and Clone carries the value over.
    /// </summary>
    public int ShopID = -1;
    public int weaponsoft;
    public int quality;
    public int weaponType;
    public bool isNew;
    public int sortValue;

    /// <summary>
    /// Declared again here, so code typed as CSEquipData reads and writes this field, not
    /// CSDataBase.type; Clone copies only this one.
    /// </summary>
    public CUSTOMTYPE type;
    public bool refresh;
    public CSEquipData()
    {
    }
    public override string ToString()
    {
        return string.Format("[CSEquipData vXmlId={0} , ServerId={1} , " +
"vType={2}, type={3}, refresh={4}, ShopID={5}, " +
"finishTime={6}, surplusTime={7}, weaponsoft={8}, " +
"weaponType={9}, quality={10},EQUNUMITEM1 = {11}," +
"EQUNUMITEM2 = {12},EQUNUMITEM3 = {13},EQUNUMSKILL1= {14}," +
"EQUNUMSKILL2 = {15}]", vXmlId, ServerId, vType, type, refresh, ShopID, finishTime, surplusTime, weaponsoft, weaponType, quality,EQUNUMITEM[0],EQUNUMITEM[1],EQUNUMITEM[2],EQUNUMSKILL[0],EQUNUMSKILL[1]);
    }
    /// <summary>
    /// The slot arrays are copied, so changing a slot in the copy leaves the original;
    /// SkillOpenCount, weaponsPos and BaseId are not copied.
    /// </summary>
    public virtual CSEquipData Clone()
    {
        // The base sortTime is also left at 0 on the copy.
        CSEquipData eq = new CSEquipData();
        eq.playerId = this.playerId;
        eq.vXmlId = this.vXmlId;
        eq.vCurDurable = this.vCurDurable;
        eq.gunLevel = this.gunLevel;
        eq.gunExp = this.gunExp;
        eq.finishTime = this.finishTime;
        eq.surplusTime = this.surplusTime;
        eq.vType = this.vType;
        eq.ServerId = this.ServerId;
        eq.EQUNUMITEM = (int[])this.EQUNUMITEM.Clone();
        eq.EQUNUMSKILL = (int[])this.EQUNUMSKILL.Clone();
        eq.type = this.type;
        eq.refresh = this.refresh;
        eq.ShopID = this.ShopID;
        eq.weaponsoft = this.weaponsoft;
        eq.quality = this.quality;
        eq.weaponType = this.weaponType;
        eq.isNew = this.isNew;
        eq.sortValue = sortValue;
        return eq;
    }
}
