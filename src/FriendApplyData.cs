/// <summary>
/// One friend request: who asked, and whether this client already sent its answer.
/// </summary>
public class FriendApplyData
{
    public int friendId;
    public string name = string.Empty;
    public int level;
    public int vipLevel;
    public int icon;
    public int countryId;
    public int isOnline = 1;
    public bool isSendAgreeApp;
}
