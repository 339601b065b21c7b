using UnityEngine;
namespace Mobile.Touch
{
    /// <summary>
    /// Receives the finger id together with the Finger state.
    /// </summary>
    public delegate void TouchMobileCallbak(int fingerId, Finger finger);
    /// <summary>
    /// The byte base holds Click at 0.
    /// </summary>
    public enum Gesture:byte
    {
        Click=0,
    }
    /// <summary>
    /// 对MonoBehaviour Update()的封装
    /// </summary>
    public interface ITouch
    {        
        /// <summary>
        /// 首次开始触摸
        /// </summary>
        /// <param name="f"></param>
        void TouchBegan(int fingerID, Finger f);
        /// <summary>
        /// 触摸移动
        /// </summary>
        void TouchMoved(int fingerID, Finger f);
        /// <summary>
        /// 触摸结束
        /// </summary>
        void TouchEnded(int fingerID, Finger f);
    }

    
}
