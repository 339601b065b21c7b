using UnityEngine;

//VR手机摇杆的管理
public class VRJoyManager
{
    //摇杆的四个方向的轴 X,Y
    // H 水平
    // V 垂直
    // Left Right
    public float axisHJoyLeft;
    public float axisVJoyLeft;
    public float axisHJoyRight;
    public float axisVJoyRight;

    //默认的摇杆B,A, X,Y操作
    public virtual void DoUpdate()
    {

    }

    /// <summary>
    /// The base does nothing. Subclasses override this to react to MoJing keys by key code.
    /// </summary>
    public virtual void OnMojingAction(EJoyBtnAct actType, string keycode)
    {

    }   
}
