/*
 * Defines the shared numbering for character animation states and the data objects that carry
 * those states. The numbering covers stance, walk, weapon, direction and extra upper-body actions,
 * each given both as enums and as matching int constants. It also holds fixed animation state
 * names and weapon suffix strings. AnimatorData carries the state as plain ints, while
 * AnimatorDataThird carries it as enums together with a position, rotation and look target. The
 * constants repeat the enum numbers, so code that works with ints and code that works with enums
 * agree: for example, Jump is 3 in both.
 */
using UnityEngine;

public class AnimationType
{
    #region enum
    /// <summary>
    /// Stance values; the constants StandType_Stand and StandType_Crouch below repeat 0 and 1.
    /// </summary>
    public enum StandTypeEnum : int
    {
        StandType_Stand = 0,// 站立
        StandType_Crouch = 1,// 下蹲
    }

    /// <summary>
    /// Values 2, 5 and 6 are skipped here; they appear as AddiTionalAnimationEnum Fire, Hit and
    /// ReLoad and as the WalkType_Fire, WalkType_Hit and WalkType_ReLoad constants, so casting 2 to
    /// this enum gives an unnamed value.
    /// </summary>
    public enum WalkTypeEnum : int
    {
        WalkType_Idle = 0,// 相对站立
        WalkType_Walk = 1,// 走路 
        //2 开枪
        WalkType_Jump = 3,// 跳跃
        WalkType_Die = 4,//死亡
        //5受伤
        //6换弹
    }

    /// <summary>
    /// Slot categories run 0 to 5, empty is 10, and the per-gun values start at 11; the constant
    /// block below has further values (14, 21 to 24, 101) with no member here.
    /// </summary>
    public enum WeaponsTypeEnum : int
    {
        WeaponsType_Main = 0,// 主武器
        WeaponsType_Pistol = 1,// 手枪
        WeaponsType_Dagger = 2,// 刀
        WeaponsType_Explosives = 3,// 手雷
        WeaponsType_C4 = 4,// c4
        WeaponsType_Gatling = 5,//通用的 相对枪械带三炮管的武器
        WeaponsType_NONE = 10,// 空
        //给动画用
        WeaponsType_M4A1 = 11,
        WeaponsType_MP5 = 12,
        WeaponsType_AWP = 13,
    }

    public enum DirTypeEnum : int
    {
        DirType_Front = 0,// 前
        DirType_Back = 1,// 后
        DirType_Left = 2,// 左
        DirType_Right = 3,// 右
    }

    /// <summary>
    /// Reuses the numbers the walk enum skips, so one int can be read through either enum.
    /// </summary>
    public enum AddiTionalAnimationEnum : int
    {
        NONE = 0,
        AddiTionalAnimationEnum_Fire = 2,//开枪
        AddiTionalAnimationEnum_Hit = 5,//受伤
        AddiTionalAnimationEnum_ReLoad = 6,//换弹夹
    }

    #endregion

    #region const

    /// <summary>
    /// Int mirrors of the enums for code that stores states as plain ints, such as AnimatorData.
    /// </summary>
    public const int StandType_Stand = 0;
    public const int StandType_Crouch = 1;

    public const int WalkType_Idle = 0;
    public const int WalkType_Walk = 1;
    public const int WalkType_Fire = 2;
    public const int WalkType_Jump = 3;
    public const int WalkType_Die = 4;
    public const int WalkType_Hit = 5;
    public const int WalkType_ReLoad = 6;


    public const int WeaponsType_Main = 0;
    public const int WeaponsType_Pistol = 1;
    public const int WeaponsType_Dagger = 2;
    public const int WeaponsType_Explosives = 3;
    public const int WeaponsType_C4 = 4;
    public const int WeaponsType_Gatling = 5;
    /// <summary>
    /// No WeaponsTypeEnum member has this value.
    /// </summary>
    public const int WeaponsType2_Pistol = 101;
    public const int WeaponsType_NONE = 10;
    //给动画用
    public const int WeaponsType_M4A1 = 11;
    public const int WeaponsType_MP5 = 12;
    public const int WeaponsType_AWP = 13;
    public const int WeaponsType_XM1014 = 14;
    /// <summary>
    /// This second gun set is the first set plus 10 (M4A1 11 becomes 21, XM1014 14 becomes 24), and
    /// none of them has an enum member.
    /// </summary>
    public const int WeaponsType2_M4A1 = 21;
    public const int WeaponsType2_MP5 = 22;
    public const int WeaponsType2_AWP = 23;
    public const int WeaponsType2_XM1014 = 24;
    
    //DirType
    public const int DirType_Front = 0;
    public const int DirType_Back = 1;
    public const int DirType_Left = 2;
    public const int DirType_Right = 3;

    /// <summary>
    /// Shared parameter name string.
    /// </summary>
    public const string Trigger = "Trigger";

    #endregion
}

/// <summary>
/// Holds fixed animator state names plus two static flags; being static, these flags are one shared
/// value for the whole process rather than per character.
/// </summary>
public class AnimationTypeTriger
{
    #region const

    /// <summary>
    /// Writable statics: whatever one caller sets is seen by every other caller.
    /// </summary>
    public static bool isWalking = false;
    public static bool isCrouch = false;

    //正常状态
    public static readonly string Walk = "Walk";
    /// <summary>
    /// This is also the prefix carried by the crouch names below, for example "Crouch_" plus
    /// "Dagger_Fire" gives Crouch_Dagger_Fire.
    /// </summary>
    public static readonly string Crouch = "Crouch_";
    public static readonly string Walk_Run_FrontLeft = "Walk_Run_FrontLeft";
    public static readonly string Idle = "Weapon_Idle";
    public static readonly string Walk_Run_FrontRight = "Walk_Run_FrontRight";
    public static readonly string WalkBack = "WalkBack";
    public static readonly string Run = "Run";
    public static readonly string Die1 = "Die1";


    //任务形态
    public static readonly string Fire = "Fire";
    //下面是动画名称
    public static readonly string Dagger_Fire = "Dagger_Fire";
    public static readonly string Explode_Fire = "Explode_Fire";
    public static readonly string Grande_Fire = "Grande_Fire";
    /// <summary>
    /// The string values, not the field names, are what gets matched: Pistol_Fire holds
    /// "Pistol_Fire_Still" and Jump_Pose holds "Jump_Lower".
    /// </summary>
    public static readonly string Pistol_Fire = "Pistol_Fire_Still";
    public static readonly string Jump_Pose = "Jump_Lower";

    //任务形态2
    public static readonly string Dagger_Idle = "Dagger_Idle";
    public static readonly string Explode_Idle = "Explode_Idle";
    public static readonly string Grande_Idle = "Grande_Idle";
    public static readonly string Pistol_Idle_Still = "Pistol_Idle_Still";

    //下蹲形态
    public static readonly string Crouch_Die = "Crouch_Die";
    public static readonly string Crouch_Idle = "Crouch_Weapon_Idle";
    public static readonly string Crouch_Walk = "Crouch_Run";
    public static readonly string Crouch_Walk_Back = "Crouch_WalkBack";
    public static readonly string Crouch_Walk_Front_Left = "Crouch_Walk_Run_FrontLeft";
    public static readonly string Crouch_Walk_Front_Right = "Crouch_Walk_Run_FrontRight";
    public static readonly string Crouch_Die1 = "Crouch_Die1";

    public static readonly string Crouch_Pistol_Idle = "Crouch_Pistol_Idle_Still";
    public static readonly string Crouch_Pistol_Fire = "Crouch_Pistol_Fire_Still";
    public static readonly string Crouch_Dagger_Fire = "Crouch_Dagger_Fire";
    public static readonly string Crouch_Dagger_Idle = "Crouch_Dagger_Idle";
    public static readonly string Crouch_Explode_Fire = "Crouch_Explode_Fire";
    public static readonly string Crouch_Explode_Idle = "Crouch_Explode_Idle";
    public static readonly string Crouch_Grande_Fire = "Crouch_Grande_Fire";
    public static readonly string Crouch_Grande_Idle = "Crouch_Grande_Idle";

    public static readonly string Pistol_Idle_Still_Show = "Pistol_Idle_Still_Show";
    public static readonly string Pistol_Idle2_Still_Show = "Pistol_Idle2_Still_Show";
    public static readonly string Explosives_Idle_Show = "Explosives_Idle_Show";
    public static readonly string Dagger_Idle_Show = "Dagger_Idle_Show";
    public static readonly string Idle_Show = "Idle_Show";

    public static readonly string MP5_Idle_Show = "MP5_Idle_Show";
    public static readonly string MP5_Idle2_Show = "MP5_Idle2_Show";
    public static readonly string M4A1_Idle_Show = "M4A1_Idle_Show";
    public static readonly string M4A1_Idle2_Show = "M4A1_Idle2_Show";
    public static readonly string AWP_Idle_Show = "AWP_Idle_Show";

    public static readonly string XM1014_Idle_Show = "XM1014_Idle_Show";
    public static readonly string XM1014_Idle2_Show = "XM1014_Idle2_Show";

    /// <summary>
    /// Both of these hold the same "Run" as the Run field.
    /// </summary>
    public static readonly string RunCommonForOther = "Run";
    public static readonly string CroucRunCommonForOther = "Run";

    #endregion

    #region Params

    /// <summary>
    /// Suffixes added to a base name per weapon class; the main weapon adds nothing, so its base
    /// name stays as is, while a pistol gets "_Pistol" appended.
    /// </summary>
    public static readonly string MainWeaponsType = string.Empty;
    public static readonly string PistolWeaponsType = "_Pistol";
    public static readonly string ExplosivesWeaponsType = "_Explosives";
    public static readonly string DaggerWeaponsType = "_Dagger";


    #endregion
}

/// <summary>
/// Int-based state record meant to be compared against the AnimationType constants.
/// </summary>
[System.Serializable]
public class AnimatorData
{
    public int StandType;
    public int WalkType;
    public int WeaponsType;
    public int DirType;
    public bool isFire;//武器是否开火
}

/// <summary>
/// Enum-based state record that also carries the transform data.
/// </summary>
[System.Serializable]
public class AnimatorDataThird
{
    #region value
    public Vector3 postion;
    public Quaternion rotation;
    public Vector3 lookAt;
    public AnimationType.StandTypeEnum StandType;
    public AnimationType.WalkTypeEnum WalkType;
    public AnimationType.WeaponsTypeEnum WeaponsType;
    public AnimationType.DirTypeEnum DirType;
    public AnimationType.AddiTionalAnimationEnum AddiTionalAnimation;
    #endregion

    /// <summary>
    /// Leaves out rotation, WeaponsType and AddiTionalAnimation.
    /// </summary>
    public override string ToString()
    {
        return string.Format("[AnimatorDataThird] postion={0},lookAt={1},StandType={2},WalkType={3},DirType={4}",postion,lookAt,StandType,WalkType,DirType);
    }
}
