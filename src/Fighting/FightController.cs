/*
 * Drives one networked player character in a Photon-based shooter. It decides from the PhotonView
 * owner id whether this instance belongs to the local player, and enables input, camera look,
 * movement and walk sway only in that case. Initialize builds the weapon, hit-slowdown and FOV
 * managers for the local player, loads skins, and runs OnReborn. OnReborn sends the respawn state
 * by RPC and then rebuilds the weapon list, which selects a weapon through FPS_TransitionWeapon;
 * that call sets the team tag and attack layer and sends its own RPC. Each Update on the local
 * instance casts a ray from the screen centre to drive crosshair colour and auto-aim. The pause
 * flag, set by Stop and cleared by Open and Initialize, gates fire, reload and pickup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Fighting;
using Interface.Fight;

namespace Fighting
{
    /// <summary>
    /// These attributes make sure the GetComponent calls in Awake find both components.
    /// </summary>
    [RequireComponent(typeof(TouchMobileMove))]
    [RequireComponent(typeof(FightFPSController))]
    public class FightController : BaseController ,IFPSBehaviour
    {
        /// <summary>
        /// Cached PhotonView, filled lazily by the view property.
        /// </summary>
        private PhotonView mView;

        /// <summary>
        /// 当前的射线法调信息
        /// </summary>
        public class RayCast
        {
            /// <summary>
            /// Becomes true on the first Init call and is never reset.
            /// </summary>
            private bool mInit = false;
            public RaycastHit hit;
            public Ray ray;
            public bool isInit
            {
                get
                {
                    return mInit;
                }
            }
            /// <summary>
            /// Only builds the ray. The hit field is filled later by Update's Physics.Raycast, so
            /// on frames where the raycast is skipped, hit keeps the previous result.
            /// </summary>
            public void Init( Camera c , Vector3 screen )
            {
                mInit = true;
                ray = c.ScreenPointToRay( screen );

            }


        }

        /// <summary>
        /// Event id subscribed in Start and released in OnDestroy, both with OnRoundReady as the
        /// handler.
        /// </summary>
        private const byte RoundReadyEvent = 6;

        //是否暂停
        private  bool mpause = false ;
        /// <summary>
        /// Set true by Stop and false by Open and Initialize. While true, ReLoading, FPS_Fire and
        /// FPS_PickUpWeapon return without doing anything.
        /// </summary>
        public bool pause
        {
            get{ return mpause;}
            set{mpause = value;}
        }

        [HideInInspector]
        internal FightFPSController controller;

        [HideInInspector]
        internal FightWalkSway walkSway;


        
        #region Common
        /// <summary>
        /// Transform cached in Awake. OnThrowWeapon returns while it is null, and the throw data
        /// takes its position.
        /// </summary>
        private Transform self;
        /// <summary>
        /// 角色阴影
        /// </summary>
        private Transform shadow;
        
        /// <summary>
        /// 当前射线检测相关信息
        /// </summary>
        private RayCast cast = new RayCast();
        /// <summary>
        /// 当前击中可对象
        /// </summary>
        private RaycastHit hit;
        /// <summary>
        /// 当前射击射线击中对象
        /// </summary>
        public RaycastHit Hit { get { return hit; } }
        
        public bool mirroring = false;
        /// <summary>
        /// 加入管理器
        /// </summary>
        protected RoleJoinManager joinManager;
        protected FightWeaponManager weaponManager;
        /// <summary>
        /// 身体模型
        /// </summary>
        public Transform skinRoot;
        /// <summary>
        /// 身体晃动
        /// </summary>
        public HitedSlowManager hitedSlowManager;
        /// <summary>
        /// 视令管理
        /// </summary>
        public FightFOVManager fovManager;

        public FightWeaponManager WeaponManager
        {
            get { return weaponManager; }
        }
        #endregion

        /// <summary>
        /// Falls back to the component's photonView on every access until a non-null one is cached,
        /// and logs an error each time it is still null.
        /// </summary>
        public PhotonView view 
        {
            get 
            {
                if( mView == null )
                {
                    mView = photonView;
                }
                if( mView == null )
                {
                    UnityEngine.Debug.LogError("photonview is Null");
                }
                return mView; 
            }
        }

        /// <summary>
        /// True only when the view exists and its owner id equals the local Photon player's ID.
        /// </summary>
        public override bool isMine
        {
            get
            {
                // 如果自身是在本机游戏中,则判定为是mine
                if ( view != null )
                {
                    return ( view.ownerId == PhotonNetwork.player.ID );
                }
                return false;
            }
        }

        /// <summary>
        /// 是不是我操作的对象
        /// </summary>
        private bool mine = false;
        public VRStandardAssets.Utils.Reticle mReticle;
        /// <summary>
        /// Hidden in Initialize for characters that are not the local player.
        /// </summary>
        public VRAutoAim vrAim;

        /// <summary>
        /// Flipped on every Update so the crosshair raycast runs only on every second frame.
        /// </summary>
        private bool waitcast = false;
        /// <summary>
        /// Managers are created before InitData because InitData calls weaponManager.Initialize. A
        /// remote character reads its skin id from data[1], so data needs at least two elements
        /// there; the local one takes its skins from room and FightSkada state and broadcasts them
        /// through RPC_Initialize. The null checks keep existing managers when the method runs
        /// again.
        /// </summary>
        public override void Initialize(object[] data)
        {
            pause = false;

            SetMine(this.isMine);

            if (rpc == null)
                rpc = new FightRpcController(this);
            if (sync == null)
                sync = new FightSyncController(this);
            if (isMine)
            {
                if (weaponManager == null)
                    weaponManager = new FightWeaponManager(this, FPS_TransitionWeaponCallback);
                if (hitedSlowManager == null)
                    hitedSlowManager = new HitedSlowManager(this);
                if( fovManager == null )
                {
                    fovManager = new FightFOVManager(lookat.Camera, 45, 9);
                }
                skin.skidIdHuman = NewRoom.RoomManager.Inst.GetMPlayerUsedSkinHuman();
                skin.skinIdBio = NewRoom.RoomManager.Inst.GetMPlayerUsedSkinBio();

                skin.skinid = FightSkada.skin.curSkin;
                rpc.RPC_Initialize(new object[] { false, skin.skinid });
            }
            else
            {
                skin.skinid = (int)data[1];
                name = view.ownerId.ToString();
            }

            InitData(data);
            InitSkin();
            OnReborn();

            // Releasing before adding keeps a repeated Initialize from registering OnSetHP twice.
            FightEventManager.Instance.ReleaseListener("89", OnSetHP);
            FightEventManager.Instance.AddListener("89", OnSetHP);

            if (!isMine)
            {

                #region 结局于视角漂浮的问题，在vr and 360中对非mine的人物在左右视角时会漂浮，故只对mine的人物启动视角调整脚本
                // Head tracking stays on only for the local character, because remote characters
                // drift when the view turns left or right in VR and 360 modes.
                CardboardHead cardboardhead = lookat.GetComponent<CardboardHead>();
                if (cardboardhead != null)
                {
                    cardboardhead.enabled = false;
                }

                // 2.寻找并删除mask节点
                GameObject tmp = GTool.GetGameObjectInChildByPathSimple(lookat.gameObject, "mask");
                if (tmp != null)
                {
                    tmp.SetActive(false);
                    DestroyObject(tmp);
                }
                #endregion
            }

            if (mReticle != null && !isMine)
            {
                mReticle.Hide();
            }
        }

        /// <summary>
        /// 初始化角色基本信息
        /// </summary>
        /// <param name="data"></param>
        private void InitData(object[] data)
        {
            // Remote characters pass an empty equipment list, because only the local player has a
            // weapon manager.
            string[] equips = new string[0];
            if (isMine)
            {
                weaponManager.Initialize(new object[] { });
                equips = weaponManager.GetFightEquipConfigIDs();
            }
            FightTeam team = FightPlayerDataManager.Inst.GetPlayerTeam(view.ownerId);
            skin.Initialize(new object[] { isMine, skin.skinid, equips, team });
        }
        /// <summary>
        /// 初始化换肤信息
        /// </summary>
        private void InitSkin()
        {
            // Runs after InitData so the skin manager already holds the skin id, equipment and
            // team.
            skin.LoadOwnerWeaponSkins();
            skin.LoadRoleSkin();
        }

        /// <summary>
        /// A defServerId of -1 means no forced weapon. OnReborn passes a monster weapon id when the
        /// local player is a monster.
        /// </summary>
        private void InitController(int defServerId = -1)
        {
            fireRay.Initialize(lookat.Camera);
            int uid = GameProData.Inst().player.me.playerID;
            FPS_InitializeWponList(uid, GameProData.Inst().equipList.fighteWeaponsLiset, defServerId);
        }

        #region  外部事件通知
        /// <summary>
        /// data[0] is the player id and data[1] the body HP. Only this character's own owner id
        /// reacts, and an HP of zero or below hides the model.
        /// </summary>
        private void OnSetHP(object[] data)
        {
            int uid = (int)data[0];//谁
            int value = (int)data[1];//body血量
            if (uid == mView.ownerId)
            {
                if (value <= 0)//1.hp为0
                {
                    SetSkinVisible(false);
                }
            }
        }
        /// <summary>
        /// 设置皮肤是否显示
        /// </summary>
        /// <param name="isActive"></param>
        public void SetSkinVisible(bool isActive)
        {
            if (skinRoot != null)
            {
                skinRoot.gameObject.SetActive(isActive);
            }
            if (shadow != null)
            {
                shadow.gameObject.SetActive(false); // 服务器需求，复活后先将影子隐藏
            }
        }
        #endregion

        #region 复活初始化
        /// <summary>
        /// 发送复活消息时决定角色的模型
        /// 第三人称动画还包括数据设置
        /// 第一人称武器设置
        /// 较准
        /// </summary>
        public void OnReborn()
        {
            throwWponId = -1;
            ClearCoroutines();
            if (isMine)
            {
                mine = isMine;
                skin.skinid = FightSkada.skin.human;
                int serverid = -1;
                weaponManager.InitToolItem();
                int newMaxHp = FightPlayerDataManager.Inst.FightItemTool.AddMaxHp;//道具加成要加上
                if(isMine)
                {
                    FightPlayerData p = FightDataManager.GetSelf();
                    if(p != null && p.IsMonster())
                    {
                        serverid = FightWeaponManager.GetServerIdByInfType(p.InfType);
                        newMaxHp = p.maxHp;
                        skin.skinid = FightSkada.skin.bio;
                    }
                    
                   
                }
                SetTag();
                FightDataManager.PlayerRebornArmorData(view.ownerId);

                object[] rebornData = new object[10];
                rebornData[0] = transform.position;
                rebornData[1] = transform.rotation;
                rebornData[2] = skin.skinid;
                rebornData[3] = FightDataManager.GetHp(view.ownerId);
                rebornData[4] = FightDataManager.GetMaxHp(view.ownerId);
                rebornData[5] = FightDataManager.GetMaxBodyArmor(view.ownerId);
                rebornData[6] = Time.frameCount;
                rebornData[7] = FightDataManager.GetDefValue(view.ownerId);
                rpc.RPC_Reborn(rebornData);

                FightDataManager.PlayerReborn(view.ownerId,  newMaxHp, transform.position, transform.rotation);

                InitController(serverid);
            }
            SetSkinVisible(true);
            lookat.enableUpDown = true;

        }
        #endregion

        #region 丢弃
        /// <summary>
        /// Returns early if the weapon is not throwable, self is not cached, or WillThrowWpon gives
        /// no data. When change is set and the thrown weapon was in hand, the hand switches to the
        /// last weapon if that is still held, otherwise to whatever TryToNextWeapon returns. A dead
        /// player throws without switching.
        /// </summary>
        public void OnThrowWeapon(int serverID, bool isDead = false, bool change = true)
        {
            Log("OnThrowWeapon", (serverID + " ; " + isDead + " ; " + change));
            if (!isCanThrow(serverID))
            {
                return;
            }
            if (self == null)
                return;
            Log("OnThrowWeapon 1", (serverID + " ; " + isDead + " ; " + change));
            FightRunData fightRunData = weaponManager.useWeapon.WillThrowWpon(serverID);
            if (fightRunData == null)
                return;
            OnThrowWeapon(fightRunData.GetDataForThrow, photonView.ownerId, isDead);

            if (change && weaponManager.useWeapon.curWponSID == fightRunData.serverID) 
            {
                int toswitchSID = weaponManager.useWeapon.lastWponSID;
                bool isTeamDead = FightPlayerDataManager.Inst.GetIsDead(photonView.ownerId);  //死亡状态不允许切换武器
                if (!weaponManager.useWeapon.tempDic.ContainsKey(toswitchSID))
                {
                    toswitchSID = weaponManager.useWeapon.TryToNextWeapon();
                }
                if (!isTeamDead)
                {
                    
                    FPS_TransitionWeapon(toswitchSID);
                }
            }
        }

        public void OnThrowWeaponByGuide(FightRunData fightRunData)
        {
            OnThrowWeapon(fightRunData.GetDataForThrow, photonView.ownerId);
        }

        /// <summary>
        /// Slots 6 to 8 of the throw data are overwritten with the body position, a yaw-only
        /// rotation and the look direction. For example, look angles (20, 90, 0) become a rotation
        /// of (0, 90, 0).
        /// </summary>
        public void OnThrowWeapon(object[] data, int ownerID, bool isDead = false)
        {
            Log("OnThrowWeapon other", data.ToLog());
            if (data == null)
                return;

            data[6] = self.position;
            data[7] = Quaternion.Euler(0, lookat.transform.eulerAngles.y, 0);
            data[8] = lookat.transform.forward;
            rpc.RPC_ThrowWpon(data , ownerID );
        }
        #endregion
        #region 捡起
        /// <summary>
        /// Returns false for a weapon that is not held. In the Guide game mode any held weapon may
        /// be thrown; otherwise only main, secondary and satchel-charge weapons can be.
        /// </summary>
        public bool isCanThrow(int serverid)
        {
            if (weaponManager.useWeapon.tempDic.ContainsKey(serverid))
            {
                NormalEnumClass.WeaponSoft type = weaponManager.useWeapon.tempDic[serverid].equipSoft;
                if (PhotonTool.lastRoomData.gameMode == "Guide" ||
                    type == NormalEnumClass.WeaponSoft.Main ||
                    type == NormalEnumClass.WeaponSoft.Secondary ||
                    type == NormalEnumClass.WeaponSoft.SatchelCharge)//防止用小刀丢炸弹等无实物投想物体
                {
                    return true;
                }
            }
            return false;
        }

        public void OnPickUpWpon(int ordeID)
        {
            // The pickup RPC always carries false as its second element.
            rpc.RPC_PickUpWpon(new object[] { ordeID, false });
        }
        #endregion
        #region 换弹
        public void ReLoading()
        {
            if (!isMine) return;
            if (pause) return;
            if (weaponManager.curWpon)
                weaponManager.curWpon.OnReloading();

        }
        #endregion
        #region 外部事件
        /// <summary>
        /// Hides body and shadow at round start; the event data is not read.
        /// </summary>
        public void OnRoundReady(object[] data)
        {
            if (skinRoot != null)
            {
                skinRoot.gameObject.SetActive(false);
            }
            if (shadow != null)
            {
                shadow.gameObject.SetActive(false);
            }
        }
        #endregion

        #region FPS 开放接口
        /// <summary>
        /// Fires along fireRay, which InitController set up on the look camera, using the local
        /// player's team.
        /// </summary>
        public void FPS_Fire(object[] data)
        {
            if (!isMine) return;
            if (pause) return;
            weaponManager.FPS_Fire(fireRay, FightDataManager.GetSelf().team);
        }

        /// <summary>
        /// An id of -1 means the weapon currently recorded as on the floor. The call returns when
        /// there is no floor weapon, even if an explicit id was given.
        /// </summary>
        public void FPS_PickUpWeapon(int ordeID, object[] data)
        {
            if (!isMine) return;
            if (pause) return;
            if (NewRoom.RoomManager.Inst.weaponAtFloor == null)
                return;
            Log("FPS_PickUpWeapon : ", ordeID);
            if (ordeID == -1)
            {
                ordeID = NewRoom.RoomManager.Inst.weaponAtFloor.floorWeaponData.pickupPhotonID;
            }
            OnPickUpWpon(ordeID);
        }

        /// <summary>
        /// The team argument is replaced by the team looked up for the view owner. The tag and
        /// attack layer are updated before the weapon checks, so they change even when no switch
        /// happens. A current weapon id of zero or below after ChangeHandToWeapon stops the switch
        /// before any script, role model or RPC update.
        /// </summary>
        public void FPS_TransitionWeapon(int serverid, FightTeam team = FightTeam.None)
        {
            if (!isMine)
                return;
            team = FightPlayerDataManager.Inst.GetPlayerTeam(view.ownerId);
            atkLayer = FightLayer.GetAtkLayer(team);
            SetTag(team);
            if (weaponManager.useWeapon == null)
                return;
            weaponManager.useWeapon.ChangeHandToWeapon(serverid);
            if (weaponManager.useWeapon.curWponSID <= 0)
                return;
            weaponManager.SelectWeaponScript(weaponManager.useWeapon.curWeaponItem, skin.skinid, team);
            //获取映射的real分身类型
            EInfType infType = FightWeaponManager.ServerId2InfType(serverid);
            skin.ShowRole(team, isMine, infType);

            rpc.RPC_TransitionWeapon(weaponManager.useWeapon.TransitionWeaponData, team);
            if (FightPlayerDataManager.Inst.GetSelf() != null)
            {
                FightPlayerDataManager.Inst.GetSelf().wponID = serverid;
            }
        }

        /// <summary>
        /// A positive defServerId forces that weapon. A monster id first builds monster run data
        /// with the bio skin and puts it in hand, and marks the team as TeamB; FPS_TransitionWeapon
        /// then reads the team again itself. With -1, the hand stays on the current weapon id after
        /// the list is refreshed.
        /// </summary>
        public void FPS_InitializeWponList(int userid, List<int> wponIDList, int defServerId = -1)
        {
            if (!isMine)
                return;
            weaponManager.useWeapon.Reflash(wponIDList, defServerId);
            FightTeam team = FightTeam.None;
            int curSid = -1;
            if (defServerId > 0)
            {
                curSid = defServerId;
                if (FightWeaponManager.IsMonServerId(defServerId))
                {
                    FightTeam t = FightTeam.TeamB;
                    FightRunData tmp = FightWeaponManager.SaveMonsterData(defServerId, FightSkinManager.CheckSkinAtt(skin.skinIdBio,FightTeam.None, FightWeaponManager.ServerId2InfType(defServerId)));
                    FightSkada.useWeapon.AddWeaponAtHand(tmp, true);
                    team = t;
                }


            }
            else
            {
                curSid = weaponManager.useWeapon.curWponSID;
            }

            weaponManager.useWeapon.ChangeHandToWeapon(curSid);
            if (weaponManager.useWeapon.curWeaponItem != null)
            {
                FPS_TransitionWeapon(weaponManager.useWeapon.curWeaponItem.serverID, team);
            }

            // Walk sway is initialised after the weapon switch, with the body model root.
            walkSway.Init(controller, skinRoot, -1.0f);
        }

        /// <summary>
        /// Stop(true) pauses input but leaves the weapon model, since Stop hides it only for false.
        /// The local player then resets the view, locks pitch, clears the weapon, shows the
        /// third-person role, plays its death animation and notifies the room.
        /// </summary>
        public void FPS_OnPlayerDie(int atkerId)
        {
            Stop(true);

            if (this.isMine)
            {
                lookat.SetToNormal();
                lookat.enableUpDown = false;
                skin.ShowWeapon(null, PhotonTool.round.selfTeam, -1);
                skin.ShowRole(PhotonTool.round.selfTeam, false, FightDataManager.GetSelf().InfType);
                NewAnimBlend.ThirdAnimMangerBlend thirdAnimManger = skin.curRole.GetComponent<NewAnimBlend.ThirdAnimMangerBlend>();
                thirdAnimManger.PlayDieAnim();
                NewRoom.RoomManager.Inst.onSelfDie(false, atkerId);
            }
        }

        /// <summary>
        /// Runs when the weapon manager switches weapons. Walk speed comes from the weapon data.
        /// Jump height is fixed at 4.5 in the Wl mode and is otherwise a tenth of the character's
        /// jump value, so jump 40 gives 4.
        /// </summary>
        private void FPS_TransitionWeaponCallback(Character cht, FightRunData data, int skinid)
        {
            controller.movement.walkSpeed = data.GetBaseSpeed(cht);
            if (GameProData.Inst().LastGameMode == GameMode.Wl.ToString())
            {
                controller.jumping.baseHeight = 4.5f;
            }
            else
            {
                controller.jumping.baseHeight = cht.jump * 0.1f;
            }
            lookat.SetFightRunData(data);
            FightPlayerDataManager.Inst.SetSkinForOwner(view.ownerId, skinid);
        }
        #endregion

        /// <summary>
        /// RunningCrouch is sent to every component on the object, and one that lacks it raises no
        /// error. Input, crouch and the pause flag are stopped here, but lookat.pause is left
        /// unchanged.
        /// </summary>
        public void Stop(bool active)
        {
            if (!active)
            {
                skin.ShowWeapon(null, FightTeam.None, 0);
            }

            SendMessage("RunningCrouch", false, SendMessageOptions.DontRequireReceiver);
            input.pause = true;
            controller.Crouching = false;
            pause = true;
        }

        /// <summary>
        /// Also clears lookat.pause, which Stop does not set.
        /// </summary>
        public void Open(bool active)
        {
            lookat.pause = false;
            input.pause = false;
            pause = false;
        }

        /// <summary>
        /// The third-person branch checks the isMine property, while everything below uses the
        /// argument. Camera look is enabled only for the local player in the Normal VR mode.
        /// </summary>
        public void SetMine(bool ismine)
        {

            if (!isMine && lookat != null)
            {
                // 非mine的时候处理第3人称

                lookat.OnThirePersonHide(false);
                controller.mainCamera = lookat.Camera.gameObject;
            }

            walkSway.enabled = ismine;

            input.enabled = ismine;


            if (VRManager._Mode == EVRMode.Normal && ismine)
            {
                lookat.enabled = true;
            }
            else
            {
                // mine 关闭 角色旋转节点
                lookat.enabled = false;
            }
            controller.enabled = ismine;
        }

        /// <summary>
        /// Registers the object with the room, caches components and builds the skin manager on
        /// SkinRoot. SetMine(false) keeps controls off until Initialize decides ownership.
        /// </summary>
        protected virtual void Awake()
        {
            NewRoom.RoomManager.players.Add(this.gameObject);
            self = this.transform;
            input = this.GetComponent<TouchMobileMove>();
            
            skinRoot = transform.Find("LookCamera/SkinRoot");
            shadow = transform.Find("Shadow");

            skin = new FightSkinManager(skinRoot, false);

            controller = GetComponent<FightFPSController>();
            // Jump falloff comes from the game options.
            controller.movement.JUMP_MOVE_FALLOFF = GameOption.Inst.jumpweaken;
            walkSway = GetComponent<FightWalkSway>();
            SetMine(false);
        }

        protected void Start()
        {
            FightEventManager.Instance.AddListener(RoundReadyEvent, OnRoundReady);
        }

        /// <summary>
        /// The room's watch is unpaused only when mine was set, which happens only in the local
        /// branch of OnReborn.
        /// </summary>
        protected void OnDestroy()
        {
            NewRoom.RoomManager.players.Remove(this.gameObject);
            TimerSystem.Inst.Remove(spawnedLockingTime);
            FightEventManager.Instance.ReleaseListener(RoundReadyEvent, OnRoundReady);
            FightEventManager.Instance.ReleaseListener("89", OnSetHP);
            if (NewRoom.RoomManager.Inst != null && mine  && NewRoom.RoomManager.Inst.watch != null)
            {
                NewRoom.RoomManager.Inst.watch.pause = false;
            }
        }

        /// <summary>
        /// Network sync runs for every character; the rest runs only for the local one and only
        /// while a weapon is in hand. Knife and explosive weapons turn off sorting for auto-aim.
        /// The ray starts at the screen centre, for example (960, 540, 1) on a 1920 by 1080 screen,
        /// and is cast up to 200 units against atkLayer. Aiming hides the crosshair and clears the
        /// HP target. Auto-aim is skipped while jumping.
        /// </summary>
        protected virtual void Update()
        {
            if (sync != null)
                sync.OnUpdate();
            if (!isMine)
                return;

            if (fovManager != null)
                fovManager.Update();
            if ((weaponManager != null && weaponManager.curWpon != null && weaponManager.useWeapon.curWeaponItem != null))
            {
                string teamTag = slefTag;
                bool sorting = true;
                bool isAim = weaponManager.useWeapon.curWeaponItem.isAim;
                if (weaponManager.curWpon.logicType == LogicType.KNIFE ||
                    weaponManager.curWpon.logicType == LogicType.EXPLOSIVE
                    )
                {
                    sorting = false;
                }
               
                Vector3 p = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f , 1);
                cast.Init( lookat.Camera ,p );

                waitcast = !waitcast;
                if (waitcast)
                {
                    Physics.Raycast(cast.ray, out cast.hit, 200f, atkLayer);
                }

                
                weaponManager.corsshair.Update(teamTag, controller.Walking, controller.Crouching, controller.jumping.jumping);

                if (isAim)
                {
                    Crosshair.Hide();
                    PlayerHpManager.Inst.ownerid = -1;
                }
                else
                {
                    // 显示操作准星
                    weaponManager.corsshair.CrosshairColor(cast, teamTag);
                }

                //自瞄效果
                if (!controller.jumping.jumping)
                {
                    weaponManager.corsshair.AutoAiming(lookat.Camera, cast, lookat.ForceRotation, sorting, teamTag);
                }



                if (weaponManager.onUpdate != null)
                {
                    weaponManager.onUpdate();
                }

            }
        }

        /// <summary>
        /// The hit-slowdown manager exists only for the local player.
        /// </summary>
        private void LateUpdate()
        {
            if (hitedSlowManager != null)
                hitedSlowManager.DoLateUpdate();
        }


        /// <summary>
        /// Team tag string written by SetTag and passed to the crosshair each Update.
        /// </summary>
        private string slefTag = string.Empty;

        public void SetTag()
        {

            SetTag(FightPlayerDataManager.Inst.GetPlayerTeam(view.ownerId));
        }

        /// <summary>
        /// Maps the team to a tag name and also assigns it as the GameObject's tag, so Unity's tag
        /// list must contain TeamA, TeamB and TeamNone.
        /// </summary>
        public void SetTag(FightTeam team)
        {
            if (team == FightTeam.TeamA)
                slefTag = "TeamA";
            else if (team == FightTeam.TeamB)
                slefTag = "TeamB";
            else
                slefTag = "TeamNone";
            this.tag = slefTag;
        }


        /// <summary>
        /// Shorthand for the player data singleton.
        /// </summary>
        private FightPlayerDataManager FightDataManager
        {
            get
            {
                return FightPlayerDataManager.Inst;
            }
        }

        public Vector3 GetCurPosition
        {
            get
            {
                return transform.position;
            }
        }

        public Quaternion GetCurRotation
        {
            get
            {
                return transform.rotation;
            }
        }

        /// <summary>
        /// Reset to -1 on every reborn.
        /// </summary>
        [HideInInspector]
        public int throwWponId = -1;// 投掷武器serverid
        #region 天赋变化
        public SNIPE_TYPE SnipeType = SNIPE_TYPE.zinaccuracy1;

        //蓄力瞄准指示器
        private TimerSystem.Timer spawnedLockingTime;
        public GameObject showSpawnedLocking;
        /// <summary>
        /// Does nothing on the local player's own character. The effect is taken from the pool once
        /// and parented to this character. Showing the indicator starts a 10000 timer only when
        /// none is pending, so repeated calls do not restart it.
        /// </summary>
        public void ShowSpawnedLocking(bool eFlag)
        {
            if (photonView.isMine)
            {
                return;
            }
            if (showSpawnedLocking == null)
            {
                showSpawnedLocking = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "wudizhuangtai", Vector3.zero, Quaternion.identity);
                showSpawnedLocking.transform.parent = self;
                showSpawnedLocking.transform.localPosition = Vector3.zero;
                showSpawnedLocking.SetActive(true);
            }
            if (eFlag && spawnedLockingTime == null)
            {
                spawnedLockingTime = TimerSystem.Inst.AddTimer(10000, AutoSetSpawnedLocking);
            }
            FightPlayerDataManager.Inst.UpdateSpawnedLocking(photonView.ownerId, eFlag);
            showSpawnedLocking.SetActive(eFlag);
        }

        //自动取消蓄力：敌人需要继续保持瞄准状态，否则10s后将自动取消
        public void AutoSetSpawnedLocking()
        {
            // Clearing the timer field lets the next ShowSpawnedLocking(true) start a new one.
            // Player data is updated only while the view still has an owner.
            if (spawnedLockingTime != null)
            {
                TimerSystem.Inst.Remove(spawnedLockingTime);
                spawnedLockingTime = null;
            }
            if (view != null && view.owner != null)
            {
                FightPlayerDataManager.Inst.UpdateSpawnedLocking(view.ownerId, false);
            }
            if (showSpawnedLocking != null)
            {
                showSpawnedLocking.SetActive(false);
            }
        }
        #endregion
        #region 隐藏角色
        public void HideBodyDelay()
        {
            // The coroutine is started by name so ClearCoroutines can stop it by the same name.
            StartCoroutine("CoHideWhenDie");
        }

        public IEnumerator CoHideWhenDie()
        {
            // The body is hidden three seconds after this starts.
            yield return new WaitForSeconds(3.0f);
            SetSkinVisible(false);
        }

        #region 隐藏皮肤
        public void HideSkin()
        {
        }
        #endregion
        /// <summary>
        /// Called from OnReborn so a pending hide cannot hide a respawned body.
        /// </summary>
        public void ClearCoroutines()
        {
            StopCoroutine("CoHideWhenDie");
        }
        #endregion

        #region 加速减速
        public void SpeedUP(float speedUpVal, ESpeedUpType type)
        {
        }

        public void RemoveSpeedUp(ESpeedUpType type)
        {
        }


        #endregion

        /// <summary>
        /// The weapon camera renders only in the Normal state. fovManager is created in Initialize
        /// for the local player only.
        /// </summary>
        public void SetFightFOV(EFOVState fovState)
        {
            lookat.WponCamera.enabled = ( fovState == EFOVState.Normal );
            fovManager.SetFOVState(fovState);
        }
    }


    
}
