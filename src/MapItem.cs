/// <summary>
/// An item placed on a single mission map, with its row of the pvemap table.
/// </summary>
public class MapItem : MapItemBase
{
    public Pvemap GetData()
    {
        return _mapItem;
    }
}
