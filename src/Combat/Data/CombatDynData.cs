/*
 * Holds the live ammunition and firing state of one weapon slot: a working copy of its attribute
 * record, the ballistic records for each movement state, and the clip and reserve counts. Reset
 * must run first, because it creates the attribute copy that RefreshData, ResetClip and
 * OnCombatRunningCartridge read. RefreshData rebuilds that copy from the base record with buff,
 * PvE and VIP additions, then tops up the clip and recalculates the reserve. After that, shots,
 * grenades and clip dumps move rounds from cartridge into useCartridge.
 */
using UnityEngine;
using System;
using Combat.Other;
using Combat.Enum;

namespace Combat.Data
{
    public class CombatDynData
    {
        public XorInt cartridge; //弹匣存货
        public int useCartridge; //使用的弹药数
        public int MaxCartridge;
        public XorInt leaveCartridge;
        public float nextFireTime;

        int _maxOneclipnum = 0;    // 最大弹匣数目(初始)
        int _maxCartridge = 0;        // 弹匣容量
        Equipballistic _balJump;   //弹道-跳跃(运动状态)
        Equipballistic _balWalk;   //弹道-行走(运动状态)
        Equipballistic _balIdle;   //弹道-静止(运动状态)
        Equipballistic _balCrouch; //弹道-蹲姿(运动状态)
        Equipattribute _att;
        float _penetration;
        float _forceAdd;
        object _obj;

        public float Penetration
        {
            get { return _penetration; }
        }

        public float ForceAdd
        {
            get { return _forceAdd; }
            set { _forceAdd = value; }
        }

        public object Obj
        {
            // Never returns null, because an unset value is replaced by a boxed 0f on first read.
            get { if (_obj == null)_obj = 0f; return _obj; }
            set { _obj = value; }
        }

        public int maxCartridge
        {
            get { return _maxCartridge; }
        }

        public int maxOneclipnum
        {
            get { return _maxOneclipnum; }
        }

        public Equipattribute att
        {
            get { return _att; }
        }

        /// <summary>
        /// Works on a fresh copy of the base attribute record, so additions do not stack on each
        /// other across calls.
        /// </summary>
        public void RefreshData(Equipui ui)
        {
            Equipattribute att = EquipTool.GetEquipattributeDataByID(_att.id);
            object[] obj = att.CopyTo();


            int additionResult = BufferTotalAddition.Instance.AdditionByType(ui,ref obj);
            // Attack cooldown is scaled by fire speed and then truncated to an int, for example
            // 100 * 0.8 gives 80.
            obj[HotFixFile.EquipattributeAttackCD] = (int)((int)obj[HotFixFile.EquipattributeAttackCD] * BufferTotalAddition.Instance.Add.PlayerFireSpeed);
            CombatAddition.PVEDamageAddition(att, ref obj);
            CombatAddition.VIPEquipattribute(ui, ref obj);
            _att.CopyFrom(obj);
            // If clip capacity is more than loaded plus spent rounds, the gap is added to the
            // clip. With capacity 30, cartridge 20 and used 5, the clip becomes 25.
            if (_att.sclipbnum - (int)this.cartridge - useCartridge > 0)
                this.cartridge += _att.sclipbnum - (int)this.cartridge - useCartridge;
            OnCombatRunningCartridge();
        }

        public void ResetClip()
        {
            // Refills the clip and reserve from the attribute copy and forgets spent rounds, but
            // leaves the ballistic records alone.
            cartridge = _att.sclipbnum;
            leaveCartridge = _att.iniclipnum;
            _maxCartridge = _att.maxclipnum;
            useCartridge = 0;
        }

        public void Reset(Equipui ui, Equipattribute att)
        {
            // The attribute copy is created once and refilled on later resets, so code holding it
            // sees the new values.
            if (_att == null)
            {
                _att = new Equipattribute();
            }

            object[] data = att.CopyTo();
            _att.CopyFrom(data);
            _balJump = GetEquipballisticByID(att.ballisticjump);
            _balWalk = GetEquipballisticByID(att.ballisticwalk);
            _balIdle = GetEquipballisticByID(att.ballisticidle);
            _balCrouch = GetEquipballisticByID(att.ballisticsquat);

            cartridge = _att.sclipbnum;
            leaveCartridge = _att.iniclipnum;
            _maxCartridge = _att.maxclipnum;
            useCartridge = 0;
        }

        public override string ToString()
        {
            return string.Format("{0}-{1}-{2}", cartridge, leaveCartridge, nextFireTime);
        }

        public void MinusCartridge()
        {
            // When a listener answers true, the shot costs no ammunition.
            bool dontMinus = EventNotify.BroadcastmsgFun<bool>(EventNotifyID.CheckPlayerDuckDontMinusAmmo);
            if (!dontMinus)
            {
                cartridge--;
                useCartridge++;
            }
        }

        public void MinusCartridgeByGrenade()
        {
            useCartridge++;
        }

        public void MinusAllCartridge()
        {
            // Moves every loaded round into the spent count, leaving the clip at zero.
            useCartridge += cartridge.value;
            cartridge -= cartridge.value;
        }

        /// <summary>
        /// The total stock is initial reserve plus clip size, and the reserve is what is left after
        /// spent and loaded rounds. If that goes negative, the clip gives up the shortfall instead.
        /// With a reserve of 90 and a clip of 30, after 110 used with 30 loaded: diff is -20, so
        /// the reserve is 0 and the clip is 10.
        /// </summary>
        public void OnCombatRunningCartridge()
        {
            int aleavecartridge = _att.iniclipnum + _att.sclipbnum;
            int diff = aleavecartridge - useCartridge - cartridge.value;
            leaveCartridge = Mathf.Max(0, diff);
            cartridge += Mathf.Min(0, diff);
        }

        public void AlonePlus(CombatDynData b)
        {
            cartridge += b.cartridge;
        }

        public Equipballistic GetCurrentBallistic(CombatMotorState state)
        {
            if (state == CombatMotorState.Idle || state == CombatMotorState.Idling)
            {
                return _balIdle;
            }
            else if (state == CombatMotorState.Walking)
            {
                return _balWalk;
            }
            else if (state == CombatMotorState.Jumping)
            {
                return _balJump;
            }
            else if (state == CombatMotorState.Crouching)
            {
                return _balCrouch;
            }
            // States other than the four listed have no ballistic record.
            return null;
        }

        public void InitPenetration()
        {
            _penetration = 1;
        }

        public void SetPenetration(float p)
        {
            _penetration = p;
        }

        public void SetForceAdd(float f)
        {
            _forceAdd = f;
        }

        public Equipballistic GetEquipballisticByID(int ID)
        {
            return EquipTool.GetEquipballisticDataByID(ID);
        }

        public void ResetEquipattribute(object[] data)
        {
            _att.CopyFrom(data);
        }

        /// <summary>
        /// Changes and returns the left operand instead of making a new object. Its reserve gains
        /// the right operand's reserve, capped at maxCartridge.
        /// </summary>
        public static CombatDynData operator +(CombatDynData a, CombatDynData b)
        {
            a.leaveCartridge += b.leaveCartridge;
            a.leaveCartridge.value = Mathf.Min(a.leaveCartridge.value, a.maxCartridge);
            return a;
        }
    }
}
