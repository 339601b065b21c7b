/// <summary>
/// Prop item data with a trigger id, trigger parameter and cooldown.
/// </summary>
public class DataItemForProp : DataEquipBaseItem
{
    public int triggerid;
    public int triggerParam;
    public int cd;

    // A prop of the item table, as the bag holds it: its table data and count.
    public static DataItemForProp FromItem(Item item, int number)
    {
        DataItemForProp prop = new DataItemForProp();
        prop.id = item.id;
        prop.SetBaseItemData(new DataItemBase { baseID = item.id, name = item.name, imageURL = item.picid, description = item.description, classType = item.classType,
            subclass = item.subclass, buytype = item.buytype, buyprice = item.buyprice, triggerid = item.triggerid, triggerParam = item.triggerParam != null && item.triggerParam.Length > 0 ? item.triggerParam[0] : 0, cdTime = item.cdTime }, number);
        return prop;
    }
}
