/// <summary>
/// Prop item data with a trigger id, trigger parameter and cooldown.
/// </summary>
public class DataItemForProp : DataEquipBaseItem
{
    public int triggerid;
    public int triggerParam;
    public int cd;

}
