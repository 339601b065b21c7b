/*
 * HUD window contract: level, type and lock flag, an open with data that returns a window, a close
 * that can destroy it, and depth setting.
 */
namespace UI.Core
{
    public interface IHudWindow
    {
        HudLevelType hierarchy { get; }
        HudType type { get; }
        bool locking { get; }

        IHudWindow Open(object data);
        void Close(bool destroy);

        /// <summary>
        /// 设置深度
        /// </summary>
        /// <param name="offset">基础深度</param>
        /// <returns>总深度（包括子对象)</returns>
        int SetDepth(int offset);
    }
}
