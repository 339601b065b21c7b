/*
 * UI window kinds, show modes and collider modes, a bool-returning delegate, and two internal
 * interfaces. One interface runs window enter and quit animations that report completion through
 * an EventDelegate.Callback. The other pairs event registration with unregistration.
 */
namespace CSUI.Core
{
    public delegate bool BoolDelegate();

    public enum UIWindowType
    {
        Normal,
        Fixed,
        PopUp,
        Nest,
    }

    public enum UIWindowShowMode
    {
        DoNothing,
        HideOther,
        NeedBack,
        NoNeedBack,
    }

    public enum UIWindowColliderMode
    {
        None,
        /// <summary>
        /// 没有背景，只有隔离窗口
        /// </summary>
        Normal,

        /// <summary>
        /// 隔离窗口并加上一层透明背景
        /// </summary>
        WithBg,

        /// <summary>
        /// 隔离窗口并加上一有窗口纹理背景
        /// </summary>
        TextureBg,
    }

    /// <summary>
    /// 窗口动画接口
    /// </summary>
    interface IWindowAnimation
    {
        /// <summary>
        /// onComplete is the hook a caller waits on before acting on the entered window.
        /// </summary>
        void EnterAnimation(EventDelegate.Callback onComplete);

        void QuitAnimation(EventDelegate.Callback onComplete);

        /// <summary>
        /// Both defaults are the first member: Normal for UIWindowType and None for
        /// UIWindowColliderMode.
        /// </summary>
        void ResetAnimation();
    }

    /// <summary>
    /// 事件监听接口
    /// </summary>
    interface IEventListener
    {
        // 注册事件
        void RegisterEvent();

        // 注销事件
        void UnRegisterEvent();
    }
}
