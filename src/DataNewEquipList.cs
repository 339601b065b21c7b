/*
 * DataDebrisList variant that sets maxSaveCount to 50 and remembers a clicked display type, which
 * is -1 until set.
 */
using UnityEngine;
public class DataNewEquipList : DataDebrisList
{
    protected int clickEquipType = -1;
    public DataNewEquipList()
    {
        maxSaveCount = 50;
    }

    public void SetClickEquipType(int showType)
    {
        clickEquipType = showType;
    }

    public int GetClickEquipType
    {
        get{
            return clickEquipType;
        }
    }
}
