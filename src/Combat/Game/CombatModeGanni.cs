/*
 * Restricts a mode built on CombatModeAnni to melee weapons. Init registers ThrowGun for
 * thrown-weapon events, and Clear releases the same handler. A thrown weapon becomes a ground drop
 * only if it is melee, and the custom weapon package keeps only melee equipment.
 */
using System.Collections.Generic;
using UnityEngine;
using Combat.Data;
using Combat.Enum;
using Combat.Drop;

namespace Combat.Game
{
    /// <summary>
    /// 干你比赛模式
    /// </summary>
    public class CombatModeGanni : CombatModeAnni
    {
        /// <summary>
        /// 初始化模式
        /// </summary>
        public override void InitModelEvent()
        {
            base.InitModelEvent();

            // Paired with the Release in Clear; registering without releasing would leave ThrowGun
            // subscribed after the mode is cleared.
            ModeNotify.Add<object[]>(ModeEvent.ThrowWpon, ThrowGun);
        }

        /// <summary>
        /// 当前模式内销毁
        /// </summary>
        public override void Clear()
        {
            base.Clear();

            //移除关于武器模式的全局逻辑
            ModeNotify.Release<object[]>(ModeEvent.ThrowWpon, ThrowGun);
        }

        protected void ThrowGun(object[] data)
        {
            int serverID = (int)data[3];

            //数据反序列化
            data[5] = GameStaticData.ParsePos(data[5]);
            data[6] = GameStaticData.ParsePos(data[6]);

            //获取枪支的数据,如果是武器是有支持投掷的属性
            var wpon = EquipTool.GetEquipuiDataByEquip(EquipTool.GetEquipcontainerDataByID(serverID));
            var mgr = ModeNotify.BroadcastmsgFun<DropManager>(ModeEvent.GetDropMgr);
            // Only melee weapons produce a drop; any other thrown weapon leaves no drop in this
            // mode.
            if (wpon.weaponsoft == (int)WponSoft.Melee)
            {
                mgr.wpon.AddDropWpon(data, wpon.picid, wpon.icon);
            }
        }

        protected override List<int> GetWponPackgeByCustom()
        {
            List<int> serverIDS_WeaponCustom = PlayerWponPackge.GetWponPackgeByIndex();
            var ids = new List<int>();

            // Slots with ids of zero or less, unknown ids and non-equipment entries are skipped.
            // The result holds the vXmlId of each remaining melee item and may be empty.
            for (int i = 0; i < serverIDS_WeaponCustom.Count; i++)
            {
                if (serverIDS_WeaponCustom[i] <= 0)
                    continue;

                var csData = EquipTool.GetCSEquipDataByServerID(serverIDS_WeaponCustom[i]);
                if (csData == null || csData.type != CUSTOMTYPE.EQUIP)
                    continue;

                var custom = EquipTool.GetEquipuiDataByEquip(csData.vXmlId);
                var wsoft = (WponSoft)custom.weaponsoft;
                if (wsoft == WponSoft.Melee)
                    ids.Add(csData.vXmlId);
            }

            return ids;
        }
    }
}
