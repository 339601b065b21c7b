/*
 * Holds joystick movement state. HandlTweenMove eases g_V toward the stick input. The protected
 * checks compare a passed axis pair against the stored axisH and axisV to detect when movement
 * starts, stops or continues.
 */
using UnityEngine;

namespace Combat.Controller.Move
{
    //移动操作
    public class JoyMove
    {
        float axisH;
        float axisV;

        public Vector3 g_V = Vector3.zero;
        //摇杆的位置
        Vector3 joyPos = Vector3.zero;
        float tweenSpeed = 6f;//for tweenmotion

        public JoyMove() { }


        public void HandlTweenMove(Vector2 positon)
        {
            // Input y drives g_V.z, and g_V.y is left as it is. Each call closes Time.deltaTime *
            // 6 of the remaining gap, about 10% at dt 0.016.
            g_V.x = Mathf.Lerp(g_V.x, positon.x, Time.deltaTime * tweenSpeed);
            g_V.z = Mathf.Lerp(g_V.z, positon.y, Time.deltaTime * tweenSpeed);
        }

        public delegate bool VerifyTouch(Mobile.Touch.Finger finger);
        //第一次 輸入
        protected bool CheckStartJoyMove(float perAxisH, float perAxisV)
        {
            bool hit = false;
            if (perAxisH == 0 && perAxisV == 0)
                if (axisH != 0 || axisV != 0)
                    hit = true;

            return hit;
        }

        //查询是否出去了. 
        protected bool CheckStopJoyMove(float perAxisH, float perAxisV)
        {
            bool hit = false;
            if (perAxisH != 0 || perAxisV != 0)
                if (axisH == 0 && axisV == 0)
                    hit = true;
            return hit;
        }

        protected bool CheckIsJoying()
        {
            return axisH != 0 || axisV != 0;
        }
    }
}
