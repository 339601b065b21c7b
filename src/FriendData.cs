/// <summary>
/// Friend record built on DataBase. Its overrides use friendId as the id and take the shown state
/// from isOnline. A new instance starts online (isOnline = 1) and with a fixed default uavid.
/// </summary>
public class FriendData: DataBase
{
    public int isOnline = 1;
    public int friendId;
    public string name;
    public int fightTeamId;
    public int unionId;
    public int level;
    public int vipLevel;
    public int icon;
    public int lastLogin;
    public string teamName = string.Empty;
    public int state;
    public int winCount;
    public int danGrading;
    public int star;
    public int maxScore;
    public int isfollow;
    public int addtime;
    public int uavid = 7010101;
    public bool isread;
    public int uavLv;
    public int countryId;

    public override bool ShowState()
    {
        // Only the exact value 1 counts as online; 0, 2 or any other value makes ShowState return
        // false.
        if (isOnline == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public override int GetId()
    {
        return friendId;
    }
}
