/*
 * Lazily created shared holder for the judge mode and control mode. Init does nothing while mode
 * is Judge.None; otherwise it calls OnSelfDie and then Clear on PhotonTool.pvp. ChangeCtrlMode
 * stores the new mode and broadcasts PVP_ChangeCtrlModeRefreshUI with it, whereas the ctrlMode
 * setter only stores it.
 */
using UnityEngine;
using Fighting;
using Combat.Data;
using Combat.Enum;

namespace Combat.Data
{
    /// <summary>
    /// 角色扮演模式和上帝模式数据缓存
    /// </summary>
    public class JudgePlayer
    {
        static JudgePlayer mInst;

        public static JudgePlayer Inst { get { if (mInst == null)mInst = new JudgePlayer(); return mInst; } }
        private Judge _mode;
        private CtrlMode _ctrlMode = CtrlMode.Third;

        public int defTarPlayerId = -1;

        public JudgePlayer() { }

        public Judge mode { get { return _mode; } set { _mode = value; } }
        public CtrlMode ctrlMode { get { return _ctrlMode; } set { _ctrlMode = value; } }

        public void Init()
        {
            if ((byte)mode == (byte)Judge.None)
                return;

            PhotonTool.pvp.OnSelfDie();
            PhotonTool.pvp.Clear();
        }

        /// <summary>
        /// 切换控制模式
        /// </summary>
        /// <param name="ctrlMode"></param>
        public void ChangeCtrlMode(CtrlMode ctrlMode)
        {
            _ctrlMode = ctrlMode;
            EventNotify.Broadcastmsg<CtrlMode>((ushort)GameMode.PVP_ChangeCtrlModeRefreshUI, ctrlMode);
        }
    }
}
