/*
 * Describes a raid monster as a bot fight player. It fills the inherited ID, HP and team, and
 * takes its name from the raid monster table entry for typeId when one exists.
 */
using Fighting;


public class RaidMonData : FightPlayerData
{
    public int typeId;//猎杀怪物类型ID

    public RaidMonData(int iD, int typeId, int curHp, int maxHp, FightTeam team)
    {
        this.ownerID = iD;
        this.typeId = typeId;
        this.curHp = curHp;
        this.maxHp = maxHp;
        this.team = team;
        IsBot = true;
        this.mIsRaidMon = true;
        Raidmonster mon = GetBaseData();
        if (mon != null)
        {
            playerName = mon.name;
        }
    }

    public Raidmonster GetBaseData()
    {
        return XmlsManager.Inst.raidmonster.GetDataById(typeId);
    }

    public ERaidMonGrade GetGrade()
    {
        return (ERaidMonGrade)GetBaseData().type;
    }
}
