/// <summary>
/// Plain holder for one FriendBlackData entry; its online state and last login are stored as ints.
/// </summary>
public class FriendBlackData
{
    public int friendId;
    public int icon;
    public int level;
    public int vipLevel;
    public string name;
    public int fightTeamId;
    public int unionId;
    public int isOnline;
    public int lastLogin;
    public int countryId;
}
