/*
 * Handles synchronised combat events for the locally controlled player on top of
 * CombatNetSyncThird. Init subscribes handlers for weapon pickup, weapon throw, damage, flash time
 * and the realtime stream, and caches blend and recoil data from the notifier. Clear unsubscribes
 * the same five handlers. Reborn, hand animation and weapon selection are overridden with empty
 * bodies, so those events have no effect here. Damage events lead either to a hit reaction or to a
 * death sequence that may drop the main weapon and decides whether the player can revive.
 */
using System;
using UnityEngine;
using System.Linq;
using Combat.Enum;
using Combat.Controller;
using Combat.Game;

namespace Combat.Controller.Net {
    public class CombatNetSyncFirst : CombatNetSyncThird {
        public CombatNetSyncFirst(EventNotifyBase<ushort> notify, FightController ctrl)
            : base(notify, ctrl) { }


        //处理远程事件回调
        public override void Init() {
            if(_notify != null)
            {
                _notify.add<object[]>((ushort)InternalNet.Sync_PickupWpon, Sync_PickupWpon);
                _notify.add<object[]>((ushort)InternalNet.Sync_ThrowWpon, Sync_ThrowWpon);

                _notify.add<object[]>((ushort)InternalNet.Sync_DoDamage, Sync_DoDamage);
                
                _notify.add<object[]>((ushort)InternalNet.Sync_FlashTime, Sync_FlashTime);

                _notify.add<CombatStream>((ushort)InternalNet.Rpc_RealtimeSynchronization, OnRealtimeSynchronizationWirte);

                // broadcastFun returns whatever answers these keys at Init time. The recoil lookup
                // runs twice, once for rotate and once for move, and Clear does not reset the
                // cached fields.
                _blend = _notify.broadcastFun<NewAnimBlend.AnimDataThirdBlend>((ushort)EventKey.GetBlend1stData);
                _rotate = _notify.broadcastFun<Data.Recoil>((ushort)EventKey.GetRecoil).rotate;
                _move = _notify.broadcastFun<Data.Recoil>((ushort)EventKey.GetRecoil).move;

            }
        }


        
        public override void Clear() {
            if(_notify != null)
            {
                _notify.release<object[]>((ushort)InternalNet.Sync_PickupWpon, Sync_PickupWpon);
                _notify.release<object[]>((ushort)InternalNet.Sync_ThrowWpon, Sync_ThrowWpon);

                _notify.release<object[]>((ushort)InternalNet.Sync_DoDamage, Sync_DoDamage);
                _notify.release<object[]>((ushort)InternalNet.Sync_FlashTime, Sync_FlashTime);

                _notify.release<CombatStream>((ushort)InternalNet.Rpc_RealtimeSynchronization, OnRealtimeSynchronizationWirte);
            }
        }

        //接受到服务器的广播
        //更新复活
        public override void Sync_Reborn(object[] data) { }

        //更新手势动作
        public override void Sync_HandAnim(object[] data) { }

        //更新穿v改变
        public override void Sync_SelectWpon(object[] data) { }


        #region For Event 拾取武器 扔掉武器  造成伤害

        public override void Sync_PickupWpon(object[] data) {
            // data[0] must be a boxed int drop key. A key the drop manager cannot pick up returns
            // null, and the handler leaves before resetting the pickup counters.
            int key = (int)data[0];
            Combat.Drop.DropManager dm = ModeNotify.BroadcastmsgFun<Combat.Drop.DropManager>(ModeEvent.GetDropMgr);
            Data.FightRunData cd = dm.wpon.Pickup(key);
            if(cd == null) {
                return;
            }
            // Both pickup counters are cleared only after a successful pickup. Then the weapon is
            // added and selected, the suit and every cached entry in firstCache.tempDic are
            // refreshed, and the count update is broadcast.
            _ctrl.PickUpWponIng = 0;
            _ctrl.PickUpWponWill = 0;
            _ctrl.current.AddAndSelectWpon(cd);
            CombatTool.RefreshWponPackageSuit(cd);
            foreach(var datas in CombatTool.firstCache.tempDic.Values)
            {
                datas.RefreshData();
            }
            EventNotify.Broadcastmsg((ushort)EventKey.RefreshCurWponCount);

        }

        public override void Sync_ThrowWpon(object[] data) {
            base.Sync_ThrowWpon(data);
        }

        public override void Sync_DoDamage(object[] data) {
            // Two pooled PlayerDMG objects are filled by ParseKillAndHurterByDodamage. runData1 is
            // read as the attacker through its ownerID and wponID, and both objects are released
            // at the end on every path.
            PlayerDMG runData = PlayerDMG.New();
            PlayerDMG runData1 = PlayerDMG.New();
            
            bool kill = false;
            
            kill = ParseKillAndHurterByDodamage(ref data, ref runData1, ref runData);
            
            Combat.Data.CombatPlayer cp = _ctrl.player;
			
			//死亡时是否能复活
			bool _isCanReborn = false;
			// data[10] is optional; only a boxed byte equal to 1 marks the death as revivable,
			// which then skips both the hit and death branches below.
			if(data.Length > 10)
				_isCanReborn = (byte)data[10] == 1 ? true : false;
            
            //扣血量
            int v = (int)data[0];
            // The branches are exclusive and checked in order: revivable, then damage above zero,
            // then kill. So a positive v takes the hit branch even when kill is true, and zero
            // damage without a kill does nothing.
            if(_isCanReborn)
            {
				
			}else if(v > 0)
            {
                //客户端用于处理攻击方向的
                BasicController perCtrl = BasicController.Get(runData1.ownerID);
                // Vector3.Angle gives 0 to 180 degrees between this controller's forward and the
                // direction to the attacker. The result is multiplied by
                // UITools.CheckIsLeftOrRight for the attacker relative to the scene camera before
                // the damage event is sent.
                float ang = Vector3.Angle(perCtrl.position - _ctrl.position, _ctrl.rotation * Vector3.forward);
                ang *= UITools.CheckIsLeftOrRight(_ctrl.look.scenecamera.transform, perCtrl.position);
                EventNotify.Broadcastmsg((ushort)EventKey.PlayerDamage, ang);
                
                _notify.broadcast((ushort)EventKey.Hited, runData1.ownerID);
                
                if(PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
                {
                    if(_notify != null)
                    {
                        Character v_char = SkinMgr.combatSkinCharacter.GetPlayerCharacterData(_ctrl.skin.curID, cp.InfType, cp.team);
                        // The character's values are scaled for speedWeaken: the three hs_ values
                        // by 0.01 and hs_dur by 0.001. For example, hs_val1 50 gives 0.5 and
                        // hs_dur 1500 gives 1.5.
                        CombatTool.firstAddition.speedWeaken.min = v_char.hs_val_min * 0.01f;
                        CombatTool.firstAddition.speedWeaken.val1 = v_char.hs_val1 * 0.01f;
                        CombatTool.firstAddition.speedWeaken.val2 = v_char.hs_val2 * 0.01f;
                        CombatTool.firstAddition.speedWeaken.value = v_char.hs_dur * 0.001f;
                    }
                }
                
                
                string[] hitSound = _ctrl.skinMgr.lastSkin.person.hitSound;
                if(hitSound != null) _notify.broadcast((ushort)EventKey.PlayerSound, EPlayerSoundType.Hited, hitSound[UnityEngine.Random.Range(0, hitSound.Length)]);
                
                // data[11] is optional and, when present, must be a boxed int, which is sent with
                // AddGrenade.
                if(data.Length > 11)
                {
                    EventNotify.Broadcastmsg((ushort)EventKey.AddGrenade, (int)data[11]);
                }
                
            }
            else if(kill)
            {
                FightController attactController = BasicController.Get(runData1.ownerID) as FightController;
                
                if(attactController != null) 
                    _notify.broadcast<SkillActionType, object>((ushort)EventKey.SkillIdentify, SkillActionType.Kill, null);
                

                //自动取走掉武器
                Combat.Data.PlayerWponCache pwCache = Combat.Data.PlayerWponManager.Inst.Get(firstOwnerID);
                
                // Outside Gunking, GkS and Mpe, dying during a playing round with a held weapon
                // that is not a bomb drops the main weapon, unless its issuper is 1. Gunking and
                // GkS instead send head-shot info with the attacker id and data[5], and Mpe does
                // neither.
                if(PhotonTool.lastRoomData.gameMode != "Gunking"
                    && PhotonTool.lastRoomData.gameMode != "GkS"
                    && PhotonTool.lastRoomData.gameMode != "Mpe")
                {
                    if(PhotonTool.roundState == RoundState.Playing && pwCache.curWeaponItem != null && pwCache.curWeaponItem.curForm.ui.weaponsoft != (int)WponSoft.Bomb) {
                        int throwWpon = pwCache.GetWponByWponSoft(WponSoft.Main);
                        if(throwWpon > 0) {
                            Data.FightRunData wpon = pwCache.GetWeaponAtHand(throwWpon);
                            if(wpon.curForm.ui.issuper != 1) _ctrl.current.ThrowdownWpon(throwWpon);
                        }
                    }
                }
                else if(PhotonTool.lastRoomData.gameMode == "Gunking" || PhotonTool.lastRoomData.gameMode == "GkS")
                {
                    EventNotify.Broadcastmsg((ushort)EventKey.OnHeadShotInfos, new object[] { runData1.ownerID, data[5] });
                }
                
                Broadcast.BroadcastMsg.Instance.Broadcast<string>(PLAYER_DAMAGE_MSG.MAIN_ROLE_DIE.ToString(), PhotonTool.lastRoomData.gameMode);

                //处理装备的重生  判断是否有可以满足重生的物件
                if(GTool.IsMonType(cp.InfType))
                {
                    // Revival rules for monster-type players: if CombatSelectWpon.Skip returns
                    // true for the weapon, revival is allowed. Otherwise a weapon whose ui
                    // weaponsoft is 3, or an attacker of type MonKiller, forbids revival with a
                    // tip. Anything else, including an equip id with no data, allows it.
                    if(!CombatSelectWpon.Skip(runData1.wponID)){

                        Equipform ef = EquipTool.GetEquipformDataByID(runData1.wponID);
                        Equipui ei = null;
                        if(ef != null)
                        {
                            ei = EquipTool.GetEquipuiDataByID(ef.uiid);
                        }
                        if(ei != null && ei.weaponsoft == 3)
                        {
                            cp.canReborn = false;
                            EventNotify.Broadcastmsg((ushort)EventKey.AddTips, LanguageManager.GetText(LanguageKey.FIGHT_INF_BIOCANREVIVE1), 0);
                        }
                        else
                        {
                            if(Fighting.FightPlayerDataManager.Inst.GetPlayer(runData1.ownerID).InfType == EInfType.MonKiller)
                            {
                                //杀手的黄色死亡柱
                                cp.canReborn = false;
                                EventNotify.Broadcastmsg((ushort)EventKey.AddTips, LanguageManager.GetText(LanguageKey.FIGHT_INF_BIOCANREVIVE2), 0);
                            }
                            else
                            {
                                cp.canReborn = true;
                            }
                        }
                    }
                    else
                    {
                        cp.canReborn = true;
                    }
                }
                
                // The EventKey value is narrowed to a byte and reused as a ModeEvent, so the two
                // enums must agree on that value.
                ModeNotify.Broadcastmsg((ModeEvent)((byte)EventKey.PlayerDie), runData, runData1);

                string[] dieSound = _ctrl.skinMgr.lastSkin.person.dieSound;
                if(dieSound != null) _notify.broadcast((ushort)EventKey.PlayerSound, EPlayerSoundType.Die, dieSound[UnityEngine.Random.Range(0, dieSound.Length)]);
            }
            
            PlayerDMG.Release(runData);
            PlayerDMG.Release(runData1);
            
        }


        #endregion
    }
}
