/// <summary>
/// Holds string keys for per-player values such as kills, deaths, health and team. The fields are
/// static but neither readonly nor const, so any code can reassign a key at runtime. Several keys
/// differ from their field names, so values must be read and written through the field, not by
/// retyping its name.
/// </summary>
public class NormalConstCustom
{
    public static string WeaponQuality = "WeaponQuality"; //携带武器的品质

    public static string HurmSkin      = "HurmSkin";      //是否使用伤害皮肤

    public static string Kills  = "Kills";                         //杀敌数

    public static string SeriesKills = "SeriesKills";              //连杀数

    public static string HightKills = "HightKills";                //最高杀敌数

    public static string Deaths = "Deaths";                        //死亡数

    public static string TeamName = "TeamName";                    //玩家战队名

    public static string icon = "icon";                            //默认头像或者是主席徽章

    public static string Team = "Team";                            //玩家队伍

    /// <summary>
    /// The stored key starts lowercase, "weaponId", unlike the field name.
    /// </summary>
    public static string WeaponId = "weaponId";                    //枪械

    public static string HeadShot = "headshot";                    //爆头数

    public static string CountryFlagId = "CountryFlagId";

    public static string UavId = "uavId";

    public static string DmgInRaid = "DmgInRaid";

    /// <summary>
    /// The stored key is "SA", not the field name; likewise UserName maps to "uName" and AddScore
    /// to "addPoint".
    /// </summary>
    public static string Assists = "SA";                           //助攻数

    public static string DoubleKill = "CK";                        //双倍击杀

    public static string RBN = "RBN";

    public static string IBN = "IBN";

    public static string harm = "harm";                            //玩家对目标的伤害力

    public static string Money = "Money";                          //玩家金币

    public static string Score = "Score";                          //玩家 分数

    public static string AddScore = "addPoint";                    //话费的分数

    public static string Armor = "Armor";                          //玩家盔甲

    public static string IsDead = "IsDead";                        //是否死亡

    public static string InitHp = "InitHp";                        //初始血量上限

    public static string curHp = "curHp";                          //玩家当前血量


    public static string UserName = "uName";                       //用户名

    public static string rank = "rank";                            //玩家军衔

    public static string fightTeamName = "fightTeamName";          //玩家所属战队名

    public static string userTitle = "userTitle";                  //玩家所属战队职位

    public static string userState = "userState";                   //玩家状态

    public static string playerID = "playerID";     //玩家ID

    public static string Achieve = "Achieve";                       //玩家成就

    public static string Properties = "Properties";               //玩家道具

    public static string IsSpawnedLocking = "IsSpawnedLocking";    //是否正在重生

    /// <summary>
    /// The key "InfMonsterType" is longer than the field name, so a lookup by "InfType" finds
    /// nothing.
    /// </summary>
    public static string InfType = "InfMonsterType";

    public static string IsRoomMaster = "IsRoomMaster";  //是否是房主


}
