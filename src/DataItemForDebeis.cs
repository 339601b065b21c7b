/// <summary>
/// Adds count, parts, fragment, product and weapon ids to the base item.
/// </summary>
public class DataItemForDebeis : DataEquipBaseItem
{
    public int num;
    public int partsId;
    public int itemNum;
    public int fragmentType;
    public int productType;
    public int weaponId;
}
