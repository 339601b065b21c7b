
/// <summary>
/// Plain record of one player in a room, read by the room and match views. copy transfers only id,
/// name, postion, lv, vipLv, isHomeowners, teamId, state, troops, icon, CountryId and IsGM; every
/// other field keeps its current value.
/// </summary>
public class PlayerData
{
    public int id;
    public string name;
    public byte postion;
    public byte lv;
    public byte vipLv;
    public byte isHomeowners;
    public int teamId;
    public byte state;
    public byte IsJudge;
    public byte troops;
    public int roomPos;
    public int icon;
    public int troopsTemp;
    public int CountryId;
    public int GuildIconId;
    public int uavfight;
    public int islock;
    public int skinid;
    public int uavid = 7010101;
    public int serverPhotonId;
    public int uavLv;
    public int ready;

    public byte IsGM; //是否是GM

    public void copy(PlayerData data)
    {
        id = data.id;
        name = data.name;
        postion = data.postion;
        lv = data.lv;
        vipLv = data.vipLv;
        isHomeowners = data.isHomeowners;
        teamId = data.teamId;
        state = data.state;
        troops = data.troops;
        icon = data.icon;
        CountryId = data.CountryId;
        IsGM = data.IsGM;
    }
}
