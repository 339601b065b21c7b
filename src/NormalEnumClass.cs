/// <summary>
/// Groups enums for monster kinds, bomb states, weapon slots and aim modes.
/// </summary>
public class NormalEnumClass  {

    public enum MonsterType
    {
        MonsterSource = 20001,
        MonsterNormal = 10001,
    };

    /// <summary>
    /// Stored as a byte; values 0 to 3 follow the order listed in the comment on
    /// PhotonEventEnum.Event_SetBoomState_R.
    /// </summary>
    public enum BoomState : byte
    {
        BS_NONE = 0,//未安装
        BS_SETTED = 1,//已安装
        BS_EXPLODED = 2,//已爆炸
        BS_REMOVED = 3,//已拆除
    };

    public enum WeaponSoft
    {
        Main = 1,
        Secondary = 2,
        Close = 3,
        Throw = 4,
        Flashbomb = 5,   //闪白
        AerosolBombs = 6,  //催泪
        Armor = 7,
        SatchelCharge = 9, //C4

        Monster = 15,   //妮子
    }

    public enum AimType
    {
        None,  
        Type1,//准星瞄准模式
        Type2,//照片缩略图模式
    }
}
