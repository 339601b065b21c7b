/*
 * Holds per-weapon aim data: recoil and spread values, a rotation state, a sync-move helper and
 * auto-aim settings. The sensitivities are static, so SetSensitivity changes them for every
 * instance. Init must run before SetSensitivity because the screen scale it multiplies by starts
 * at zero. Calling SetSensitivity again after the options change refreshes all values. Setting
 * vecSpread also rewrites inaccuracy.
 */
using UnityEngine;

//压枪参数
namespace Combat.Data
{
    [System.Serializable]
    public class Recoil
    {
        private float _stability = 0.2f;//角色物理稳定性	W	0.2f
        //弹道离散码数AR	B([有效射程]/100)*A
        private float _vecSpread;
        public int dir = 1;//后坐力向上抬起时左右较大枪线路径变化方向（左右偏移随机振幅）
        public float kickUp;//后坐力向上抬起（垂直方向的后坐力抬起）
        public float kickLateral;//横向后坐力（左右偏移随机振幅）
        public int shotCount;//枪时横向后坐力偏移进程（累进偏移）
        public float baseSpread;//枪距离散系数
        public float inaccuracy = 0.2f;//枪的基础精准度  (弹道离散码数T=(弹道离散码数A)*2.3）（服务器端也有一个T,两个数值差异很大 ）
        //瞄准镜水平灵敏度
        private static float _senNormX = 30;
        //瞄准镜垂直灵敏度
        private static float _senNormY = 30;
        private static float _senSnipe = 30;
        private static float _screenScaleH;//发射时角度变化单位，原始是600/960
        private static float _screenScaleW;
        //静止状态精确度最强
        public RotateParameter rotate = new RotateParameter();
        public SyncMove move = new SyncMove();

        public AutoAim autoaim;

        public bool isSnipeOUT; //是否开镜

        /// <summary>
        /// 弹道离散码数A( 压枪 )
        /// </summary>
        public float vecSpread
        {
            get { return _vecSpread; }
            set
            {
                // Inaccuracy follows spread at 15 times its value, e.g. a vecSpread of 4 gives 60.
                inaccuracy = value * 15; //  4(播瘦砼) * 15 = 60 ;
                _vecSpread = value;
            }
        }

        public float stability
        {
            get { return _stability; }
            set { _stability = value; }
        }

        /// <summary>
        /// 狙击枪开镜瞄准镜锁定水平灵敏度
        /// </summary>
        public float senSnipe
        {
            get { return _senSnipe; }
        }

        /// <summary>
        /// 普通枪炮瞄准镜锁定水平灵敏度
        /// </summary>
        public float senNormX
        {
            // When the scope is out, both axes use the single sniper sensitivity.
            get { return isSnipeOUT ? _senSnipe : _senNormX; }
        }

        /// <summary>
        /// 普通枪械瞄准镜锁定垂直灵敏度
        /// </summary>
        public float senNormY
        {
            get { return isSnipeOUT ? _senSnipe : _senNormY; }
        }

        public void Init()
        {
            // The scale is GameConstData.dpi when Unity reports a dpi and 1 otherwise; either way
            // it is then halved, so with no dpi the scale ends up at 0.5.
            if (Screen.dpi != 0)
            {
                _screenScaleW = GameConstData.dpi;
                _screenScaleH = _screenScaleW;
            }
            else
            {
                _screenScaleH = 1;
                _screenScaleW = 1;
            }
            _screenScaleH = _screenScaleH / 2;
            _screenScaleW = _screenScaleW / 2;
            Recoil.SetSensitivity();
        }

        public void Clear()
        {
            isSnipeOUT = false;
            rotate.Clear();
        }

        public static void SetSensitivity()
        {
            // Each sensitivity is the player's option times a per-axis setting times a fixed
            // factor and the halved screen scale; the sniper value is scaled by a further 0.35.
            _senSnipe = GameOption.Inst.senshorizontal * SystemSetStaticData.JUJIcontrol * 0.00072f * _screenScaleW * 0.35f;
            _senNormX = GameOption.Inst.senshorizontal * SystemSetStaticData.PlayerSetXcontrol * 0.00112f * _screenScaleW;
            _senNormY = GameOption.Inst.sensvertical * SystemSetStaticData.PlayerSetYcontrol * 0.00072f * _screenScaleH;
        }

        public bool checkCanAutoaim()
        {
            // Auto-aim counts only when enabled and not forced asleep; autoaim must be assigned
            // before this is called.
            return autoaim.autoaim && !autoaim.forcesleep;
        }
    }
}
