/*
 * Runs the locally controlled player's combat behaviour on top of a FightController. The
 * constructor builds net sync and RPC helpers. Init subscribes die, weapon, damage and fall
 * handlers on the notify bus, and Clear removes them again, so the two calls must stay paired.
 * OnUpdate refreshes the recoil target and the animation pose each frame. Reborn restores skin,
 * buffs, drone and weapons from a server object[] payload, then fires born skills. Weapon switches
 * are queued as transactions on _ctrl.txn rather than applied at once, and hits become damage
 * argument arrays broadcast on the target's notify.
 */
using System;
using System.Collections.Generic;
using Broadcast;
using Combat.Controller.Net;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using static Combat.Data.CombatForm;
using Combat.SkinMgr.Model;
using Combat.UAV;
using Fighting;
using UnityEngine;
using Combat.Game;

namespace Combat.Controller.Behaviour
{
    public class CombatBehaviourFirst : CombatBehaviourBasic
    {
        /// <summary>
        /// Owning controller, taken from the MonoBehaviour given to the constructor; almost every
        /// method reads its state through this reference.
        /// </summary>
        private FightController _ctrl;
        private CombatNetSyncFirst _sync;
        private CombatNetRpcFirst _rpc;
        private CombatPlayer _player;
        private NewAnimBlend.AnimDataThirdBlend _blend;

        public CombatNetSyncFirst sync
        {
            get
            {
                return _sync;
            }
        }

        public CombatNetRpcFirst rpc
        {
            get
            {
                return this._rpc;
            }
        }

        /// <summary>
        /// Jumping flag from the previous OnFall call, used when landing to decide whether fall
        /// audio plays.
        /// </summary>
        private bool _jumping;
        /// <summary>
        /// Refreshed each frame from the blend and motor, and used to map the current logic form to
        /// a blend weapon type.
        /// </summary>
        Combat.Controller.AnimatorStateMachine.AnimatorThirdPose pose = new Combat.Controller.AnimatorStateMachine.AnimatorThirdPose();
        /// <summary>
        /// Last position reported while falling; on landing the drop height is measured from it.
        /// </summary>
        Vector3 tem = Vector3.zero;

        /// <summary>
        /// Player and blend references are copied from the controller here, so a later reassignment
        /// on the controller is not seen by this behaviour.
        /// </summary>
        public CombatBehaviourFirst(EventNotifyBase<ushort> notify, MonoBehaviour mono)
            : base(notify, mono)
        {
            _ctrl = mono as FightController;
            _sync = new CombatNetSyncFirst(_notify, _ctrl);
            _rpc = new CombatNetRpcFirst(_notify, _ctrl);
            _player = _ctrl.player;
            _blend = _ctrl.blend;
        }

        public override void Init()
        {
            // Keeps Init idempotent; Clear resets the flag so Init can run again after it.
            if (_isInit)
                return;
            _isInit = true;

            this._sync.Init();
            this._rpc.Init();

            // Each add must have a release in Clear with the same generic signature and handler,
            // or the handler stays subscribed.
            if (this._notify != null)
            {
                this._notify.add(NTDefine.Die, this.Die);
                this._notify.add<FightRunData>(NTDefine.AddAndSelectWpon, this.AddAndSelectWpon);
                this._notify.add<RaycastHit, object[]>(NTDefine.UAVDoDamage, this.UAVDoDamage);
                this._notify.add<RaycastHit, CombatFormUnit>(NTDefine.DoDamage, this.DoDamage);
                this._notify.add<Equipcontainer, EquipformType>(NTDefine.SelectWeapon, this.SelectWponByNotify);
                this._notify.add<bool, Vector3, bool>(NTDefine.OnFall, this.OnFall);

            }
        }

        /// <summary>
        /// Undoes Init: sync and rpc are cleared first, then every handler added in Init is
        /// released.
        /// </summary>
        public override void Clear()
        {
            this._sync.Clear();
            this._rpc.Clear();

            if (this._notify != null)
            {
                this._notify.release(NTDefine.Die, this.Die);
                this._notify.release<FightRunData>(NTDefine.AddAndSelectWpon, this.AddAndSelectWpon);
                this._notify.release<RaycastHit, object[]>(NTDefine.UAVDoDamage, this.UAVDoDamage);
                this._notify.release<RaycastHit, CombatFormUnit>(NTDefine.DoDamage, this.DoDamage);
                this._notify.release<Equipcontainer, EquipformType>(NTDefine.SelectWeapon, this.SelectWponByNotify);
                this._notify.release<bool, Vector3, bool>(NTDefine.OnFall, this.OnFall);

            }

            _isInit = false;
        }

        internal override void SyncHandAnim(Enum.AnimState animState)
        {
        }

        public override void OnUpdate()
        {
            if (this._ctrl == null)
            {
                return;
            }
            // Keeps the recoil move target on the controller's current self position every frame.
            this._ctrl.recoil.move.target = this._ctrl.self.position;
            pose.RefreshPose(_blend, _ctrl.motor);
            // Without a current logic the blend keeps whatever weapon type it had before.
            if (_ctrl.currLogic != null)
            {
                _blend.weaponType = pose.GetWeaponType(_ctrl.currLogic.form);
            }
        }

        /// <summary>
        /// 英雄重生
        /// 重设参数
        /// </summary>
        /// <param name="skinID"></param>
        /// <param name="wponpackge"></param>
        /// <param name="data"></param>
        public override void Reborn(int skinID, object[] data, int[] wponpackge)
        {
            Brivabex.Console.Log(string.Format("PhotonLog FightController First Reborn Start"));
            //一、模块：
            _ctrl.motor.enabled = true;
            _ctrl.blend.isDie = false;

            #region 二、数据不需要Sync:
            _ctrl.skin.curID = skinID;
            _ctrl.effect.OnReborn();
            //不在禁止跳跃区域：
            _ctrl.InStandAndJumpLimitArea = false;
            //复位发射音源挂点到武器相机：
            CombatAudio.Inst.transform.parent = _ctrl.look.wponcamera.transform;
            ExpandTools.Reset(CombatAudio.Inst.transform);
            #endregion

            #region 三、Sync数据：
            _ctrl.txn.selectwpon.Clear();
            _ctrl.notify.broadcast(NTDefine.addCrossHair);

            //data：
            if (data != null)
            {
                Brivabex.Console.Log(string.Format("PhotonLog FightController First Reborn:{0}", data.ToLog()));
                // Index 12 holds the reborn state when the payload is longer than 12 entries;
                // otherwise NORMAL is used. A 12-entry payload gives NORMAL, a 13-entry one reads
                // data[12], which must be a boxed byte for the unboxing cast to succeed.
                var rs = data.Length > 12 ? (byte)data[12] : (int)Enum.RebornState.NORMAL;
                #region 清空当前Limit游戏中限制重生后清除limit的数值
                // Limits and all buffs are cleared before Sync_Reborn applies the payload, so the
                // restored state starts empty.
                LimitManager.Instace.Clear();
                #endregion
                #region 清空全部的buff
                Other.BufferTotalAddition.Instance.Clear();
                EventNotify.Broadcastmsg((ushort)ModeEvent.ClearBufferState);
                // Broadcasts AddBuff with a null payload right after the buff totals are cleared.
                EventNotify.Broadcastmsg<Uavbuffdata>((ushort)ENotifyEvent.AddBuff, null);
                #endregion
                // Applies the payload to the skin for this owner, using the reborn state chosen
                // above.
                CombatTool.Sync_Reborn(_player.ownerID, _ctrl.skin, data, (Enum.RebornState)rs);

                _ctrl.skinMgr.lastSkin.Clear();
                _ctrl.recoil.move.target = _ctrl.self.position;
                _ctrl.motor.ResetParameter();
                FightPlayerData playerData = FightPlayerDataManager.Inst.GetPlayer(_ctrl.ID);

                if (data != null)
                {
                    // Sends the same payload on to other clients through the RPC helper.
                    rpc.RPC_Reborn(data);
                }

                // Indices 8 to 11 hold the drone ID, the two drone identifiers and the buff
                // length. A payload shorter than 12 skips these reads.
                if (data.Length > 11)
                {
                    // Each value is unboxed with (int), so these slots must hold boxed ints.
                    int uavID = (int)data[8];
                    int uavGID = (int)data[9];
                    int uavUID = (int)data[10];
                    int buffLength = (int)data[11];
                    object[] uavdata = new object[4];
                    uavdata[0] = uavID;
                    uavdata[1] = uavGID;
                    uavdata[2] = uavUID;
                    if (_ctrl.uav != null)
                    {
                        // An existing drone is kept only when its ID equals the payload's uavUID;
                        // otherwise it is cleared and nulled before CreateUav runs.
                        if (_ctrl.uav.ID != uavUID)
                        {
                            _ctrl.uav.Clear();
                            _ctrl.uav = null;
                        }
                    }
                    uavdata[3] = buffLength;
                    // A uavID of -1 means no drone: RemoveXSQuanAndCD is broadcast with {-1}, and
                    // CreateUav also creates nothing for -1.
                    if (uavID == -1)
                    {
                        EventNotify.Broadcastmsg((ushort)ModeEvent.RemoveXSQuanAndCD, new int[] { -1 });
                    }
                    CreateUav(uavdata);
                }

            }

            #region 四、瞄准镜皮肤数据变化：
            //FC自己的武器：
            PlayerWponCache wC = wponMgr.Get(_player.ownerID);
            // The local weapon cache is refreshed from wponpackge even when data is null.
            if (wC != null)
            {
                wC.Reflash(wponpackge);
                CombatTool.RefreshWponPackageSuit();
            }
            #endregion

            #region 五、MOT战场模式下是否有强制装备的武器？
            // Reapplies the controller's current control mode after the weapons are refreshed.
            ChangeCtrlMode(_ctrl.ctrlMode);
            #endregion

            TriggerBornSkill();
            TriggerVipAdd();

            if (_ctrl.tfVRRotate != null)
            {
                _ctrl.tfVRRotate.localEulerAngles = Vector3.zero;
            }
            #endregion
            // Sent last in Reborn; TriggerVipAdd may already have sent a SkillTrigger with its own
            // value.
            CustomEventManager.SendToServer(NetCode.SkillTrigger, new object[] { -1 });
        }

        /// <summary>
        /// 陀螺仪开镜
        /// </summary>
        /// <param name="state"></param>
        /// <param name="scnFov"></param>
        /// <param name="wponFov"></param>
        public override void OnSnipeOpenClose(EFOVState state, int scnFov, int wponFov)
        {
            // Packs the state as an int, followed by the scene and weapon fields of view.
            rpc.Rpc_SnipeState(new object[] { (int)state, scnFov, wponFov });
        }

        public override void CreateUav(object[] data)
        {
            // data[0] is the drone type; nothing is created for -1 or outside UAV mode, and the
            // factory may return null.
            int uavType = (int)data[0];
            if (uavType != -1 && PhotonTool.IsInUavMode())
            {
                _ctrl.uav = UAVFactory.Select(_ctrl, data);
                if (_ctrl.uav != null)
                {
                    _ctrl.uav.Reborn();
                }
            }
        }

        private void TriggerVipAdd()
        {
            Vipprivilege privilege = PlayerWponPackge.vipP;
            // Only a privilege whose data2 is positive triggers a skill, and that value is sent as
            // the skill argument.
            if (privilege != null && privilege.data2 > 0)
            {
                CustomEventManager.SendToServer(NetCode.SkillTrigger, new object[] { privilege.data2 });
            }
        }

        private void TriggerBornSkill()
        {
            // Broadcasts TriggerBornSkill, then collects innate FightBorn drone skills from
            // equipment and one fight item and broadcasts them with InitUAV. Character skills and
            // the Born skill trigger follow.
            _notify.broadcast(NTDefine.TriggerBornSkill);
            List<int> uavSkills = new List<int>();
            Dictionary<int, List<int>> wponsDic = PlayerWponPackge.GetPlayerWponPackge();
            // Entries are read by the keys 0 to Count-1, so the package dictionary is expected to
            // use consecutive keys starting at 0.
            for (int i = 0; i < wponsDic.Count; i++)
            {
                List<int> wponList = PlayerWponPackge.GetPlayerWponPackge()[i];
                for (int j = 0; j < wponList.Count; j++)
                {

                    // Non-positive ids are skipped.
                    if (wponList[j] > 0)
                    {
                        CSEquipData equip = EquipTool.GetCSEquipDataByServerID(wponList[j]);
                        if (equip != null && equip.type == CUSTOMTYPE.EQUIP)
                        {
                            // Drone skills are read only from the Form1 primary attribute of each
                            // equipment entry.
                            Equipattribute equipattribute = EquipTool.GetEquipattributeByEquip(EquipTool.GetEquipcontainerDataByID(equip.vXmlId), EquipformType.Form1, EquipperformanceType.Primary);
                            int[] equipSkills = equipattribute.uavskill;
                            for (int n = 0; n < equipSkills.Length; n++)
                            {
                                Uavskilldata uavSkillData = XmlsManager.Inst.UavSkillToXData.GetDataByID(equipSkills[n]);
                                if (uavSkillData != null && uavSkillData.type == (int)SkillTriggerType.Innate && uavSkillData.Type1 == (int)SkillInnateType.FightBorn)
                                {
                                    uavSkills.Add(uavSkillData.id);
                                }
                            }
                        }
                    }
                }
            }

            //战斗道具的技能:
            foreach (var equip in ServerEquipData.Inst().ServerDataDic.Values)
            {
                // Only the fight item with this one id qualifies; its skill id comes from
                // triggerParam[0].
                if (equip.type == CUSTOMTYPE.FIGHTITEM && equip.vXmlId == 8050701)//uav技能商店道具
                {
                    Item item = XmlsManager.Inst.item.GetItemDataById(equip.vXmlId);
                    if (item != null)
                    {
                        Uavskilldata uavSkillData = XmlsManager.Inst.UavSkillToXData.GetDataByID(item.triggerParam[0]);
                        if (uavSkillData != null && uavSkillData.type == (int)SkillTriggerType.Innate && uavSkillData.Type1 == (int)SkillInnateType.FightBorn)
                        {
                            uavSkills.Add(uavSkillData.id);
                        }
                    }
                }
            }
            CombatTool.first.notify.broadcast<int[]>(NTDefine.InitUAV, uavSkills.ToArray());
            List<int> charSkills = new List<int>();
            // Character data is looked up by the current skin id, the skin type and this player's
            // team.
            Character character = SkinMgr.combatSkinCharacter.GetPlayerCharacterData(_ctrl.skin.curID, _ctrl.skin.Type, CombatTool.playerCache.GetPlayer(_ctrl.ID).team);
            if (character != null)
            {
                int[] charSkillArrInt = character.skillid;
                if (charSkillArrInt != null)
                {
                    for (int i = 0; i < charSkillArrInt.Length; i++)
                    {
                        // Non-positive skill ids are left out, so an all-zero skillid array
                        // broadcasts an empty array.
                        if (charSkillArrInt[i] > 0)
                        {
                            charSkills.Add(charSkillArrInt[i]);
                        }
                    }
                }
            }
            CombatTool.first.notify.broadcast<int[]>((ushort)8, charSkills.ToArray());
            // Born is sent after both skill lists have been broadcast.
            CombatTool.first.notify.broadcast<SkillActionType, object>(NTDefine.SkillTriggerLogic, SkillActionType.Born, null);

        }

        public override void Die()
        {
            //一、表现：
            _ctrl.motor.enabled = false;
            // The drone is only hidden here; Reborn decides later whether to keep or replace it.
            if (_ctrl.uav != null)
            {
                _ctrl.uav.Hide();
            }

            //二、数据：
            _ctrl.txn.selectwpon.Clear();
        }

        /// <summary>
        /// 20190129
        /// 新增坠落检测规则
        /// 1.允许小于开始计算坠落高度
        /// </summary>
        /// <param name="fallrunning"></param>
        /// <param name="currentpos"></param>
        /// <param name="jumping"></param>
        /// 
        public void OnFall(bool fallrunning, UnityEngine.Vector3 currentpos, bool jumping)
        {
            // Returns early for viVn in Ath mode on map "108" and in single missions; in those
            // cases _jumping is not updated either.
            if (LanguageManager.CurrentLanguage == Language.viVn && PhotonTool.lastRoomData.ModeType == FightModeType.Ath && PhotonTool.lastRoomData.mapId == "108") return;
            if (PhotonTool.IsInSingleMission()) return;
            if (fallrunning)
            {
                // Each falling call overwrites tem, so the last reported falling position becomes
                // the reference height.
                tem = currentpos;
            }
            else
            {
                var high = Mathf.Abs(currentpos.y - tem.y);
                // Landing is handled only when the new height is at or below the reference, or
                // within 0.001 of it.
                if (currentpos.y <= tem.y || high < 1.0e-3f)
                {
                    // Audio plays if the previous call was a jump or the drop exceeds 0.4, unless
                    // the player is slow-walking.
                    if (_jumping || high > 0.4f)
                    {
                        if (!_ctrl.motor.inputSlowWalk)
                        {
                            _ctrl.effect.PlayFallAudio();
                        }
                    }

                    // Damage is (drop - 4) * 5. A drop of 6 gives 10, a drop of 4.1 gives 0.5,
                    // which rounds up to 1, and drops of 4 or less deal none. Under viVn the value
                    // is multiplied by 6, so a drop of 6 gives 60.
                    var v = (high - 4f) * 5f;

                    if (LanguageManager.CurrentLanguage == Language.viVn)
                    {
                        v = v * 6;
                    }

                    if (Mathf.CeilToInt(v) > 0)
                    {
                        // The damage is self-inflicted and uses DeadType.Drop.
                        var arg = CombatTool.Rpc_DodamageCustom(_ctrl, Mathf.CeilToInt(v), 0, false, DeadType.Drop);
                        rpc.RPC_DoDamage(arg);
                    }

                }
            }
            // Recorded after the damage check so the next landing sees this call's jumping state.
            _jumping = jumping;
        }

        #region 切换武器
        /// <summary>
        /// 最终切枪的入口
        /// </summary>
        /// <param name="wponId"></param>
        /// <param name="formType"></param>
        public override void SelectWpon(int wponId, EquipformType formType = EquipformType.None)
        {
            // Resolves the run data by owner and id, then defers to the FightRunData overload.
            FightRunData data = GetCombatDataByID(_player.ownerID, wponId);
            SelectWpon(data, formType);
        }
        /// <summary>
        /// 最终切枪的入口
        /// </summary>
        /// <param name="wpon"></param>
        /// <param name="formType"></param>
        /// <param name="changeForm"></param>
        public override void SelectWpon(FightRunData wpon, EquipformType formType = EquipformType.None, bool changeForm = false)
        {
            if (wpon != null)
            {
                // A form is applied only when its integer value is below FormCount; None leaves
                // the current form unchanged.
                if (formType != EquipformType.None && wpon.FormCount > (int)formType)
                {
                    wpon.formType = formType;
                }
            }
            else
            {
                LogError("SelectWpon", " Data.FightRunData Equal null !! ");
                return;
            }
            // formType is already written to wpon above, so it stays changed even when Skip
            // prevents the transaction from being queued.
            if (_ctrl.txn.selectwpon.Skip()) { return; }
            // Queued as SelectWeapon_Common with formType and changeForm as extra arguments; the
            // switch itself happens when the transaction is processed.
            _ctrl.txn.Add(new CombatBehaviourTransaction.TXN(NTDefine.SelectWeapon_Common, wpon, new object[] { formType, changeForm }));
        }

        /// <summary>
        /// 最终切枪的入口
        /// </summary>
        /// <param name="equip"></param>
        /// <param name="formType"></param>
        public override void SelectWponByNotify(Equipcontainer equip, EquipformType formType = EquipformType.None)
        {
            if (equip == null)
            {
                LogError("SelectWpon", " Equipform Equal null !! ");
                return;
            }
            // The notify path passes changeForm true.
            FightRunData wpon = GetCombatDataByID(_player.ownerID, equip.id);
            SelectWpon(wpon, formType, true);
        }

        /// <summary>
        /// 最终切枪的入口
        /// </summary>
        /// <param name="equip"></param>
        /// <param name="formType"></param>
        public override void SelectWpon(Equipcontainer equip, EquipformType formType = EquipformType.None)
        {
            if (equip == null)
            {
                LogError("SelectWpon", " Equipform Equal null !! ");
                return;
            }
            // Builds fresh run data from the container instead of looking it up in the weapon
            // cache.
            FightRunData wpon = new FightRunData(equip);
            SelectWpon(wpon, formType);
        }
        #endregion

        #region 拾起和丢弃武器
        public override void PickupWpon(int ordeID)
        {
            // Pickup is refused while the weapon-select transaction says to skip.
            if (_ctrl.txn.selectwpon.Skip()) { return; }
            object[] arg = CombatTool.RPC_Pickup(ordeID);
            _notify.broadcast(NTDefine.Rpc_Pickup, arg);
        }

        public override void ThrowdownWpon(int wponID)
        {
            // The formless id is never thrown.
            if (wponID == Global.Formless)
            {
                return;
            }
            PlayerWponCache wC = wponMgr.Get(_player.ownerID);
            bool die = _ctrl.player.isDead;
            // While alive, a throw is refused when tempDic is empty; a dead player goes on.
            if (wC.tempDic.Count <= 0 && !die) { return; }//不能丢弃仅能进行的最后一件武器不能丢掉。
            FightRunData wponTmp = wC.GetWeaponAtHand(wponID);
            if (wponTmp == null) { return; }//无此武器

            FightRunData newWpon = null;
            if (wponTmp.curForm.Primary.perf != null)
            {
                if (wponTmp.curForm.Primary.perf.logictype1 == (int)WeaponCombatType.PHASER_Semi
                    || wponTmp.curForm.Primary.perf.logictype1 == (int)WeaponCombatType.BowSingle)
                {
                    // Semi-auto phaser and single bow weapons sync their dynamic data before being
                    // thrown.
                    wponTmp.SyncDynData();
                }
            }
            // Throws when the weapon is in hand and CanThrowGun allows it, or whenever weaponsoft
            // is 9.
            if ((wC.curWponSID == wponID && wC.CanThrowGun()) || wponTmp.curForm.ui.weaponsoft == 9) //当前手持直接丢弃
            {
                newWpon = wC.WillThrowWpon(wponID);
                if (!die) //角色死掉不选枪
                {
                    //换枪至前一把或者前一颗手雷
                    if (wC.lastWponSID > 0)
                    {
                        wC.ChangeHandToWeapon(wC.lastWponSID);
                    }
                    else if (wC.lastGrenadeSID > 0)
                    {
                        wC.ChangeHandToWeapon(wC.lastGrenadeSID);
                    }
                    SelectWpon(wC.curWeaponItem);
                }
            }
            else if (!die) //角色死掉不丢弃
            {
                // When the throw is refused and the player is alive, only a tip popup is shown.
                AppStart.AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText(LanguageKey.FIGHT_TIP_BATTLEEXCEPTION));
            }
            // newWpon stays null when no throw branch ran; the overload stops when RPC_ThrowWpon
            // returns null.
            ThrowdownWpon(newWpon);
        }

        public void ThrowdownWpon(FightRunData wpon, bool isDead = false)
        {
            object[] arg = CombatTool.RPC_ThrowWpon(wpon, _ctrl, isDead);
            if (arg == null) { return; }
            // Slot 6 is overwritten with the throw direction: forward rotated by the recoil target
            // rotation, then by the controller rotation.
            arg[6] = _ctrl.transform.rotation * _ctrl.recoil.rotate.targQua * Vector3.forward;
            _notify.broadcast(NTDefine.Rpc_ThrowWpon, arg);
        }
        #endregion

        public override void AddAndSelectWpon(FightRunData wpon)
        {
            // Weapons with weaponsoft 9 are not added at all.
            if (wpon.curForm.ui.weaponsoft == 9)
            {
                return;
            }
            // Adding can evict a weapon from the hand, and an evicted weapon is thrown down.
            FightRunData removedWpon = wponMgr.Get(_player.ownerID).AddWeaponAtHandAndThrow(wpon);
            if (removedWpon != null)
            {
                ThrowdownWpon(removedWpon);
            }
            wponMgr.Get(_player.ownerID).ChangeHandToWeapon(wpon.baseID);

            SelectWpon(wpon);
        }

        public void DoDamage(RaycastHit hit, CombatFormUnit unit)
        {
            // ShootHit is broadcast before the null check, so mode listeners also see misses.
            ModeNotify.Broadcastmsg(Combat.Game.ModeEvent.ShootHit, hit, unit);
            if (hit.transform == null) { return; }
            // A hit whose root is tagged Uav damages the drone's controller, with distance
            // measured from self to the hit transform.
            if (hit.transform.root.gameObject.CompareTag("Uav"))
            {
                UavController uavCtrl = UavManager.Instance.Get(hit.transform.root);
                BasicController ctrl = uavCtrl.BasicCtrl;
                object[] arg = CombatTool.Rpc_DoDamage(ctrl, unit, null, (_ctrl.self.position - hit.transform.position).magnitude, true);
                if (arg != null)
                {
                    object[] args = CombatTool.ShowNumEffect(hit, ctrl, arg, true);
                    BroadcastMsg.Instance.Broadcast(UIToolType.ShowNumEffect.ToString(), args);
                    // Slot 6 is set to the attacker ID after ShowNumEffect has built its
                    // arguments.
                    arg[6] = _ctrl.ID;
                    ctrl.notify.broadcast(NTDefine.Rpc_DoDamage, arg);
                }
                return;
            }
            Transform t = hit.transform.root;
            BasicController baseCtrl = BasicController.Get(t);
            if (baseCtrl == null || baseCtrl.notify == null) { return; }
            //已死亡、无敌或机器人不造成伤害
            var playerData = FightPlayerDataManager.Inst.GetPlayer(baseCtrl.ID);
            // No damage is dealt to dead, god-mode or bot players, or to controllers without
            // player data.
            if (playerData == null || playerData.isDead || playerData.god || playerData.IsBot)
            {
                return;
            }
            // Joint info from the hit transform is passed to damage calculation.
            CombatSkinPersonThird.JointInfo info = CombatTool.GetJointInfo(hit.transform);
            object[] arg1 = CombatTool.Rpc_DoDamage(baseCtrl, unit, info, (_ctrl.self.position - hit.transform.position).magnitude);
            if (arg1 != null)
            {
                object[] args = CombatTool.ShowNumEffect(hit, baseCtrl, arg1, true);
                BroadcastMsg.Instance.Broadcast(UIToolType.ShowNumEffect.ToString(), args);
                arg1[6] = _ctrl.ID;
                // HitTarget skill logic fires only for player hits, not for drone hits.
                _ctrl.notify.broadcast<SkillActionType, object>(NTDefine.SkillTriggerLogic, SkillActionType.HitTarget, baseCtrl);
                baseCtrl.notify.broadcast(NTDefine.Rpc_DoDamage, arg1);
            }
        }

        public void UAVDoDamage(RaycastHit hit, object[] uavdata)
        {
            // UavShootHit is broadcast before any check, as ShootHit is in DoDamage.
            ModeNotify.Broadcastmsg(Combat.Game.ModeEvent.UavShootHit, hit, uavdata);
            if (hit.transform == null) { return; }
            Transform t = hit.transform.root;
            BasicController baseCtrl = BasicController.Get(t);
            if (baseCtrl == null || baseCtrl.notify == null) { return; }
            //已死亡、无敌或机器人不造成伤害
            var playerData = FightPlayerDataManager.Inst.GetPlayer(baseCtrl.ID);
            if (playerData == null || playerData.isDead || playerData.god || playerData.IsBot)
            {
                return;
            }
            CombatSkinPersonThird.JointInfo info = CombatTool.GetJointInfo(hit.transform);
            object[] arg1 = CombatTool.Rpc_UAVDoDamage(baseCtrl, uavdata, info, false);
            if (arg1 != null)
            {
                object[] args = CombatTool.ShowNumEffect(hit, baseCtrl, arg1, false);
                // When uavdata has a fifth entry equal to fightHurt, which must be a boxed byte,
                // it is copied into slot 12 and the number effect is rebuilt with true.
                if (uavdata.Length >= 5 && (byte)uavdata[4] == BleedingConst.fightHurt)
                {
                    arg1[12] = uavdata[4];
                    args = CombatTool.ShowNumEffect(hit, baseCtrl, arg1, true);
                }
                BroadcastMsg.Instance.Broadcast(UIToolType.ShowNumEffect.ToString(), args);
                // Slot 6 receives the attacker ID just before the damage is broadcast on the
                // target's notify.
                arg1[6] = _ctrl.ID;

                baseCtrl.notify.broadcast(NTDefine.Rpc_DoDamage, arg1);
            }
        }
    }


}
