/// <summary>
/// Plain holder for one friend-add entry's fields, with no behaviour.
/// </summary>
public class FriendAddData
{
    public int friendId;
    public int icon;
    public int level;
    public int viplevel;
    public string name;
    public int countryId;
}
