public enum GuideCallBackType
{
    /// <summary>
    /// Implicit values from 0, set by declaration order.
    /// </summary>
    MoveCallBack,//按下移动UI回调
    KillBlueTarget,//击杀蓝色目标
    FireTipChange,//开火UI更改
    SkinChange,//皮肤界面UI更改
    PickUpWeapon,//拔枪
    SelectWeapon,//准备界面选枪
    HideChangeBtn,//一些特殊界面隐藏上下页按钮
    SniperFire,
    PlayerMove,
}
