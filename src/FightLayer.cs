/// <summary>
/// Holds model name prefixes, object tags and Unity layer numbers, plus helpers that turn layers
/// into bit masks of the form 1 &lt;&lt; layer. GetAtkLayer picks what a team's attacks may hit:
/// buildings (layer 8) plus the opposing team's layer, or, in modes whose name contains "Person" or
/// "Path", buildings plus the no-team layer 19. GetTeamTag applies the same mode test and collapses
/// every team to the no-team tag in those modes.
/// </summary>
public class FightLayer
{
    //---------- 布尔模型前缀
    public const string MODEL_PREFIX_INF = "bio";
    public const string MODEL_PREFIX_EXPLOSIVES = "explosives";

    //--- 人物UI隐藏坐标
    public const int UI_HIDEPOS = 10000;

    //--- 远程数据构建ID语句分隔符，通过分隔符确定ID的发送者。防止ID重复，串改
    public const int ID_LANGTH = 1000000;

    //---------- 特殊对象的TAG定义
    public const string TAG_NETWORK = "Network";
    public const string TAG_WATCH = "Watch";
    public const string TAG_AUDIOLISTENER = "AudioListener";

    //---------- 对象所在层级
    public const int LAYER_NGUI = 5;
    public const int LAYER_BUILDINGS = 8;
    public const int LAYER_WPON_FOR_PICK = 9;
    public const int LAYER_PLAYER = 10;
    public const int LAYER_UAV = 16;
    public const int LAYER_TEAM_A = 17;
    public const int LAYER_TEAM_B = 18;
    public const int LAYER_TEAM_NONE = 19;
    public const int LAYER_SUPPLY = 15;
    public const int LAYER_BOT = 22;
    public const int LAYER_MODEL = 23;
    public const int LAYER_DEAD = 24;
    public const int LAYER_SMOKE = 27;

    //---------- 对象所在TAG 【不要直接使用这个数据  ，请用   tag 】
    //修改原因   <从Custom Settings Internal 中访问TAG的时候 Disk IO瞬时卡顿  >

    public const string TAG_TEAM_NONE = "TeamNone";
    public const string TAG_TEAMA = "TeamA";
    public const string TAG_TEAMB = "TeamB";
    public const string TAG_UAV = "Uav";

    //---------- 故障模式下的显示层
    public static int LAYER_WATCHVIEW_PLAYER
    {
        get { return (1 << LAYER_PLAYER); }
    }

    public static int LAYER_WATCHVIEW_NOR
    {
        // Shift binds tighter than OR, so this is (1 << 8) | 1 = 257: buildings plus layer 0.
        get { return 1 << LAYER_BUILDINGS | 1; }
    }

    public static int LAYER_FULL_ATTACK
    {
        // Buildings plus both team layers: 256 + 131072 + 262144 = 393472.
        get { return (1 << 8) | (1 << 17) | (1 << 18); }
    }

    public static int GetAtkLayer(FightTeam team)
    {
        if (PhotonTool.lastRoomData.gameMode.Contains("Person")||PhotonTool.lastRoomData.gameMode.Contains("Path"))
        {
            if (team == FightTeam.None)
            {
                // In these modes only a None team gets layer 19; TeamA and TeamB fall through to
                // the buildings-only mask.
                return (1 << 8) | (1 << 19);
            }
            return (1 << 8);
        }
        if (team == FightTeam.TeamB)
        {
            // TeamB hits TeamA's layer 17: 256 | 131072 = 131328; TeamA mirrors this with layer
            // 18.
            return (1 << 8) | (1 << 17);
        }
        if (team == FightTeam.TeamA)
        {
            return (1 << 8) | (1 << 18);
        }
        else
        {
            return (1 << 8);
        }
    }

    public static int GetAtkLayer(string tag)
    {
        if (PhotonTool.lastRoomData.gameMode.Contains("Person")||PhotonTool.lastRoomData.gameMode.Contains("Path"))
        {
            return (1 << 8) | (1 << 19);
        }
        // Any tag other than TAG_TEAMA, TeamNone included, targets layer 17 as if it were TeamB.
        return (1 << 8) | (tag == TAG_TEAMA ? (1 << 18) : (1 << 17));
    }

    public static string GetTeamTag(FightTeam team)
    {
        if (PhotonTool.lastRoomData.gameMode.Contains("Person") || PhotonTool.lastRoomData.gameMode.Contains("Path"))
        {
            return TAG_TEAM_NONE;
        }
        return team == FightTeam.TeamA ? TAG_TEAMA : TAG_TEAMB;
    }

    public static int GetTeamType(FightTeam team)
    {
        // TeamA maps to 1, TeamB to 2, and anything else to 0.
        return team == FightTeam.TeamA ? 1 : team == FightTeam.TeamB ? 2 : 0;
    }
}
