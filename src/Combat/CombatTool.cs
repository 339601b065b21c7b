/*
 * Builds and reads the object arrays sent between players for respawn, weapon select, throw,
 * pickup and damage, and keeps the local player's armor, suit and weapon stats current. A sender
 * method fills a payload, and the receiving side reads it by the same slot numbers: RPC_Reborn
 * with Sync_Reborn, RPC_ThrowWpon with Sync_ThrowWpon and GetDropForce, and the damage builders
 * with ParseKillAndHurterByDodamage. Damage is scaled by the shared _addition, _uavAdd and
 * BufferTotalAddition multipliers and then reduced through CalculateArmor. The suit ID worked out
 * from the weapon package is stored in SuitID and used to rebuild each weapon form's attribute
 * row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Combat.SkinMgr;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Fighting;
using UnityEngine;
using Combat.Enum;
using Combat.Other;
using Combat.SkinMgr.Model;
using Combat.UAV;

namespace Combat
{
    public class CombatTool
    {
        /// <summary>
        /// Shared counter for thrown weapons; each throw increments it first, so the first throw
        /// gets 10001.
        /// </summary>
        static int orderID = 10000;
        /// <summary>
        /// Cached controller of the local Photon player, filled on first use by first or
        /// firstFightCtrl and not looked up again afterwards.
        /// </summary>
        static BasicController _first;

        /// <summary>
        /// Hit positions gathered by AddToLastHitPosList; nothing here clears them except
        /// ClearLastHitPos, so the caller decides when the list resets.
        /// </summary>
        public static List<Vector3> lastHitPos = new List<Vector3>();
        private static PlayerAddition _addition = new PlayerAddition();
        private static UAVAddition _uavAdd = new UAVAddition();
        public static Vector3 lastUavHitPos;
        /// <summary>
        /// One shared 13-slot respawn payload; every RPC_Reborn call overwrites and returns this
        /// same array, so a caller must send or copy it before the next call.
        /// </summary>
        static object[] rpcReborn = new object[13];
        /// <summary>
        /// One shared 14-slot damage payload reused by every damage builder below; a returned array
        /// changes on the next damage call, so it must be used at once.
        /// </summary>
        static object[] dodamage = new object[14];
        /// <summary>
        /// Suit currently applied to the local weapon package; -1 until set by
        /// RefreshWponPackageSuit, and a negative suit makes the per-weapon refresh compute it
        /// again.
        /// </summary>
        public static int SuitID = -1;

        public static BasicController first
        {
            get
            {
                if (_first == null)
                {
                    // Looked up once and then kept, so later calls return the same controller even
                    // if it is destroyed.
                    _first = BasicController.Get(PhotonNetwork.player);
                }
                return _first;
            }
        }

        public static FightController firstFightCtrl
        {
            get
            {
                if (_first == null)
                {
                    _first = BasicController.Get(PhotonNetwork.player);
                }

                // Returns null when the cached controller is not a FightController.
                return _first as FightController;
            }
        }

        /// <summary>
        /// Looked up from PlayerWponManager on every read, unlike first, which is cached.
        /// </summary>
        public static PlayerWponCache firstCache
        {
            get
            {
                return PlayerWponManager.Inst.Get(PhotonNetwork.player);
            }
        }

        /// <summary>
        /// 玩家的属性加成
        /// </summary> 
        public static PlayerAddition firstAddition
        {
            get
            {
                return _addition;
            }
        }

        /// <summary>
        /// 武器的属性加成
        /// </summary>
        public static UAVAddition uavAdd
        {
            get
            {
                return _uavAdd;
            }
        }

        public static FightPlayerDataManager playerCache
        {
            get
            {
                return FightPlayerDataManager.Inst;
            }
        }

        /// <summary>
        /// 计算装备散件属性
        /// </summary>
        /// <param name="data"></param>
        /// <param name="items"></param>
        public static void AdditionEquipattribute(ref object[] data, int[] items)
        {
        }

        /// <summary>
        /// 计算装备散件弹药
        /// </summary>
        /// <param name="data"></param>
        /// <param name="items"></param>
        public static void AdditionEquipballistic(ref object[] data, int[] items)
        {
        }

        /// <summary>
        /// Fills rpcReborn for the local respawn of ownerID: position and rotation come from mono,
        /// health and armor from the FightPlayerData, and slots 8 to 11 hold UAV data or -1.
        /// Returns null when no controller exists for the owner.
        /// </summary>
        public static object[] RPC_Reborn(int ownerID, int skinID, MonoBehaviour mono, RebornState reborn = RebornState.PLAYER_REBORN)
        {
            if (!GuideManager.Inst.IsGuideScene())
            {
            }

            BasicController bc=BasicController.Get(ownerID);
            if(bc == null)
            {
                return null;
            }
            FightPlayerData player = playerCache.GetPlayer(ownerID);
            Recoil recoil=bc.notify.broadcastFun<Recoil>((ushort)PlayerEvent.RECOIL);
            Character skinCharacter=SkinMgr.combatSkinCharacter.GetPlayerCharacterData(skinID,player.InfType,player.team);

            // The skin HP times upHp is added onto the existing maxHp rather than replacing it,
            // and curHp is then refilled to that maximum.
            player.maxHp += (int)(skinCharacter.hp * uavAdd.upHp);
            player.curHp = player.maxHp;

            Transform tran = mono.transform;
            rpcReborn[0] = tran.position;
            rpcReborn[1] = tran.eulerAngles;
            rpcReborn[2] = skinID;
            rpcReborn[3] = player.team;
            rpcReborn[4] = player.curHp;
            rpcReborn[5] = player.maxHp;
            rpcReborn[6] = player.maxArmor;
            rpcReborn[7] = player.GetDef();
            // Slots 8 to 11 default to -1 so that outside UAV mode, or with no UAV equipped, the
            // receiver sees no UAV.
            rpcReborn[8] = -1;
            rpcReborn[9] = -1;
            rpcReborn[10] = -1;
            rpcReborn[11] = -1;
            rpcReborn[12] = reborn;

            if (!GuideManager.Inst.IsAdvancedGuideScene() && !GuideManager.Inst.IsGuideScene() && PhotonTool.IsInUavMode())
            {
                // The UAV is taken from slot 6 of the current weapon package and its server ID is
                // resolved to equipment data.
                int uavid = PlayerWponPackge.GetWponPackgeByIndex()[6];

                CSEquipData equipdata = EquipTool.GetCSEquipDataByServerID(uavid);
                if (equipdata != null)
                {
                    // A package slot of 0 means no UAV is fitted, so -1 is sent instead of the XML
                    // ID.
                    rpcReborn[8] = uavid == 0 ? -1 : equipdata.vXmlId;
                    Uavcontainer uav = UavTool.GetUavcontainerById(equipdata.vXmlId);
                    Uavui uui = UavTool.GetUavUIById(uav.uiid);
                    if(uui != null)
                    {
                        int uhp = 0;
                        // The Pvpuav game mode uses its own HP columns; every other mode uses hp
                        // and hpup, both scaled by the equipment's gunLevel.
                        if(PhotonTool.lastRoomData.gameMode == "Pvpuav")
                        {
                            uhp = UavTool.GetAttrValue(equipdata.gunLevel,uav.pvpuavhp,uav.pvpuavhpup);
                        }
                        else
                        {
                            uhp = UavTool.GetAttrValue(equipdata.gunLevel,uav.hp,uav.hpup);
                        }
                        rpcReborn[9] = uhp;
                        rpcReborn[11] = UavTool.GetAttrValue(equipdata.gunLevel, uav.movespeed, uav.movespeedup);
                    }
                    // The raw server ID goes into slot 10 even when the UI lookup fails and slots
                    // 9 and 11 stay at -1.
                    rpcReborn[10] = uavid;
                }
            }

            return rpcReborn;
        }

        /// <summary>
        /// Applies a respawn payload built by RPC_Reborn to ownerID's controller, skin and player
        /// data, then recomputes the armor percentage. Slots 9 to 12 are not read here.
        /// </summary>
        public static void Sync_Reborn(int ownerID, SkinData skin, object[] data, RebornState reborn, bool isFirst = false)
        {
            BasicController bc = BasicController.Get(ownerID); 
            if(bc == null)
            {
                return;
            }
            FightPlayerData player = playerCache.GetPlayer(ownerID);
            if(player == null)
            {
                Debug.LogError(string.Format("Sync_Reborn >>> Not Found FightPlayerData by ownerid={0}", ownerID));
                return;
            }
            bc.transform.position = (Vector3)data[0];
            bc.transform.eulerAngles = (Vector3)data[1];
            skin.curID = (int)data[2];
            // Slot 3 is unboxed as a byte before the cast to FightTeam, so the payload must carry
            // the team as a boxed byte.
            player.team = (FightTeam)(byte)data[3];

            // When isFirst is true the local current HP is kept and only the maximum is taken from
            // the payload.
            if (!isFirst)
            {
                player.curHp = (int)data[4];
            }
            player.maxHp = (int)data[5];
            player.maxArmor = (int)data[6];
            player.SetDef((int[])data[7]);
            player.skinID = skin.curID;
            player.uavId = (int)data[8];
            // Recomputing ac here keeps the armor percentage in step with the new maxArmor and
            // defense values.
            CalculateAC(player);
        }

        /// <summary>
        /// Eight-slot weapon select payload; this overload sends the stored SuitID, while the
        /// CombatPlayer overloads compute the suit again through GetSuitId.
        /// </summary>
        public static object[] RPC_SelectWpon(FightRunData wpon, SkinData skin, FightPlayerData player)
        {
            return new object[8] { wpon.baseID, skin.curID, wpon.formType, player.team, player.maxArmor, player.GetDef(), player.InfType, (byte)SuitID };
        }

        public static object[] RPC_SelectWpon(FightRunData wpon, SkinData skin, CombatPlayer player)
        {
            return new object[8] { wpon.baseID, skin.curID, wpon.formType, player.team, player.maxArmor, player.GetDef(), player.InfType, (byte)GetSuitId() };
        }

        /// <summary>
        /// Same layout as the other overloads, but always sends Form1 as the form type for the
        /// given base ID.
        /// </summary>
        public static object[] RPC_SelectWpon(int baseID, SkinData skin, CombatPlayer player)
        {
            return new object[8] { baseID, skin.curID, EquipformType.Form1, player.team, player.maxArmor, player.GetDef(), player.InfType, (byte)GetSuitId() };
        }

        /// <summary>
        /// Two-slot pickup request: the order ID of the dropped weapon and a false flag.
        /// </summary>
        public static object[] RPC_Pickup(int orderID)
        {
            return new object[2] { orderID, false };
        }

        /// <summary>
        /// Reads a throw payload from RPC_ThrowWpon: slot 5 is the drop position and slot 6 the
        /// force vector, which the builders set to Vector3.zero.
        /// </summary>
        public static void GetDropForce(object[] data, ref Vector3 pos, ref Vector3 dir)
        {
            pos = (Vector3)data[5];
            dir = (Vector3)data[6];
        }

        /// <summary>
        /// Builds a ten-slot throw payload and returns null for no weapon. Slots 0 to 4 are read
        /// back by Sync_ThrowWpon and slots 5 and 6 by GetDropForce; slots 8 and 9 are left null.
        /// </summary>
        public static object[] RPC_ThrowWpon(FightRunData wpon, MonoBehaviour mono, bool isDead)
        {
            if (wpon == null)
            {
                return null;
            }

            // Incremented before use, so every throw gets a new order ID from the shared counter.
            orderID++;
        
            return new object[10] { orderID, wpon.serverID, wpon.ownerID, 
            wpon.baseID, wpon.RPCParam(), mono.transform.position, Vector3.zero,
            isDead, null, null};
        }

        /// <summary>
        /// Same payload as the overload above, but with an explicit drop position instead of the
        /// MonoBehaviour's position.
        /// </summary>
        public static object[] RPC_ThrowWpon(FightRunData wpon, Vector3 pos, bool isDead)
        {
            if (wpon == null)
            {
                return null;
            }

            orderID++;

            return new object[10] { orderID, wpon.serverID, wpon.ownerID, 
            wpon.baseID, wpon.RPCParam(), pos,Vector3.zero,
            isDead, null, null};
        }

        /// <summary>
        /// Copies slots 0 to 4 of a throw payload back into wpon; slot 4 is the string from
        /// RPCParam and is parsed again with ParseParam.
        /// </summary>
        public static void Sync_ThrowWpon(FightRunData wpon, object[] data)
        {
            wpon.ordeId = (int)data[0];
            wpon.serverID = (int)data[1];
            wpon.ownerID = (int)data[2];
            wpon.baseID = (int)data[3];
            wpon.ParseParam(data[4].ToString());
        }

        /// <summary>
        /// Offline pickup skips the network and broadcasts the pickup event straight to the
        /// controller, with the order ID as the only payload slot.
        /// </summary>
        public static void OfflinePickupWpon(FightController ctrl, int ordeID)
        {
            if (ctrl == null)
            {
                return;
            }
            ctrl.notify.broadcast<object[]>((ushort)PlayerEvent.RPCPickUpWeapon, new object[] { ordeID });
        }

        /// <summary>
        /// Finds the joint info for a hit transform by its name; returns null when the controller
        /// is missing or its skin is not a CombatSkinPersonThird.
        /// </summary>
        public static SkinMgr.Model.CombatSkinPersonThird.JointInfo GetJointInfo(BasicController bc, Transform tr)
        {
            SkinMgr.Model.CombatSkinPersonThird.JointInfo joint = null;
            if (bc != null)
            {
                MonoBehaviour mb = bc.notify.broadcastFun<MonoBehaviour>((ushort)CombatEvent.SKIN_PERSON_THIRD);
                if (mb is SkinMgr.Model.CombatSkinPersonThird)
                {
                    SkinMgr.Model.CombatSkinPersonThird thp = mb as SkinMgr.Model.CombatSkinPersonThird;
                    joint = thp.GetJointInfo(tr.name);
                }
            }

            return joint;
        }

        public static SkinMgr.Model.CombatSkinPersonThird.JointInfo GetJointInfo(Transform tr)
        {
            // The controller is found from the root of the hit transform, so tr must sit under a
            // controller's object tree.
            BasicController bc = BasicController.Get(tr.root);
            return GetJointInfo(bc,tr);
        }
        
        /// <summary>
        /// Builds the data for a floating damage number from a damage payload: slot 0 divided by 10
        /// with integer division (1234 gives 123), an anchor point, the head flag from slot 4,
        /// whether the anchor is the hit point, and whether slot 9 equals 1.
        /// </summary>
        public static object[] ShowNumEffect(RaycastHit hit, BasicController bc, object[] data , bool isGrender = false)
        {
            Vector3 target = Vector3.zero;
            bool isMon = false;
            // Raid monsters, or targets within 2.5 units of the local player, show the number at
            // the hit point unless the damage comes from a grenade; all others use the first joint
            // whose name contains Head.
            if ((bc.isRaidMon || Vector3.Distance(first.self.position, bc.transform.position) < 2.5f) && !isGrender)
            {
                target = hit.point;
                isMon = true;
            }
            else
            {
                MonoBehaviour mb = bc.notify.broadcastFun<MonoBehaviour>((ushort)CombatEvent.SKIN_PERSON_THIRD);
                if (mb is SkinMgr.Model.CombatSkinPersonThird)
                {
                    SkinMgr.Model.CombatSkinPersonThird thp = mb as SkinMgr.Model.CombatSkinPersonThird;
                    for (int i = 0; i < thp.joints.Length; i++)
                    {
                        if (thp.joints[i].name.Contains("Head"))
                        {
                            target = thp.joints[i].col.transform.position;
                            break;
                        }
                    }
                }
            }

            return new object[] { (int)data[0] / 10, target, data[4], isMon ,(byte)data[9]==1};
        }

        /// <summary>
        /// Building damage numbers always use the hit point and the same five-slot layout as
        /// ShowNumEffect, with dmg divided by 10.
        /// </summary>
        public static object[] GenDataForBuildingDMGNumEff(RaycastHit hit, int dmg, bool isGrender = false)
        {
            Vector3 target = Vector3.zero;
            return new object[] { dmg / 10, hit.point, false, true, false };
        }

        /// <summary>
        /// Builds a grenade damage payload against bc's player. Returns null for a missing
        /// controller, a dead or god-mode player, or damage that falls to zero or below after
        /// distance falloff. Armor is always charged on the body.
        /// </summary>
        public static object[] Rpc_Grenade(BasicController bc, int damage, int formID, float range, float distance,bool uavHurted=false,DeadType deadType= DeadType.Normal)
        {
            if (bc == null)
            {
                return null;
            }

            FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(bc.ID);

            if (player.isDead || player.god)
            {
                return null;
            }

            float hurtValue = damage;
            // The (int) cast applies only to hurtValue before the multipliers, so 12.7 becomes 12;
            // the buffer's PlayerDamage is then added flat.
            hurtValue = (int)hurtValue * _uavAdd.upDamage * _addition.DamageInfPro + BufferTotalAddition.Instance.Add.PlayerDamage;
            hurtValue = hurtValue * _addition.DefInfPro;
            // Linear falloff: a distance of 2 in a range of 8 keeps 75%, and at or beyond the
            // range the result is zero or negative, so null is returned.
            hurtValue = hurtValue * (1 - distance / range);
            if (hurtValue <= 0)
            {
                return null;
            }

            CalculateArmor(player, formID, ref hurtValue, false, true);

            #region do damage
            dodamage[0] = (int)hurtValue;
            dodamage[1] = player.headDef;
            dodamage[2] = player.bodyDef;
            dodamage[3] = player.boomDef;
            dodamage[4] = false;
            dodamage[5] = formID;
            // The sender's player ID goes in slot 6, whereas Rpc_DoDamage sends -1 there.
            dodamage[6] = PhotonNetwork.player.ID;
            dodamage[7] = bc.ID;
            dodamage[8] = -1;
            dodamage[9] = (byte)0;
            dodamage[10] = uavHurted?(byte)1:(byte)0;
            dodamage[11] = 0;
            dodamage[12] = deadType;
            dodamage[13] = false;
            #endregion
            return dodamage;
        }
        /// <summary>
        /// Sends a given damage value unchanged, with no multipliers, falloff or armor; it still
        /// returns null for a missing controller or a dead or god-mode player.
        /// </summary>
        public static object[] Rpc_DodamageCustom(BasicController bc, int damage, int formID, bool uavHurted = false,DeadType deadType= DeadType.Normal)
        {
            if (bc == null)
            {
                return null;
            }

            FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(bc.ID);

            if (player.isDead || player.god)
            {
                return null;
            }

            #region do damage
            dodamage[0] = damage;
            dodamage[1] = player.headDef;
            dodamage[2] = player.bodyDef;
            dodamage[3] = player.boomDef;
            dodamage[4] = false;
            dodamage[5] = formID;
            dodamage[6] = PhotonNetwork.player.ID;
            dodamage[7] =bc.ID;
            dodamage[8] = -1;
            dodamage[9] = (byte)0;
            dodamage[10] = uavHurted ? (byte)1 : (byte)0;
            dodamage[11] = 0;
            dodamage[12] = deadType;
            dodamage[13] = false;
            #endregion
            return dodamage;
        }
        /// <summary>
        /// Returns true only when every character is an ASCII digit 0 to 9; an empty string returns
        /// true, and signs, spaces or decimal points return false.
        /// </summary>
        public static bool IsNumeric(string str)
        {
            char[] chr = new char[str.Length];
            chr = str.ToCharArray();
            for (int i = 0;i < chr.Length; i++)
            {
                if (chr[i] < '0' || chr[i] > '9')
                    return false;
            }
            return true;

        }
        /// <summary>
        /// Builds a weapon hit payload against bc's player: base damage from the addition
        /// multipliers, distance falloff, penetration, the body part multiplier, armor and then the
        /// global multipliers. Unlike Rpc_Grenade, a god-mode player is not excluded here.
        /// </summary>
        public static object[] Rpc_DoDamage(BasicController bc, Combat.Data.CombatForm.CombatFormUnit unit, SkinMgr.Model.CombatSkinPersonThird.JointInfo joint, float distance, bool uavHurted = false)
        {
            if (bc == null)
            {
                return null;
            }

            FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(bc.ID);
            //假死状态不会受到伤害
            if (player.isDead)
            {
                return null;
            }

            float hurtValue = 0f;
            float attDamage = _addition.damageInf * unit.dyn.att.damage * _addition.damagePro* _addition.DamageRaidAtk;
            // Falloff factor (150000 - distance * coeffDivisor) / 150000, floored at 0.1; a
            // distance of 100 with a coeffDivisor of 300 gives 0.8, and far shots never drop below
            // 10%.
            float vc = (150000f - distance * unit.dyn.att.coeffDivisor) * 1f / 150000f;
            hurtValue = attDamage * Mathf.Max(vc,0.1f);

            //穿透和穿刺现在是一样的效果
            hurtValue *= unit.dyn.Penetration + unit.dyn.ForceAdd;
            //部位伤害
            if (joint != null)
            {
                // The joint coefficient is taken relative to BattleNormalConst.Coefficient;
                // without a joint, both this part multiplier and the armor step are skipped.
                hurtValue = hurtValue * joint.coefficient / BattleNormalConst.Coefficient;
                //需求致命一击变成头部伤害
                if (joint.head)
                {
                    hurtValue *= BufferTotalAddition.Instance.Add.DamageHead;
                }

                // This early null return only applies when a joint was hit.
                if (hurtValue <= 0)
                {
                    return null;
                }

                CalculateArmor(player, unit, ref hurtValue, joint.head, false);
            }

            // The global multipliers run after armor, so armor absorbs damage before these bonuses
            // are applied.
            hurtValue = (int)hurtValue * _uavAdd.upDamage * _addition.DamageInfPro + BufferTotalAddition.Instance.Add.PlayerDamage;
            //增加伤害力修改
            hurtValue = hurtValue * _addition.DefInfPro;
            #region do damage
            dodamage[0] = (int)hurtValue;
            dodamage[1] = player.headDef;
            dodamage[2] = player.bodyDef;
            dodamage[3] = player.boomDef;
            dodamage[4] = joint == null ? false : joint.head;
            dodamage[5] = unit == null ? 0 : unit.formID;
            dodamage[6] = -1;
            dodamage[7] = bc.ID;
            dodamage[8] = -1;
            dodamage[9] = (byte)0;
            dodamage[10] = uavHurted ? (byte)1 : (byte)0;
            dodamage[11] = 0;
            dodamage[12] = DeadType.Normal;
            // Slot 13 is true whenever Penetration is not exactly 1.
            dodamage[13] = unit.dyn.Penetration == 1 ? false : true;
            #endregion
            return dodamage;
        }
        //建筑物的伤害公式
        public static object[] GenDamageToDestroyableBuilding(int id, CombatForm.CombatFormUnit unit, float distance)
        {
            // Same damage formula as Rpc_DoDamage without the joint and armor steps; the building
            // ID goes in slot 7 and the three defense slots are 0.
            float hurtValue = 0f;
            float attDamage = _addition.damageInf * unit.dyn.att.damage * _addition.damagePro * _addition.DamageRaidAtk;
            float vc = (150000f - distance * unit.dyn.att.coeffDivisor) * 1f / 150000f;
            hurtValue = attDamage * Mathf.Max(vc, 0.1f);
            hurtValue *= unit.dyn.Penetration + unit.dyn.ForceAdd;
            //对建筑的攻击力进行修正
            hurtValue = (int)hurtValue * _uavAdd.upDamage * _addition.DamageInfPro + BufferTotalAddition.Instance.Add.PlayerDamage;
            //增加伤害力修改
            hurtValue = hurtValue * _addition.DefInfPro;

            #region do damage
            dodamage[0] = (int)hurtValue;
            dodamage[1] = 0;
            dodamage[2] = 0;
            dodamage[3] = 0;
            dodamage[4] = false;
            dodamage[5] = unit == null ? 0 : unit.formID;
            dodamage[6] = -1;
            dodamage[7] = id;
            dodamage[8] = -1;
            dodamage[9] = (byte)0;
            dodamage[10] = (byte)0;
            dodamage[11] = 0;
            dodamage[12] = DeadType.Normal;
            dodamage[13] = unit.dyn.Penetration == 1 ? false : true;
            #endregion

            return dodamage;
        }
        /// <summary>
        /// Builds a payload for UAV damage from a uavdata array: slot 1 picks percent or fixed,
        /// slot 2 is the value and slot 3 the flag sent in slot 9.
        /// </summary>
        public static object[] Rpc_UAVDoDamage(BasicController bc, object[] uavdata, SkinMgr.Model.CombatSkinPersonThird.JointInfo joint,bool uavHurted)
        {
            FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(bc.ID);
            DamageType dType = (DamageType)(int)uavdata[0];
            DamageValueType dvType = (DamageValueType)(int)uavdata[1];
            float dvalue = 0f;
            if (dvType == DamageValueType.Percent)
            {
                // Percent values are in thousandths of the target's maxHp: 1000 max HP and a value
                // of 50 give 50 damage.
                dvalue = player.maxHp * (int)uavdata[2] * 0.001f; 
            }
            else if (dvType == DamageValueType.FixedValue)
            {
                // Any value type other than Percent or FixedValue leaves the damage at 0.
                dvalue = (int)uavdata[2];
            }

            if (joint != null)
            {
                dvalue = dvalue * joint.coefficient / BattleNormalConst.Coefficient;
            }

            // Truncated to a whole number before going into slot 0; no armor or addition
            // multipliers apply to UAV damage.
            dvalue = (int)dvalue;

            #region do damage
            dodamage[0] = (int)dvalue;
            dodamage[1] = player.headDef;
            dodamage[2] = player.bodyDef;
            dodamage[3] = player.boomDef;
            dodamage[4] = joint == null ? false : joint.head;
            dodamage[5] = -1;
            dodamage[6] = -1;
            dodamage[7] = bc.ID;
            dodamage[8] = -1;
            dodamage[9] = (bool)uavdata[3] ? (byte)1 : (byte)0;
            dodamage[10] = uavHurted ? (byte)1 : (byte)0;
            dodamage[11] = 0;
            dodamage[12] = DeadType.Normal;
            dodamage[13] = false;
            #endregion
            return dodamage;
        }
        /// <summary>
        /// 计算伤害
        /// </summary>
        /// <param name="hurtValue">Hurt value.</param>
        /// <param name="isHeader"></param>
        public static void CalculateArmor(FightPlayerData player, CombatForm.CombatFormUnit unit, ref float hurtValue, bool isHeader, bool isGrenade)
        {
            CalculateArmor(player, unit.formID, ref hurtValue, isHeader, isGrenade);
        }

        /// <summary>
        /// Lets armor absorb part of hurtValue and wears down head or body defense by the same
        /// amount; nothing happens when the player has no maxArmor.
        /// </summary>
        public static void CalculateArmor(FightPlayerData player, int formID, ref float hurtValue, bool isHeader, bool isGrenade)
        {
            if (player.maxArmor > 0)
            {
                float _costArmor = 0;
                // Penetration is in thousandths: thrown and melee weapons, and form IDs not found
                // in the table, use 800; other weapons use the attribute row's penetratearm.
                int penetrate = 1000;
                Equipform eform = EquipTool.GetEquipformDataByID(formID);
                if (eform != null)
                {
                    Equipui eui = EquipTool.GetEquipuiDataByID(eform.uiid);
                    Equipattribute eDatasheet = EquipTool.GetEquipattributeDataByID(eform.attributeid[0]);
                    WponSoft wsoft = (WponSoft)eui.weaponsoft;
                    if (wsoft == WponSoft.Throw || wsoft == WponSoft.Melee)
                    {
                        penetrate = 800;
                    }
                    else
                    {
                        penetrate = eDatasheet.penetratearm;
                    }
                }
                else
                {
                    penetrate = 800;
                }
                // Armor takes the part that does not penetrate: 100 damage at 800 penetration
                // costs 20 armor.
                _costArmor = hurtValue * (1 - penetrate * 0.001f);
                if (isHeader)
                {
                    if (player.headDef > 0)
                    {
                        // The part's defense is clamped at 0, but hurtValue is still reduced by
                        // the full cost and not by what was left; with bodyDef 5 and a cost of 20,
                        // bodyDef goes to 0 and damage drops by 20.
                        player.headDef = Mathf.Max(0, player.headDef - (int)_costArmor);
                    }
                    else
                    {
                        // A part with no armor left absorbs nothing, so the full damage goes
                        // through.
                        _costArmor = 0;
                    }
                }
                else
                {
                    if (player.bodyDef > 0)
                    {
                        player.bodyDef = Mathf.Max(0, player.bodyDef - (int)_costArmor);
                    }
                    else
                    {
                        _costArmor = 0;
                    }
                }
                CalculateAC(player);
                hurtValue = hurtValue - (int)_costArmor;
            }
        }
        public static void CalculateMaxArmor(FightPlayerData player)
        {
            // The maximum armor is the sum of the three defense parts at the time of the call.
            player.maxArmor = player.headDef + player.bodyDef + player.boomDef;
        }
        /// <summary>
        /// Sets ac to the remaining defense as a whole percentage of maxArmor: head 30, body 20 and
        /// boom 0 out of 100 give 50, and a maxArmor of 0 or below gives 0.
        /// </summary>
        public static void CalculateAC(FightPlayerData player)
        {
            if (player == null)
            {
                return;
            }
            if (player.maxArmor <= 0)
            {
                player.ac = 0;
            }
            else
            {
                player.ac = (int)((player.headDef + player.bodyDef + player.boomDef) * 100f / player.maxArmor);
            }
        }

        public static void AddToLastHitPosList(Vector3 p)
        {
            lastHitPos.Add(p);
        }

        public static void ClearLastHitPos()
        {
            lastHitPos.Clear();
        }

        /// <summary>
        /// Applies a received damage payload to the hurt player hurterID and fills killer and
        /// hurter for the damage record. Returns false without changing anything when that player
        /// is dead or in god mode, and true otherwise.
        /// </summary>
        public static bool ParseKillAndHurterByDodamage(ref object[] data, int hurterID, ref PlayerDMG killer, ref PlayerDMG hurter,Callback<bool,int,FightPlayerData> onSendResult = null)
        {
            FightPlayerData player = playerCache.GetPlayer(hurterID);
            FightPlayerData p2 =playerCache.GetPlayer((int)data[6]);
            if (player.isDead || player.god)
            {
                return false;
            }

            #region remote player update
            BasicController bc = BasicController.Get(hurterID);
            hurter.ownerID = player.ownerID;
            hurter.ishead = (bool)data[4];
            // Slot 0 is read here as the player's HP after the hit: 100 HP now and a slot value of
            // 60 give a dmg of 40, and 0 or below counts as a kill.
            hurter.dmg = player.curHp - (int)data[0];
            hurter.team = player.team;
            hurter.name = player.playerName;

            killer.ownerID = (int)data[6];

            killer.wponID = (int)data[5];
            // A weapon ID of -1 on a non-UAV hit is replaced by form1 of the attacker's equipped
            // container.
            if (data.Length > 10 && (byte)data[9] == 0 && killer.wponID==-1)
            {
                FightPlayerData pd = FightPlayerDataManager.Inst.GetPlayer(killer.ownerID);
                killer.wponID = EquipTool.GetEquipcontainerDataByID(pd.wponID).form1;
            }
                if (p2 != null)
                {
                    killer.team = p2.team;
                    killer.name = p2.playerName;
                    killer.CountryFlagId = p2.countryflag;
                }
            bool isUavHurted = false;
            // Slots 9 and 10 are only read when the array is longer than 10, and slots 12 and 13
            // only when it is long enough, so shorter payloads still parse.
            if (data.Length>10)
            {
                if ((byte)data[9] == 1 && p2 != null)
                {
                    BasicController ctrl = BasicController.Get(p2.ownerID);
                    
                    // For UAV hits the killer's UAV weapon ID comes from the attacker's
                    // UavController.
                    killer.uavWponID = ((UavController)(ctrl.uav)).UavData.id;
                }
                isUavHurted = (byte)data[10] == 1;
            }
            
            bool isKill = (int)data[0] <= 0;
            if(data.Length>12)
                hurter.deadType=(DeadType)(byte)data[12];
            if(data.Length>13)
                hurter.isPenetration = (bool)data[13];
            // A hit on the player's UAV changes only the UAV's HP; otherwise the player's HP, all
            // three defense values and ac are updated.
            if (!isUavHurted)
            {
                player.curHp = (int)data[0];
                player.SetDef(new int[3] { (int)data[1], (int)data[2], (int)data[3] });

                playerCache.CalculateAC(player.ownerID);
                // Damage records are not updated in the Pve, Moba and ArkNew game modes.
                if (PhotonTool.lastRoomData.gameMode != "Pve" && PhotonTool.lastRoomData.gameMode != "Moba" && PhotonTool.lastRoomData.gameMode != "ArkNew")
                {
                    FightDMGMgr.Inst.UpdateRecord(killer, hurter,isKill);
                }
            }
            else
            {
                UavFightData uavData =UavFightDataManager.Inst.GetUavData(bc.uav.ID);
                uavData.curHp = (int)data[0];
            }
            #endregion

            // The callback only runs for a kill made by the local player.
            if (isKill && PhotonNetwork.player.ID == killer.ownerID)
            {
                if (onSendResult != null)
                {
                    onSendResult(hurter.ishead, killer.wponID,player);
                }
            }

            EventNotify.Broadcastmsg((ushort)FightEvent.UPDATE_PM);
            return true;
        }

        /// <summary>
        /// Packs one movement frame into the shared stream: five bytes of ID and blend state, the
        /// recoil move target, the rotation target euler angles and the frame count.
        /// </summary>
        public static byte[] RPCMove(FightController ctrl, int framcount)
        {
            NewAnimBlend.AnimDataThirdBlend blendData =ctrl.blend;
            stream.SetLength();
            // Each value is cast to byte, so only the low 8 bits of the controller ID and the
            // blend fields are sent.
            byte[] datas = new byte[5] { (byte)ctrl.ID,(byte)blendData.walkType,(byte)blendData.weaponType,
            (byte)blendData.standType,(byte)blendData.dir};
            stream.SendNext(datas);

            stream.SendNext(ctrl.recoil.move.target);

            stream.SendNext(ctrl.recoil.rotate.targEuler);//Vector3
            stream.SendNext(framcount);//int
            UnityEngine.Debug.Log("RPCMove >> " + stream.GetBuffer().ToLog());

            return stream.GetBuffer();
        }

        /// <summary>
        /// Single stream reused by every RPCMove call; it is reset with SetLength at the start of
        /// each call.
        /// </summary>
        static CombatStream stream = new CombatStream();

        /// <summary>
        /// Scratch map from Suitid to the equipment IDs in that group, cleared and refilled on each
        /// GetSuitId call.
        /// </summary>
        static Dictionary<int, List<int>> dic = new Dictionary<int, List<int>>(2);
        /// <summary>
        /// 通过武器包获取套装ID
        /// </summary>
        /// <returns></returns>
        public static int GetSuitId()
        {
            // With no weapon packages an empty list is used, which leads to suit 0; otherwise the
            // package of the selected equipment list is read.
            Dictionary<int, List<int>> dbA = PlayerWponPackge.GetPlayerWponPackge();
            List<int> listA = dbA.Count == 0 ? new List<int>() : PlayerWponPackge.GetPlayerWponPackge()[GameProData.Inst().equipList.Select];

            int[] wponPackage = new int[listA.Count];

            for (int i = 0; i < listA.Count; i++)
            {
                int id = listA[i];
                CSEquipData csdb = EquipTool.GetCSEquipDataByServerID(id);
                // Entries with no equipment data keep 0 in their slot of the array.
                if (csdb == null)
                {
                    continue;
                }
                wponPackage[i] = csdb.vXmlId;
            }
            int suitID = GetSuitId(ref wponPackage);

            return suitID;
        }

        /// <summary>
        /// Groups the container IDs by Suitid and returns the suitid of the first group, in
        /// dictionary order, that holds at least the suit's num pieces; returns 0 when none
        /// qualifies or the array is empty.
        /// </summary>
        public static int GetSuitId(ref int[] wponPackage)
        {
            dic.Clear();
            int count = wponPackage.Length;

            int id = -1;
            for (int i = 0; i < count; i++)
            {
                id = wponPackage[i];
                Equipcontainer eq = EquipTool.GetEquipcontainerDataByID(id);
                if (eq != null)
                {
                    if (!dic.ContainsKey(eq.Suitid))
                    {
                        dic.Add(eq.Suitid, new List<int>(4));
                    }
                    dic[eq.Suitid].Add(id);
                }
            }

            IDictionaryEnumerator iter = dic.GetEnumerator();
            while (iter.MoveNext())
            {
                Suit suit = VirtualData.Inst.suit.GetDataByID((int)iter.Key);
                if (suit != null && suit.num <= ((List<int>)iter.Value).Count)
                {
                    return suit.suitid;
                }
            }
            return 0;
        }

        /// <summary>
        /// 以武器包里的各个武器为单位刷新套装
        /// </summary>
        public static void RefreshWponPackageSuit()
        {
            RefreshWponPackageSuit(GetSuitId());
        }

        /// <summary>
        /// Stores suit as SuitID, rebuilds every weapon in the local cache with it and then
        /// broadcasts REFRESH_WPON once.
        /// </summary>
        public static void RefreshWponPackageSuit(int suit)
        {
            SuitID = suit;
            IDictionaryEnumerator iter =firstCache.tempDic.GetEnumerator();
            while (iter.MoveNext())
            {
                FightRunData fightData = iter.Value as FightRunData;
                RefreshWponPackageSuit(fightData, SuitID);
            }
            EventNotify.Broadcastmsg((ushort)CombatEvent.REFRESH_WPON);
        }

        /// <summary>
        /// Rebuilds each form of wpon from a fresh copy of its attribute row, so bonuses never pile
        /// up over repeated calls. A negative suit is computed first; with a suit above 0 the suit
        /// group bonus is loaded and the cartridge reset before the upFspeed and PVE additions.
        /// </summary>
        public static void RefreshWponPackageSuit(FightRunData wpon,int suit)
        {
            if (suit < 0)
            {
                suit = GetSuitId();
            }

            int count = wpon.FormCount;
            for (int i = 0; i < count; i++)
            {
                CombatForm combatFormData = wpon.GetCombatFormByIndex(i);
                object[] dataFromCache = EquipTool.GetEquipattributeDataByID(combatFormData.Primary.dyn.att.id).CopyTo();
                if (suit > 0)
                {
                    //load suit addition
                    CombatAddition.GetSuitGroup(ref dataFromCache, suit, combatFormData.ui.id);
                    //copy suit addition to data
                    combatFormData.Primary.dyn.att.CopyFrom(dataFromCache);
                    combatFormData.Primary.dyn.OnCombatRunningCartridge();
                }
                // The value at index 6 is scaled by upFspeed and truncated to an integer.
                dataFromCache[6] = (int)((int)dataFromCache[6] * uavAdd.upFspeed);
                CombatAddition.PVEDamageAddition(combatFormData.Primary.dyn.att, ref dataFromCache);
                //copy player addition to data
                combatFormData.Primary.dyn.att.CopyFrom(dataFromCache);
            }

            // Without a suit, a throwing weapon starts again from a fresh copy of each form's row
            // and adds the vip grenade count to index 8; any other weapon gets the upFspeed and
            // PVE additions again and a cartridge reset.
            if (suit <= 0)
            {
                WponSoft wsoft=(WponSoft)wpon.curForm.ui.weaponsoft;
                if (wsoft == WponSoft.Throw)
                {
                    Vipprivilege vipp = PlayerWponPackge.vipP;
                    if (vipp != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            CombatForm combatFormData = wpon.GetCombatFormByIndex(i);
                            object[] dataFromCache = EquipTool.GetEquipattributeDataByID(combatFormData.Primary.dyn.att.id).CopyTo();
                            dataFromCache[8] = (int)dataFromCache[8] + vipp.vipgrenades;
                            combatFormData.Primary.dyn.att.CopyFrom(dataFromCache);
                            combatFormData.Primary.dyn.OnCombatRunningCartridge();
                        }
                    }
                }
                else
                {
                    //load player addition
                    for (int i = 0; i < count; i++)
                    {
                        CombatForm combatFormData = wpon.GetCombatFormByIndex(i);
                        object[] dataFromCache = EquipTool.GetEquipattributeDataByID(combatFormData.Primary.dyn.att.id).CopyTo();
                        dataFromCache[6] = (int)((int)dataFromCache[6] * uavAdd.upFspeed);
                        CombatAddition.PVEDamageAddition(combatFormData.Primary.dyn.att, ref dataFromCache);
                        //copy player addition to data
                        combatFormData.Primary.dyn.att.CopyFrom(dataFromCache);
                        combatFormData.Primary.dyn.OnCombatRunningCartridge();
                    }
                }
            }
        }

        public static bool IsMeleeWeapon(int logicType)
        {
            //近战 = 4 刀, 16拳, 17钢锯, 21匕首
            if(logicType == 4 || logicType == 16 || logicType == 17 || logicType == 21)
                return true;
            
            return false;
        }

        /// <summary>
        /// Refreshes a single weapon only when its container's Suitid equals the stored SuitID; any
        /// other weapon is left as it is, and no event is sent.
        /// </summary>
        public static void RefreshWponPackageSuit(FightRunData wpon)
        {
            Equipcontainer eqData = EquipTool.GetEquipcontainerDataByID(wpon.baseID);
            if (eqData.Suitid == SuitID)
            {
                RefreshWponPackageSuit(wpon, SuitID);
                EventNotify.Broadcastmsg((ushort)CombatEvent.REFRESH_WPON);
            }
        }
    }
}
