/*
 * Applies combat events and pose data received over Photon to one fighter, working through the
 * FightController it was built with. The Sync_* handlers unpack object[] payloads by fixed
 * positions and update the skin, weapons, the shared FightPlayerDataManager records, the animator
 * and effects. The serialize-view pair writes the local player's pose on every tick and reads
 * remote poses into the shared blend object. OnUpdate uses that blend for remote fighters only: it
 * feeds the animator and moves the transform toward the received yaw and position. Frame counts
 * gate this, and a reborn payload resets the counter so poses sent before the respawn are ignored.
 * Sync_DoDamage is the single place where health loss, kill scoring and death handling are applied
 * for every fighter.
 */
using UnityEngine;
using NewRoom;
using static Pool;
using Logic;
using System.Collections.Generic;

namespace Fighting
{
    /// <summary>
    /// 战斗逻辑同步脚本，
    /// </summary>
    public class FightSyncController : ObjDebug, Interface.Fight.IFPSSynchronize, Interface.IClear ,Interface.IPhotonSerializeViewWirteRead,Interface.IUpdate
    {
        /// <summary>
        /// 角色控制类
        /// </summary>
        FightController ctl;
        /// <summary>
        /// 角色动画同步类
        /// </summary>
        ThirdAnimatorManager animtor;

        /// <summary>
        /// Found once in the constructor on the controller's own GameObject; it is used only to
        /// play BeHit when the local player is the attacker.
        /// </summary>
        BaseDamage vbd;
        /// <summary>
        /// Compared with the sender's Time.frameCount in Sync_ReadSerializeView, so only poses with
        /// a higher frame turn syncing on.
        /// </summary>
        int lastSyncFrameCount=0;//记录最后一次同步帧数，
        /// <summary>
        /// Time.time of the last hit sound; EnableHitedSound compares against it so that hit sounds
        /// play at most once every 0.5 seconds.
        /// </summary>
        float lastHitedSoundTime;
        /// <summary>
        /// Looked up in the controller's children the first time PlayPlayerSound runs, then kept.
        /// </summary>
        PlayerSound playerSound;


        /// <summary>
        /// Can stay null until a handler resolves it from ctl.skin.curRole; OnUpdate does nothing
        /// while it is null.
        /// </summary>
        public ThirdAnimatorManager _Animtor { get => animtor; set => animtor = value; }
        /// <summary>
        /// Set from the reborn payload and moved forward by OnUpdate each time it takes a newer
        /// pose.
        /// </summary>
        public int _LastSyncFrameCount { get => lastSyncFrameCount; set => lastSyncFrameCount = value; }

        /// <summary>
        /// Defaults to TeamA and is replaced by data[7] of each weapon switch; PlayPlayerSound uses
        /// it to choose the skin's sounds.
        /// </summary>
        FightTeam team = FightTeam.TeamA;
        /// <summary>
        /// 角色动画数据处理类，保存动画需要的同步数据，供动画角色使用。
        /// </summary>
        FightAnimUpdate anim = new FightAnimUpdate();
        /// <summary>
        /// 角色同步数据类，
        /// </summary>
        NewAnimBlend.AnimDataThirdBlend blend = new NewAnimBlend.AnimDataThirdBlend();
        Vector3 moveTarget = Vector3.zero;

        /// <summary>
        /// BaseDamage is read from the same GameObject as the controller, so it is expected to sit
        /// next to FightController.
        /// </summary>
        public FightSyncController(FightController ctl)
        {
            this.ctl = ctl;
            this.vbd = ctl.gameObject.GetComponent<BaseDamage>();
        }



        /// <summary>
        /// 接收到第一次初始化信息，
        /// </summary>
        /// <param name="data"></param>
        public void Sync_Initialize(object[] data)
        {
            // Without a PhotonView there is no owner id to register, so initialization is skipped
            // entirely.
            if (ctl.view == null)
            {
                return;
            }
            ctl.Initialize(data);

            // After ctl.Initialize, the player record is re-created at the current transform with
            // 100 hp.
            FightDataManager.PlayerReborn(ctl.view.ownerId, 100, ctl.transform.position, ctl.transform.rotation);
        }
        /// <summary>
        /// 接收送别人切换武器的数据，
        /// </summary>
        /// <param name="data"></param>
        public void Sync_TransitionWeapon(object[] data)
        {
            // Only remote copies apply the switch, because the owning client already changed its
            // weapon locally.
            if (ctl.isMine)
            {
                return;
            }
            int playerId = ctl.photonView.ownerId;

            // Payload layout: [0] server weapon id, [1] weapon name, [2] weapon animation, [3] max
            // body armor, [4..6] defence values, [7] team as a byte, [8] skin id.
            int weaponID = (int)data[0];
            string weaponName = (string)data[1];
            int weaponanim = (int)data[2];
            // The team is unboxed as byte before the enum cast, because a boxed value can only be
            // unboxed to its exact type.
            team = (FightTeam)(byte)data[7];
            ctl.skin.skinid = (int)data[8];

            EInfType infType = FightWeaponManager.ServerId2InfType(weaponID);
            var pd = FightDataManager.GetPlayer(playerId);

            // Any weapon name that contains "bio" tags the fighter as TeamB, whatever team was
            // synced; ShowWeapon and ShowRole still get the synced team.
            ctl.SetTag(weaponName.IndexOf("bio") >= 0 ? FightTeam.TeamB : team);
            ctl.skin.ShowWeapon(weaponName, team, weaponanim);
            ctl.skin.ShowRole(team, ctl.isMine, infType);

            FightDataManager.UpdateMaxBodyArmor(playerId, (int)data[3]);
            FightDataManager.UpdateDefValue(playerId, (int)data[4], (int)data[5], (int)data[6]);
            FightDataManager.SetSkinForOwner(playerId, ctl.skin.skinid);
            //当前skin角色是否与动画脚本挂载对象一致，
            if (_Animtor == null || _Animtor.gameObject != ctl.skin.curRole)
            {
                // ShowRole may have swapped curRole, so the animator is taken again from the new
                // role object.
                _Animtor = ctl.skin.curRole.GetComponent<ThirdAnimatorManager>();
            }
            blend.weaponType = NewAnimBlend.EWeaponsType.C4;
            // The player record can be missing if the owner is not registered yet, so the weapon
            // fields are only written when it exists.
            if (pd != null)
            {
                pd.InfType = infType;
                pd.wponID = weaponID;
            }

            // For monster types, hp comes from the skin's attributes looked up with
            // FightTeam.None, and both current and max hp are set to it, so switching into a
            // monster type restores full health.
            if (GTool.IsMonType(infType))
            {
                var cha = FightSkinManager.CheckSkinAtt(ctl.skin.skinid, FightTeam.None, infType);
                int hp = cha.hp;
                pd.curHp = hp;
                pd.maxHp = hp;
                pd.InfType = infType;
            }
            //手铳特效,
            if (weaponID == 1060105)
            {
                // The effect is attached under the name eff_monkiller, the same child name the
                // else branch looks up, so switching to any other weapon removes it.
                GTool.ShowEffAtGobj("Prefabs/effect/shenghualieshou2", ctl.gameObject, Vector3.zero, Vector3.zero, Vector3.one, 0, "eff_monkiller");
            }
            else
            {
                GameObject eff = GTool.GetGameObjectInChildByPathSimple(ctl.gameObject, "eff_monkiller");
                if (eff != null)
                {
                    Object.DestroyObject(eff);
                }
            }
        }

        /// <summary>
        /// 处理玩家复活信息，
        /// </summary>
        /// <param name="data"></param>
        public void Sync_Reborn(object[] data)
        {
            if(ctl==null)
            {
                return;
            }
            //清除此前的协成，以及携程造成的效果，防止携程重置后造成的bug,
            ctl.ClearCoroutines();
            //如果是自己发送时不再执行
            if (ctl.isMine)
            {
                return;
            }

            // Payload layout: [0] position, [1] rotation, [2] skin id, [3] hp, [4] ap, [5] max
            // body armor, [6] sender frame count, [7] int[3] of defence values.
            ctl.transform.position = (Vector3)data[0];
            ctl.transform.rotation = (Quaternion)data[1];

            int skinId = (int)data[2];
            int hp = (int)data[3];
            int ap = (int)data[4];
            int newMaxBodyArmor = (int)data[5];
            int _LastSyncFrameCount = (int)data[6];
            int[] ac = (int[])data[7];

            int ownerId = ctl.view.ownerId;

            // A reborn that carries hp of 0 or less only hides the skin; the records, the frame
            // counter and the animator are left as they are.
            if (hp <= 0)
            {
                ctl.SetSkinVisible(false);
                return;
            }
            // Storing the sender's frame makes stale poses fail the newer-frame test. For example,
            // with a reborn at frame 500, a pose stamped 498 leaves syncing off and one stamped
            // 501 turns it on; enableSync is cleared so OnUpdate holds still until that happens.
            this._LastSyncFrameCount = _LastSyncFrameCount;
            blend.enableSync = false;
            FightDataManager.PlayerReborn(ownerId, hp, ctl.transform.position, ctl.transform.rotation);
            FightDataManager.UpdateDefValue(ownerId, ac[0], ac[1], ac[2]);
            FightDataManager.UpdateMaxBodyArmor(ownerId, newMaxBodyArmor);
            FightPlayerData player = FightDataManager.GetPlayer(ownerId);
            // Returning here leaves the skin hidden and the animator untouched when no record
            // exists for the owner.
            if (player == null)
            {
                return;
            }
            player.skinID = skinId;
            ctl.SetSkinVisible(true);

            if (_Animtor == null)
            {
                _Animtor = ctl.skin.curRole.GetComponent<ThirdAnimatorManager>();
            }
            // isDie is cleared after the reborn animation starts, so the next blend update no
            // longer drives the death pose.
            _Animtor.PlayReborn();
            blend.isDie = false;
        }

        /// <summary>
        /// 玩家开枪同步，
        /// </summary>
        /// <param name="data"></param>
        public void Sync_Fire(object[] data)
        {

            // Payload layout: [0] weapon id, [1] direction, [2] spawn position, raised by 0.13 on
            // y, [3] rotation, [4] PrefabType as an int, [5] bullet name, [6] bullet parameter.
            int id = (int)data[0];
            Vector3 forword = (Vector3)data[1];
            Vector3 pos = (Vector3)data[2] + new Vector3(0, 0.13f, 0);
            Quaternion quaternion = (Quaternion)data[3];

            PrefabType type = (PrefabType)(int)data[4];
            string bulletName = data[5].ToString();
            string bulletParam = data[6].ToString();

            GameObject go = null;

            // The type, cast to byte, chooses the branch: values below 100 are built from the
            // weapon id by FightSkinManager, and values from 100 up come from the pool by type and
            // name.
            byte btype = (byte)(int)type;
            //普通武器。
            if (btype < 100)
            {
                go = FightSkinManager.InstantiateWpon(id);
            }
            else
            {//副武器
                go = Pool.Inst.Instantiatego(type, bulletName, pos, quaternion);
            }

            if (go != null)
            {
                // The transform is set for both branches, because InstantiateWpon is not given a
                // position or rotation.
                go.transform.position = pos;
                go.transform.rotation = quaternion;

                BaseBullet bb = go.GetComponent<BaseBullet>();
                if (btype < 100)
                {
                    // In the weapon-id branch only EXPLOSIVES get a force, which carries the
                    // weapon id; pooled bullets get bulletParam instead.
                    if (type == PrefabType.EXPLOSIVES)
                    {//C4炸弹，
                        bb.AddForce(new object[] { forword, id, false });
                    }
                }
                else
                {//副武器
                    if (bb != null)
                    {
                        bb.AddForce(new object[] { forword, bulletParam, false });
                    }
                }
            }
            // The third-person muzzle flash, lasting 0.1, is shown only for remote shooters.
            if (ctl.isMine == false)
            {
                ThirdGunFire txf = ctl.skin.ThirdGunFire;
                if (txf != null)
                {
                    txf.Show("Prefabs/muzzle/muzzle_t", 0.1f);
                }
            }

        }
        /// <summary>
        /// 玩家拣武器在地面上的武器，
        /// </summary>
        /// <param name="data"></param>
        public void Sync_PickupWpon(object[] data)
        {
            // [0] is the weapon id and [1] says whether the pickup is for the primary slot; all
            // other pickups are ignored here.
            int weaponId = (int)data[0];
            bool branchPrimary = (bool)data[1];
            if (!branchPrimary)
            {
                return;
            }

            FightTools.PickUpWeapon(ctl, weaponId);
        }
        /// <summary>
        /// 抛武器的同时 在地面上生成一个武器，
        /// 投刀等武器，
        /// </summary>
        /// <param name="data"></param>
        public void Sync_ThrowWpon(object[] data)
        {
            FightWeaponManager fm = ctl.WeaponManager;

            //根据数据，实体化一个武器类对象 但不添加到武器管理器里 仅用于各种数据统计
            //在获取到既定要落地的武器对象后 自动删除
            FightRunData weapon = FightWeaponManager.GetFightWeapon(data);

            // The weapon's server id is removed from FightSkada.useWeapon.throwDic when it is
            // present.
            if (weapon != null && FightSkada.useWeapon.throwDic.ContainsKey(weapon.serverID))
            { FightSkada.useWeapon.throwDic.Remove(weapon.serverID); }

            if (weaponAtFloor != null)
            {
                // data[9] is passed through unchanged as the second argument to
                // RegisterGroundWeapon.
                weaponAtFloor.RegisterGroundWeapon(weapon, (bool)data[9], true);

            }

        }
        /// <summary>
        /// 角色动画同步，目前时玩家瞬间动画，比如装子弹，投刀动画，
        /// </summary>
        /// <param name="data"></param>
        public void Sync_UpperAnim(object[] data)
        {
            // The animator is resolved lazily, since an upper animation can arrive before any
            // weapon switch has set it.
            if (_Animtor == null)
            {
                _Animtor = ctl.skin.curRole.GetComponent<ThirdAnimatorManager>();
            }
            // [0] is the upper-body state as a byte and [1] is a killer id.
            _Animtor.SetUpperAnimState((NewAnimBlend.EUpperState)(byte)data[0]);

            int killerId = (int)data[1];//-1 表示时act死亡，
            if (killerId == -1)
            {//死亡如果跟BeFall 动作一起，则会卡伤，
                blend.isDie = false;
            }
        }

        /// <summary>
        /// 造成伤害的同步，用于计算正反馈，各种， 自己的岁为命令，掉血的同步在另一个函数里，
        /// </summary>
        /// <param name="data"></param>
        public void Sync_DoDamage(object[] data)
        {
            // Payload layout: [0] new hp, [1..3] defence values, [4] headshot flag, [5] attacker's
            // server weapon id, [6] attacker id, [7] passed on in Gunking mode, [8] an optional
            // score.
            int ownerID = ctl.view.ownerId;
            int hp = FightDataManager.GetHp(ownerID);
            // A fighter that is already dead ignores further damage, so a second death is never
            // processed. This returns before any PlayerDMG is taken from the pool.
            if (hp <= 0)
            {
                return;
            }
            int newHp = (int)data[0];

            PlayerDMG dmg = PlayerDMG.New();//被杀害者
            dmg.ownerID = ownerID;
            dmg.ishead = (bool)data[4];
            // The loss is computed before UpdateHp runs, so it is old minus new hp: 80 down to 35
            // gives 45.
            dmg.dmg = FightDataManager.GetHp(ownerID) - newHp;//掉血值
            dmg.team = FightDataManager.GetPlayerTeam(ownerID);
            dmg.name = FightDataManager.GetPlayerName(ownerID);

            PlayerDMG attacker = PlayerDMG.New();
            attacker.ownerID = (int)data[6];//攻击者
            attacker.wponID = (int)data[5];//武器ID sever
            attacker.team = FightDataManager.GetPlayerTeam(attacker.ownerID);
            attacker.name = FightDataManager.GetPlayerName(attacker.ownerID);

            //自己死亡了，dmg是正数，newHp更新为了0，
            FightDataManager.UpdateDefValue(ownerID,(int)data[1],(int)data[2],(int)data[3]);
            FightDataManager.CalculateAC(ownerID);
            // The record is written before the hp change, with a third argument that is true when
            // this hit kills.
            FightDMGMgr.Inst.UpdateRecord(attacker, dmg, newHp <= 0);

            //全部角色掉血统一在这里执行！
            int realDmg = FightDataManager.UpdateHp(ownerID, newHp);

            FightPlayerData player = FightDataManager.GetPlayer(ownerID);
            //如果被攻击玩家是自己 则震动本方向摄像机
            if (ownerID == PhotonNetwork.player.ID)
            {
                FightController m_mainCtrl = NewRoom.RoomManager.Inst.ctrl;
                Vector3 enemyPos = FightPlayerDataManager.Inst.GetPosition(attacker.ownerID);//攻击者
                Vector3 selfPos = FightPlayerDataManager.Inst.GetPosition(PhotonNetwork.player.ID);
                // Vector3.Angle is unsigned, from 0 to 180, between the attacker's direction and
                // the camera's forward; multiplying by CheckIsLeftOrRight gives it a side before
                // the vibrate event is sent.
                float vAngle = Vector3.Angle(enemyPos - selfPos, m_mainCtrl.lookat.transform.forward);//这是水平方向的
                vAngle *= UITools.CheckIsLeftOrRight(m_mainCtrl.lookat.transform, enemyPos);
                EventNotify.Broadcastmsg(NewRoom.NotifyEvent.OPEN_VIBIRATE_CAMERA, vAngle);

                if (newHp > 0)
                {//有玩家被攻击，有掉血就出一次
                    // This is throttled by EnableHitedSound, so rapid hits do not stack sounds.
                    PlayPlayerSound(EPlayerSoundType.Hited, team);
                    //被武器攻击时的特殊效果，
                    if (ctl.WeaponManager.useWeapon != null &&
                       ctl.WeaponManager.useWeapon.curWeaponItem != null &&
                       ctl.WeaponManager.useWeapon.curWeaponItem.equipSoft == NormalEnumClass.WeaponSoft.Monster)
                    {
                        // The slow effect depends on this fighter's own current weapon being
                        // Monster soft, not on the attacker's weapon.
                        ctl.hitedSlowManager.HitedSlow(attacker.ownerID);
                    }
                }
                else
                {//没血
                    PlayPlayerSound(EPlayerSoundType.Die, team);
                }
            }
            else
            {//别人的
                if (newHp > 0)
                {//有玩家被攻击，有掉血就出一次
                    //皮肤动画，播放挨打动画，
                    if (PhotonTool.lastRoomData.gameMode.Contains("Person") || PhotonTool.lastRoomData.gameMode.Contains("Path"))//新人训练场，
                    {
                        if (ctl.skin.curRole)
                        {
                            _Animtor = ctl.skin.curRole.GetComponent<ThirdAnimatorManager>();
                            _Animtor.SetUpperAnimState(NewAnimBlend.EUpperState.Hited);
                        }
                    }

                    //被敌对角色攻击掉血，才播放受伤动作
                    if (player.team != attacker.team)
                    {
                        if (ctl.skin.curRole)
                        {
                            _Animtor = ctl.skin.curRole.GetComponent<ThirdAnimatorManager>();
                            _Animtor.SetUpperAnimState(NewAnimBlend.EUpperState.Hited);
                        }
                    }
                }
            }

            //屏幕闪烁特效，
            if (PhotonNetwork.player.ID == attacker.ownerID)
            {
                // realDmg comes back from UpdateHp, which can differ from dmg.dmg.
                vbd.BeHit(realDmg);
            }
            //处理得分情况吧，
            if (data.Length > 8)
            {
                FightPlayerData attackPD = FightDataManager.GetPlayer(attacker.ownerID);
                int addScore = (int)data[8];

                if (addScore >= 100)
                {
                    //双杀信息存在这
                    if (addScore >= 1000)
                    {
                        attackPD.infKill += addScore / 1000;
                    }

                    if (PhotonNetwork.player.ID == attacker.ownerID)
                    {//自己杀人了，，，那么需要显示飘字，
                        EventNotify.Broadcastmsg(NotifyEvent.PLAYER_KILLED, (float)addScore);
                    }
                }
            }

            //角色自己死亡了，-挂掉之前要把身上的外观移除，
            if (newHp <= 0)
            {
                //自己死亡了，销毁所有武器，
                if (ctl.isMine)
                {
                    FightWeaponManager fm = ctl.WeaponManager;
                    // The local player drops both the main weapon and the C4 unless the held
                    // weapon is Monster soft or the mode is Gunking.
                    if (fm.useWeapon != null && ctl.WeaponManager.useWeapon.curWeaponItem != null && fm.useWeapon.curWeaponItem.equipSoft != NormalEnumClass.WeaponSoft.Monster && PhotonTool.lastRoomData.gameMode != "Gunking")
                    {
                        ctl.OnThrowWeapon(fm.useWeapon.GetDataForThrow(NormalEnumClass.WeaponSoft.Main), false, true);
                        ctl.OnThrowWeapon(BattleNormalConst.C4BurstID, false, true);
                    }
                    Broadcast.BroadcastMsg.Instance.Broadcast(PLAYER_DAMAGE_MSG.MAIN_ROLE_DIE.ToString(), PhotonTool.lastRoomData.gameMode);

                    //自己死亡以后换取另外一个武器为主武器，
                    if (PhotonTool.lastRoomData.gameMode == "Gunking")
                    {
                        EventNotify.Broadcastmsg(NewRoom.NotifyEvent.EVENT_SWITCH_NEXTLEVLE_WEAPON, new object[]{ attacker.ownerID,data[5]});
                    }

                    // A dead monster may not reborn when the attacker's weapon has classType 2 or
                    // the attacker is MonKiller; any other kill allows it.
                    if (player.IsMonster())
                    {
                        if (XmlsManager.Inst.GetSomeOneInAllWeaponsById(attacker.wponID).classType == 2)
                        {
                            player.canReborn = false;
                        }
                        else if (FightDataManager.GetPlayer(attacker.ownerID).InfType == EInfType.MonKiller)
                        {//灭霸变僵尸，不能用复活点复活，只能等，
                            player.canReborn = false;
                        }
                        else
                        {//其他僵尸则能用复活点，
                            player.canReborn = true;
                        }
                    }
                }
                else 
                {//本地不是自己死亡了，
                    // Remote deaths send ACTOR_DIE with an empty name and the victim's owner id.
                    FightEventManager.Instance.DispatchEvent(FightEvent.ACTOR_DIE, new object[] { string.Empty, player.ownerID });
                    if (PhotonTool.lastRoomData.gameMode == "Gunking")
                    {
                        EventNotify.Broadcastmsg(NewRoom.NotifyEvent.EVENT_SWITCH_NEXTLEVLE_WEAPON_OTHER, new object[] { data[6], data[7] });
                    }
                    ctl.AutoSetSpawnedLocking();
                }
                // 角色死亡都需要，
                ctl.skin.ShowWeapon(null, FightTeam.None,-1);
                ctl.FPS_OnPlayerDie(attacker.ownerID);
                blend.isDie = true;
                ctl.HideBodyDelay();
                // Arguments: true, the headshot flag, the attacker id and the victim id.
                FightEventManager.Instance.DispatchEvent(FightEvent.FIGHTER_ACTOR_DIE, new object[] { true, dmg.ishead, attacker.ownerID,ownerID});
                if (PhotonNetwork.player.ID == attacker.ownerID)
                {
                    // Only the attacker's client reports the kill, so each kill is sent once.
                    SendResultToServer(dmg.ishead, attacker.wponID);
                }

                //击杀棋牌更新数量
                ChangeKillCount(attacker.team);
            }
            //释放DMG内存，
            PlayerDMG.Release(dmg);
            PlayerDMG.Release(attacker);
        }
        public void Sync_DamageNPC(object[] data)
        {
            int ownerID = (int)data[0];
            int hp = (int)data[1];
        }
        /// <summary>
        /// 通过角色名和阵营判断是否需要更改击杀量
        /// </summary>
        /// <param name="actionTeamName"></param>
        public static void ChangeKillCount(FightTeam actionTeamName)
        {
            // The count is kept only for modes outside this list; for the listed modes nothing
            // happens at all.
            if (PhotonTool.lastRoomData.gameMode != "Trb" &&
  PhotonTool.lastRoomData.gameMode != "Trb5v5" &&
  PhotonTool.lastRoomData.gameMode != "Gost" &&
  PhotonTool.lastRoomData.gameMode != "Ttrb" &&
  PhotonTool.lastRoomData.gameMode != "Inf" &&
  PhotonTool.lastRoomData.gameMode != "Vinf" &&
  PhotonTool.lastRoomData.gameMode != "Person" &&
  PhotonTool.lastRoomData.gameMode != "Path" &&
  PhotonTool.lastRoomData.gameMode != "That" &&
  PhotonTool.lastRoomData.gameMode != "Thuav" &&
  PhotonTool.lastRoomData.gameMode != "Qua" &&
  PhotonTool.lastRoomData.gameMode != "Anni" &&
  PhotonTool.lastRoomData.gameMode != "Ganni" &&
  PhotonTool.lastRoomData.gameMode != "Tqua")
            {
                // Any team other than TeamA counts for team B.
                if (actionTeamName == FightTeam.TeamA)
                {
                    PhotonTool.round.aTeamNum += 1;
                    if (PhotonTool.lastRoomData.succeedCount != 0)
                    {
                        // A nonzero succeedCount is the cap; otherwise WinKillNum is. The event
                        // fires when exactly 5 kills remain: with a cap of 50, going from 44 to 45
                        // broadcasts it.
                        PhotonTool.round.aTeamNum = Mathf.Min(PhotonTool.round.aTeamNum, PhotonTool.lastRoomData.succeedCount);
                        if (PhotonTool.lastRoomData.succeedCount - PhotonTool.round.aTeamNum == 5) { EventNotify.Broadcastmsg(NewRoom.NotifyEvent.FIVE_GET_TOWIN, FightTeam.TeamA); }
                    }
                    else
                    {
                        PhotonTool.round.aTeamNum = Mathf.Min(PhotonTool.round.aTeamNum, PhotonTool.round.WinKillNum);
                        if (PhotonTool.round.WinKillNum - PhotonTool.round.aTeamNum == 5) { EventNotify.Broadcastmsg(NewRoom.NotifyEvent.FIVE_GET_TOWIN, FightTeam.TeamA); }
                    }


                }
                else
                {
                    PhotonTool.round.bTeamNum += 1;
                    if (PhotonTool.lastRoomData.succeedCount != 0)
                    {
                        PhotonTool.round.bTeamNum = Mathf.Min(PhotonTool.round.bTeamNum, PhotonTool.lastRoomData.succeedCount);
                        if (PhotonTool.lastRoomData.succeedCount - PhotonTool.round.bTeamNum == 5) { EventNotify.Broadcastmsg(NewRoom.NotifyEvent.FIVE_GET_TOWIN, FightTeam.TeamB); }
                    }
                    else
                    {
                        PhotonTool.round.bTeamNum = Mathf.Min(PhotonTool.round.bTeamNum, PhotonTool.round.WinKillNum);
                        if (PhotonTool.round.WinKillNum - PhotonTool.round.bTeamNum == 5) { EventNotify.Broadcastmsg(NewRoom.NotifyEvent.FIVE_GET_TOWIN, FightTeam.TeamB); }
                    }


                }
                // KillAdd is broadcast for every counted kill, even when the count was already at
                // its cap.
                EventNotify.Broadcastmsg(NewRoom.PlayerDataUIMessage.KillAdd);
            }
        }

        /// <summary>
        /// 向服务器发送杀人结果
        /// </summary>
        /// <param name="isHeader"></param>
        /// <param name="baseID"></param>
        private void SendResultToServer(bool isHeader, int baseID)
        {
            // ctl is the victim here, so in Inf or Vinf the flags come from the victim owner's
            // InfType custom property.
            int infAKill = 0, infBKill = 0;
            if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
            {
                if ((int)ctl.view.owner.customProperties[NormalConstCustom.InfType] == 20001)
                {
                    infAKill = 1;
                }
                if ((int)ctl.view.owner.customProperties[NormalConstCustom.InfType] == 10001)
                {
                    infBKill = 1;
                }
            }
            int mapId = 0;
            // If the map id cannot be parsed, 0 is sent.
            if (!int.TryParse(CreateAndFastJoinManager.CurMapId, out mapId)) { mapId = 0; };
            // Headshots and normal kills go out as two different message types that take the same
            // arguments; the created objects are not kept.
            if (!isHeader)
            {
                new NetSendTaskKillCharInMode(PhotonTool.lastRoomData.gameMode, baseID, 0, infAKill, infBKill,mapId);
            }
            else
            {
                new NetSendTaskKillHeaderCharInMode(PhotonTool.lastRoomData.gameMode, baseID, 0, infAKill, infBKill, mapId);
            }
        }
        public void Sync_NotifyTeam(object[] data)
        {
            // [0] is a team value as an int, broadcast unchanged.
            int t = (int)data[0];

            EventNotify.Broadcastmsg(NewRoom.NotifyEvent.SET_PLAYER_TEAM, t);
        }

        #region 向周围角色发送信息
        /// <summary>
        /// 向周围角色发送信息，暂只有在本地角色受伤害、死亡、播放声音
        /// </summary>
        /// <param name="type"></param>
        private void PlayPlayerSound(EPlayerSoundType type, FightTeam team)
        {
            // The sounds come from the skin's attributes, looked up always as HumanNormal with the
            // team given.
            Character cha = FightSkinManager.CheckSkinAtt(ctl.skin.skinid, team, EInfType.HumanNormal);
            if (playerSound == null)
            {
                playerSound = ctl.GetComponentInChildren<PlayerSound>();
            }
            if (type == EPlayerSoundType.Hited)
            {
                if (EnableHitedSound(0.5f))
                {
                    var sounds = cha.hitSound;
                    // Random.Range with int arguments excludes the upper bound, so any index into
                    // the array can be chosen.
                    int index = Random.Range(0, sounds.Length);

                    playerSound.Play(sounds[index]);
                    lastHitedSoundTime = Time.time;
                }
            }
            else if (type == EPlayerSoundType.Die)
            {
                //取角色音效,乱取一个
                var sounds = cha.dieSound;
                int index = Random.Range(0, sounds.Length);

                // Death sounds are not throttled and do not reset the hit-sound timer.
                playerSound.Play(sounds[index]);
            }
        }
        private bool EnableHitedSound(float intertime)
        {
            bool result = false;
            // The comparison is strict: with a gap of 0.5 and a last time of 10.0, a hit at 10.5
            // is silent and one at 10.51 plays.
            if (Time.time - lastHitedSoundTime > intertime)
            {
                result = true;
            }
            return result;
        }
        #endregion
        /// <summary>
        /// 玩家角色数据管理器，从里面获取已存在的玩家数据、添加玩家数据、删除玩家数据等
        /// </summary>
        FightPlayerDataManager FightDataManager
        {
            // Each access goes through FightPlayerDataManager.Inst.
            get { return FightPlayerDataManager.Inst; }
        }
        /// <summary>
        /// 游戏内拾取武器数据管理器，从里面获取可存在的武器数据、发送地图下物体请求等
        /// </summary>
        WeaponAtFloorManager weaponAtFloor
        {
            // Each access goes through RoomManager.Inst, so it follows the current room.
            get { return NewRoom.RoomManager.Inst.weaponAtFloor; }
        }

        public void Sync_WriteSerializeView(PhotonStream stream)
        {
            // anim.LateUpdate fills the animation fields of blend first; position, lookAt and
            // isWalk are set after it.
            anim.LateUpdate(blend, ctl);
            blend.postion = ctl.transform.position;
            blend.lookAt = ctl.lookat.transform.eulerAngles;
            blend.isWalk = ctl.controller.Walking && !ctl.controller.Crouching;
            //放置blend所在的地方，防止blend同步参数被修改覆盖掉，导致没法写进去了。
            stream.SendNext(blend.postion);
            // The seven values are sent in a fixed order that Sync_ReadSerializeView must read
            // back in the same order and types; it unboxes the three enums as bytes.
            stream.SendNext(blend.lookAt);
            stream.SendNext(blend.isWalk);
            stream.SendNext(blend.walkType);
            stream.SendNext(blend.standType);
            stream.SendNext(blend.dir);
            //供同步角色实时改变，不断到动画数据，
            stream.SendNext(Time.frameCount);

            if (this.ctl.view != null)
            {
                // The owner's own seat record is updated from the sent values, plus the camera's
                // yaw.
                FightPlayerDataManager.Inst.UpdateSeatY(this.ctl.view.ownerId, this.ctl.lookat.Camera.transform.eulerAngles.y);
                FightPlayerDataManager.Inst.UpdateSeat(this.ctl.view.ownerId, blend.postion, Quaternion.Euler(new Vector3(0, blend.lookAt.y, 0)));
            }
        }

        public void Sync_ReadSerializeView(PhotonStream stream)
        {
            // The read order mirrors Sync_WriteSerializeView exactly; any change on one side must
            // be made on the other.
            Vector3 postion = (Vector3)stream.ReceiveNext();
            Vector3 lookAt = (Vector3)stream.ReceiveNext();
            bool isWalk = (bool)stream.ReceiveNext();
            NewAnimBlend.EWalkType walkType = (NewAnimBlend.EWalkType)(byte)stream.ReceiveNext();
            NewAnimBlend.EStandType standType = (NewAnimBlend.EStandType)(byte)stream.ReceiveNext();
            NewAnimBlend.EDir dir = (NewAnimBlend.EDir)(byte)stream.ReceiveNext();
            int frame = (int)stream.ReceiveNext();

            blend.postion = postion;
            blend.lookAt = lookAt;
            blend.isWalk = isWalk;
            blend.walkType = walkType;
            blend.standType = standType;
            blend.dir = dir;
            blend._SyncFrameCount = frame;
            // This is checked once per packet: only a frame strictly greater than the last one
            // taken turns syncing on, so poses from before the last reborn are held back.
            blend.enableSync = blend._SyncFrameCount > _LastSyncFrameCount ? true : false;

            if (this.ctl.view != null)
            {
                // The seat record is updated on every packet, even when syncing stays off.
                FightPlayerDataManager.Inst.UpdateSeat(this.ctl.view.ownerId, blend.postion, Quaternion.Euler(new Vector3(0, lookAt.y, 0)));
            }
        }

        public void OnUpdate()
        {
            // The local fighter moves itself, so only remote copies are driven here.
            if (ctl.isMine)
            {
                return;
            }
            //在这里播放脚步声
            if (blend.isWalk)
            {
                // Footsteps play whenever the last pose says walking, even before an animator
                // exists.
                ctl.walkSway.PlayerFoot(false);
            }

            if (_Animtor == null)
            {
                return;
            }
            //1、设置动画数据
            if (blend.enableSync)
            {
                // Taking the newer frame here is what later packets are compared with.
                _LastSyncFrameCount = blend._SyncFrameCount;
            }
            else
            {
                return;
            }
            if (_Animtor != null)
            {
                _Animtor.OnAnimationDataChangeBlend(blend);
            }

            // While the death animation plays, rotation and position stop following the pose.
            if (_Animtor.IsDieing())
            {
                return;
            }

            //2、改变角色旋转，
            Vector3 newRoles = blend.lookAt; newRoles.x = 0; newRoles.z = 0;

            // The lerp factors depend on frame time: at 60 fps, rotation closes about 25 percent
            // of the gap per frame and position about 8 percent.
            this.ctl.transform.rotation = Quaternion.Lerp(this.ctl.transform.rotation, Quaternion.Euler(newRoles), Time.deltaTime * 15f);
            //角色位置改变，
            this.ctl.transform.position = Vector3.Lerp(this.ctl.transform.position, blend.postion, Time.deltaTime * 5f);
        }
        /// <summary>
        /// 处理僵尸速度差异化同步，（与技能冲突）
        /// </summary>
        /// <param name="data"></param>
        public void Sync_ZombieSpeedUP(object[] data)
        {
            if (ctl != null && !ctl.isMine)
            {
                // [0] is an int speed value that is reused as the time argument for both trail
                // effects.
                int speed = (int)data[0];
                float costtime = speed;

                GTool.ShowEffAffPos("Prefabs/effect/jiasu_shunfa", ctl.transform.position, ctl.transform.rotation, 1);
                if (ctl.skin != null && ctl.skin.curRole != null)
                {
                    FightJointManager state = ctl.skin.curRole.GetComponent<FightJointManager>();
                    if (state != null)
                    {
                        if (state.weaponJoin != null)
                        {
                            GTool.ShowEffAtGobj("Prefabs/effect/jiasu_tuowei", state.weaponJoin.gameObject, Vector3.zero, Vector3.zero, Vector3.one, costtime, "_eff");
                        }
                        if (state.zombieHandLeft != null)
                        {
                            GTool.ShowEffAtGobj("Prefabs/effect/jiasu_tuowei", state.zombieHandLeft.gameObject, Vector3.zero, Vector3.zero, Vector3.one, costtime, "_eff");
                        }
                    }
                }

            }
            var bstate = ctl.skin.curRole.GetComponent<FightJointManager>();
        }

        /// <summary>
        /// 玩家位置换人事件，
        /// </summary>
        /// <param name="data"></param>
        public void Sync_ReplaceEvent(object[] data)
        {
            int pid = (int)data[0];
            // [1] is passed straight to ShowSpawnedLocking.
            bool isConfig = (bool)data[1];
            if (ctl != null)
            {
                ctl.ShowSpawnedLocking(isConfig);
            }
        }


        public void Clear()
        {

        }



    }
    public class animdata
    {

    }
}
