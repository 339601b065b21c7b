using UnityEngine;
namespace NewAnimBlend
{
    /// <summary>
    /// None = 0 is the default, and the four directions follow as 1 to 4.
    /// </summary>
    public enum EDir : byte
    {
        None = 0,
        Forward,
        Right,
        Back,
        Left
    }

    /// <summary>
    /// None = 0, and the weapon kinds run from 1 to 10 in declaration order.
    /// </summary>
    public enum EWeaponsType : byte
    {
        None=0,
        ShortGun,
        LongGun,
        Knife,
        Bomb,
        RPG,
        C4,
        Gatling,
        Suncha,
        Bowvs,
        Glovevs,
    }

    public enum EStateLayer : byte
    {
        /// <summary>
        /// UPPER and BASE are both 0, so they compare equal and converting either one to a string
        /// can return either name.
        /// </summary>
        UPPER = 0, //as UpperMachine
        WALK = 1,//as BaseMachine
        BASE = 0, //as BaseMachine
    }

    public enum EUpperState : byte
    {
        None = 0,
        Idle,
        Walk,
        Fire,
        Hited,
        Reload,
        Free,
        FireIdle,
        LongAttack,
        Hit = Hited,
    }
    
    /// <summary>
    /// None is 255, the top of the byte range, so it stays clear of the implicit run 1 to 5.
    /// </summary>
    public enum EWalkType : byte
    {
        Stand = 0,
        Idle = 1,
        Walk,
        Jump,
        KickLeg,
        Normal,
        None = 255,
    }

    /// <summary>
    /// Starts at 1, so 0 is unnamed.
    /// </summary>
    public enum EStandType : byte
    {
        Stand = 1,
        Crouch,
        Queezy,
    }
}
