namespace Combat.Enum
{
    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum AnimState
    {
        None = 0,
        Idle = 1,    //待机
        IdlEnd = 2,  //待机结束

        /// <summary>
        /// Values 3 and 8 to 11 are unused. Each XEnd state is its start state plus one.
        /// </summary>
        Show = 4,
        ShowEnd = 5,

        TakeIn = 6,  //拿出
        TakeInEnd = 7,

        Form1 = 12,
        Form1End = 13,

        /// <summary>
        /// 枪动画类型，通用模式 
        /// 枪的动画状态设置要根据Ctrl配合，因为这个模式容易出BUG!!!!
        /// </summary>        

        #region 枪械类动画
        Reload = 110,       // 换弹
        /// <summary>
        /// The reload group runs 110 to 115, fire 1 runs 200 to 205 and fire 2 runs 210 to 213.
        /// </summary>
        ReloadIn = 111,     // 进入换弹状态
        ReloadOut = 112,    //退出换弹状态
        ReloadLoop0 = 113,  //换弹动画Loop
        ReloadLoop1 = 114,  //换弹动画Loop
        ReloadLoop2 = 115,  //换弹动画Loop

        Fire1 = 200,	    //Fire1
        Fire1In = 201,	//进入射击状态
        Fire1Out = 202,	//退出射击状态
        Fire1Loop0 = 203,	//循环0
        Fire1Loop1 = 204,	//循环1
        Fire1Loop2 = 205,	//循环2
        Fire1Loop3 = 206,

        Fire2 = 210,	    //Fire2
        Fire2In = 211,	//进入射击状态
        Fire2Out = 212,	//退出射击状态
        Fire2Loop0 = 213,	//循环0

        /// <summary>
        /// Empty is 214, directly after the Fire2 group.
        /// </summary>
        Empty = 214,	    //空弹射击
        #endregion
    }

    public enum AnimStateCenter
    {
        /// <summary>
        /// This enum starts at 10000, so its values never collide with AnimState's.
        /// </summary>
        None = 10000,               // 没有
        GrenadeFire = 10001,        // 【榴弹】和【追踪榴弹发射器】 开始发射投掷 
        MeleeCheckStart = 10002,    // 【刺刀】 动作开始判定
        MeleeCheckEnd = 10003,      // 【刺刀】动作结束判定    
        BowvsFireCheckStart = 10004,
        BowvsFireCheckEnd = 10005,
    }
    
}
