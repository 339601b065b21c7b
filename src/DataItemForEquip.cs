/// <summary>
/// Adds an equipment's level, experience, durability, timing, three special attribute id/value
/// pairs and a fitting id; ToString prints only the type name, not field values.
/// </summary>
public class DataItemForEquip : DataEquipBaseItem
{
    public int gunLevel;
    public int gunExp;
    public int durable;
    public int finishTime;
    public int surplusTime;
    public int specialAttributeId0;
    public int specialAttribute0;
    public int specialAttributeId1;
    public int specialAttribute1;
    public int specialAttributeId2;
    public int specialAttribute2;
    public int FittingID;
    public bool isNew;

    public override string ToString()
    {
        return string.Format("[DataItemForEquip]");
    }
}
