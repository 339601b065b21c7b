
namespace TinyFrameWork
{
    ///// <summary>
    ///// 对TinyFrameWork.Event 进行对象封装，统一管理注册和反注册
    ///// </summary>
    interface IEventListener
    {
        /// <summary>
        /// 事件注册
        /// </summary>
        void RegisterEvent();

        /// <summary>
        /// 事件反注册
        /// </summary>
        void UnRegisterEvent();
    }
}
