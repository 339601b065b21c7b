/*
 * Ties one networked combatant's components into a single per-frame loop and a single message hub.
 * Awake creates a CombatPhotonReceive when a PhotonView is present and runs Init, which builds the
 * effect, skin, look, move, animation, logic, behaviour and skill managers on the shared _notify
 * channel. Init also registers getters so those managers can query this object's data by message
 * ID. Update then drives the managers in a fixed order, skipping some for bots. Outside the first
 * player, ghost-team players in the "Gost" mode also get breathing audio and stealth updates.
 * OnDestroy unregisters the controller and clears each manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Combat.Enum;
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.SkinMgr;
using Combat.Controller;
using Combat.Controller.Net;
using Combat.Controller.Move;
using Combat.Controller.Look;
using Combat.Controller.Behaviour;
using Combat.Controller.AnimatorStateMachine;
using Combat.UAV;

namespace Combat.Controller
{
    public class FightController : BasicController
    {
        /// <summary>
        /// Recoil state: the rotation getter folds its rotate quaternion into the reported
        /// rotation, and Awake seeds its move target with the starting position.
        /// </summary>
        [HideInInspector]
        public Recoil recoil = new Recoil();

		[HideInInspector]
		public LookParameter look = new LookParameter();

		[HideInInspector]
		public FightFOVManager fov = new FightFOVManager();

		[HideInInspector]
		public CombatlayerDieFall dieFall = new CombatlayerDieFall();

		public int PickUpWponIng;
		public int PickUpWponWill;

		/// <summary>
		/// Set at the end of Init and checked at its start, so Init runs once even though Awake and
		/// GetPhotonReceive both reach it.
		/// </summary>
		private bool _isInit = false;

        private IUAVController _uav;

		private CombatPhotonReceive _receive;

        private CombatPlayer _player;
        private bool _pause = false;
        private CtrlMode _ctrlMode;
        private CombatSkinManager _skinMgr;
        private CombatAnimController _animCtrl;
        private CombatLogicManager _logicMgr;
        private CombatLookManager _lookMgr;
        private CombatMoveManager _moveMgr;
		private CombatEffectManager _effect;
		private CombatBehaviourManager _behaviorMgr;
		private CombatSkillManager _skillManager;
		private VRAutoAim _vrAutoAim;

        public SkinData skin;
        public PhotonView view;
        public global::VRStandardAssets.Utils.Reticle mReticle;
        public CombatMotor motor;
        public Walk walk;
        public Rect lookZone;
        public Rect moveZone;
        public NewAnimBlend.AnimDataThirdBlend blend;
        public Transform tfVRRotate;
        public RobotController RobotCtrl;
        public CombatObFirstSync obFirstSync;
        public CombatBehaviourTransaction txn;
        /// <summary>
        /// Every read of the getter calls Init() on the wrapped player before returning it, not
        /// just the first read.
        /// </summary>
        public CombatPlayer player
        {
            get { if (_player != null) _player.Init(); return _player; }
            set { _player = value; }
        }

        override public int ID
        {
            get { return ownerID; }
            set { ownerID = value; }
        }

        /// <summary>
        /// Reads -1 until a player exists; the setter writes through to the player, so it must not
        /// run before one is assigned.
        /// </summary>
        public int ownerID
        {
            get { return _player == null ? -1 : _player.ownerID; }
            set { _player.ownerID = value; }
        }

        public bool IsInit { get { return _isInit; } }

        override public bool pause
        {
            get { return _pause; }
            set { _pause = value; }
        }

        public CtrlMode ctrlMode
        {
            get { return _ctrlMode; }
            set { ChangeCtrlMode(value); }
        }

        override public Vector3 position
        {
            get { return self.position; }
            set { self.position = value; }
        }

        /// <summary>
        /// Reports the transform rotation plus recoil: when the recoil target euler is non-zero its
        /// quaternion is applied on top. Assignments are ignored.
        /// </summary>
        override public Quaternion rotation
        {

            get
            {
                if (recoil.rotate.targEuler != Vector3.zero)
                    return self.rotation * recoil.rotate.targQua;
                else
                    return self.rotation;
            }

            set { }
        }

        public CombatAnimController animCtrl { get { return _animCtrl; } }
        public CombatSkinManager skinMgr { get { return _skinMgr; } }
        public CombatLogicManager logicMgr {get{return _logicMgr;} }
        public CombatLookManager lookMgr {get{return _lookMgr;} }
        public CombatMoveManager moveMgr {get{return _moveMgr;} }
        public CombatBehaviourManager behaviorMgr { get { return _behaviorMgr; } }

		public CombatEffectManager effect { get { return _effect; } }

        public CombatLogicManager.EquipLogic currLogic { get { return _logicMgr.current; } }

        public CombatSkillManager skillManager { get { return _skillManager; } }

		public CombatBehaviourBasic current { get { return _behaviorMgr == null ? null : _behaviorMgr.current; } }

        override public IUAVController uav
        {
            get { return _uav; }
            set { _uav = value; }
        }

		public VRAutoAim vrAutoAim { get { return _vrAutoAim; } }

		private bool inStandLimitArea = false;
		public bool InStandAndJumpLimitArea { get { return inStandLimitArea; } set { inStandLimitArea = value; } }

        [HideInInspector]
        public bool isSlowWalk = false;

		/// <summary>
		/// Written only by UpdateGhostState, and only for ghost-team players other than the first
		/// player.
		/// </summary>
		[HideInInspector]
		public bool isSneak = false;//是否为隐身状态

        /// <summary>
        /// Creating the receiver here also runs Init through GetPhotonReceive, so the controller is
        /// usually fully set up by the end of Awake.
        /// </summary>
        protected void Awake()
        {
            GetPhotonReceive();
            recoil.move.target = position;

            if (txn == null)
            {
                txn = new CombatBehaviourTransaction(this);
            }

        }

        /// <summary>
        /// Order matters: look and move update before logic reads the motor state, and animation
        /// and behaviour follow. Each manager is null-checked because Update can run before Init
        /// has built them.
        /// </summary>
        protected virtual void Update()
        {
            if (pause)
                return;

            // Only the first player's controller runs the extra first-player movement step.
            if (CombatTool.first != null && ID == CombatTool.first.ID && _moveMgr != null)
            {
                _moveMgr.OnFirstPlayerBehaviour();
            }

            if (_lookMgr != null)
                _lookMgr.OnUpdate();

            // Bots skip the move, behaviour and UAV updates; the player data is read here, so
            // _player must exist once _moveMgr does.
            if (_moveMgr != null && !_player.GetData().IsBot)
                _moveMgr.OnUpdate();

            if (_logicMgr != null)
                _logicMgr.OnUpdate(motor.GetCurState());

            if (_animCtrl != null)
                _animCtrl.OnUpdate();

            if (behaviorMgr != null && !_player.GetData().IsBot)
                behaviorMgr.OnUpate();

            if (_skillManager != null)
                _skillManager.OnUpdate();

            if (fov != null)
            {
                fov.Update();
            }

            if (uav != null && !_player.GetData().IsBot)
            {
                uav.OnUpdate();
            }

			// Observer first-person sync only runs while the viewer is in first-person view.
			if (obFirstSync != null && CombatViewerManager.Instance.ViewType == ViewerType.First)
			{
				obFirstSync.OnUpdate();
			}

            if (txn != null)
            {
                txn.OnUpdate();
            }

			// Starts the looping breathing sound once for an idle ghost-team player; the
			// isPlayBreatheAudio flag stops it from restarting every frame. A skin with gender 2
			// switches to the other clip.
			if (PhotonTool.lastRoomData.gameMode == "Gost" && player != null && player.team == FightTeam.TeamB 
			    && blend.walkType == NewAnimBlend.EWalkType.Idle 
			    && _effect != null && skin!=null && !_effect.isPlayBreatheAudio)
			{
				Skin _skin = Fighting.FightSkinManager.CheckWeaponWithSkin(skin.curID);
				string breathe = "breathe_man_1";
				if (_skin != null && _skin.gender == 2)
				{
					breathe = "breathe_wm_1";
				}
				_effect.isPlayBreatheAudio = true;
				_effect.PlayerBreatheAudio(breathe, -1);
			}
			// Stealth is simulated for every ghost-team player except the first player's own
			// controller.
			if (PhotonTool.lastRoomData.gameMode == "Gost" && player != null && player.team == FightTeam.TeamB)
			{
				if (CombatTool.first == null || 
					(CombatTool.first != null && ID != CombatTool.first.ID))
				{
					UpdateGhostState();
				}
			}
        }

		/// <summary>
		/// Seconds of stealth left after a jump; topped up to 0.15 each jump frame and decreased
		/// every frame.
		/// </summary>
		private float JumpCdTime = 0f;
		/// <summary>
		/// Stealth holds while idle or crouch-jumping, or while the jump timer is still positive.
		/// Example: on the last jump frame the timer is set to 0.15 and then reduced; at 60 fps it
		/// stays positive for about nine more frames, so stealth lasts about 0.15 s after landing.
		/// </summary>
		private void UpdateGhostState()
		{
			if (blend.walkType == NewAnimBlend.EWalkType.Idle || (blend.standType == NewAnimBlend.EStandType.Crouch && blend.walkType == NewAnimBlend.EWalkType.Jump))
			{
				isSneak = true;
			}
			else if (JumpCdTime > 0.0f)
			{
				//模拟顺移时的隐身。由于角色可能在原地方顺移，所以需要增加隐身CD时间
				isSneak = true;
			}
			else
			{
				isSneak = false;
			}
			// Every Ghost component below this object gets the same state, plus whether the
			// controller is in first-person mode.
			Ghost[] objs = gameObject.GetComponentsInChildren<Ghost>();
			foreach (Ghost item in objs)
			{
					item.SetIdleState(isSneak, ctrlMode == CtrlMode.First);
			}

			// Setting the timer after the stealth check means the first jump frame uses the
			// previous timer value.
			if (blend.walkType == NewAnimBlend.EWalkType.Jump)
			{
				JumpCdTime = 0.15f;
			}
			JumpCdTime -= Time.deltaTime;
		}

        /// <summary>
        /// Runs after all Update calls; it passes whether the gunsight is active, and false when no
        /// gunsight exists.
        /// </summary>
        public void LateUpdate()
        {
            if (vrAutoAim != null)
            {
                var activesight = false;
                if (PhotonTool.pvp.uimode.uictrl.gunsight != null)
                {
                    activesight = PhotonTool.pvp.uimode.uictrl.gunsight.activeSight;
                }
                vrAutoAim.DoUpdata(activesight);
            }
        }

		/// <summary>
		/// Time of the last position-sync send.
		/// </summary>
		private float rate;
        /// <summary>
        /// Only the local player's own controller sends the sync, at most once per GameOption
        /// syncrate seconds. Example: with syncrate 0.1 and the last send at 5.00, the next goes
        /// out on the first fixed step after 5.10.
        /// </summary>
        public void FixedUpdate()
        {
            if (PhotonNetwork.inRoom && ID == PhotonNetwork.player.ID && Time.time - rate > GameOption.Inst.syncrate)
            {
                rate = Time.time;
                CombatStream stream = CombatStream.New();
                stream.SetLength();
                // The payload carries only the ID as one byte; the stream is returned to its pool
                // after broadcasting.
                stream.SendNext((byte)ID);
                _notify.broadcast((ushort)PhotonMessageID.PosSyncMove, stream);
                CombatStream.Release(stream);
            }

			if (obFirstSync != null && CombatViewerManager.Instance.ViewType == ViewerType.First)
			{
				obFirstSync.OnFixedUpdate();
			}
        }

        /// <summary>
        /// Unregisters first, then lets the base class tear down, then clears the managers.
        /// </summary>
        protected override void OnDestroy()
        {
            Remove(this);

            base.OnDestroy();

            Clear();
        }

        /// <summary>
        /// The mode decides whether the local pack skins are applied, which managers set up as
        /// first or third person, and whether VR auto-aim exists.
        /// </summary>
        public void Init(CtrlMode ctrlMode = CtrlMode.First)
        {
            if (_isInit)
            {
                return;
            }
            ctrlType = ECtrlType.Player;
            self = transform;
			if (skin == null)
			{
                skin = new SkinData();
                if (ctrlMode == CtrlMode.First) {
                    skin.curID = PlayerWponPackge.skinHuman;
                    skin.pvpID = PlayerWponPackge.skinHuman;
                    skin.bioID = PlayerWponPackge.skinBio;
                }
			}
			// The player object must exist before ownerID is assigned, since that setter writes
			// into it; without a view the owner ID is written back unchanged.
			if (_player == null)
			{
				player = new CombatPlayer(transform);
                ownerID = view != null ? view.ownerId : ownerID;
				_player.Init(ownerID);
			}
			gameObject.name = ownerID.ToString();
			
			GTool.SetActive(viewer.camera.gameObject, true);
			
			Add(this);

            // These getters let managers pull this controller's data by message ID through
            // broadcastFun instead of holding references to it.
            _notify.addFun<Rect>((ushort)PhotonMessageID.GetCtrlLookZone, GetLookZone);
            _notify.addFun<Rect>((ushort)PhotonMessageID.GetCtrlMoveZone, GetMoveZone);
            _notify.addFun<CombatMotor>((ushort)PhotonMessageID.GetCombatMotor, GetMotor);
            _notify.addFun<Walk>((ushort)PhotonMessageID.GetWalkData, GetWalkData);
            _notify.addFun<SkinData>((ushort)PhotonMessageID.GetSkinData, GetSkinData);
            _notify.addFun<Recoil>((ushort)PhotonMessageID.GetRecoil,GetRecoilData);
            _notify.addFun<LookParameter>((ushort)PhotonMessageID.GetLookData, GetLookData);
            _notify.addFun<CombatPlayer>((ushort)PhotonMessageID.GetPlayerData, GetPlayerData);
            _notify.addFun<NewAnimBlend.AnimDataThirdBlend>((ushort)PhotonMessageID.GetAnimBlend, GetAnimBlend);
			_notify.addFun<global::VRStandardAssets.Utils.Reticle>((ushort)PhotonMessageID.GetMReticle, GetReticle);
            
			recoil.Init();
            look.Init();

            // Motor and managers all share _notify, so their messages reach each other; the skin
            // manager needs the walk roots before its skin is set.
            motor.Init(_notify);

			 _effect = new CombatEffectManager(this);
            _effect.Init(notify, null, ctrlMode);

            _skinMgr = new CombatSkinManager();
            _skinMgr.Init(notify, null, ctrlMode);
            _skinMgr.SetRoot(walk.firstRoot, walk.thirdRoot, this);
	        _skinMgr.SetSkin(skin);

            _lookMgr = new CombatLookManager();
            _lookMgr.Init(notify, null, ctrlMode);

            _moveMgr = new CombatMoveManager();
            _moveMgr.Init(notify, null, ctrlMode);

			_animCtrl = new CombatAnimController();
			_animCtrl.Init(notify, null, ctrlMode);

			_logicMgr = new CombatLogicManager();
			_logicMgr.Init(notify, null, ctrlMode);

			_behaviorMgr= new CombatBehaviourManager(this);
			_behaviorMgr.Init(notify, null, ctrlMode);

			_skillManager = new CombatSkillManager(this);
            _skillManager.Init(notify, null, ctrlMode);

            if (txn == null)
            {
                txn = new CombatBehaviourTransaction(this);
            }

			// VR auto-aim is built only for a first-person controller when the VR mode is not
			// Normal.
			if (VRManager._Mode != EVRMode.Normal && ctrlMode == CtrlMode.First)
			{
				_vrAutoAim = new VRAutoAim(10f, 100f,this, mReticle);
			}

			// Third-person (remote) controllers drop the mask child, join the HP manager, and for
			// GM players get a marker placed 2.2 units above the root.
			if (ctrlMode == CtrlMode.Third)
			{
				GameObject _mask = GTool.GetGameObjectInChildByPathSimple(look.root.gameObject, "mask");
				if (_mask != null)
				{
					_mask.SetActive(false);
					DestroyObject(_mask);
				}

				CombatManager.Inst.other.hpMgr.Add(this);
                Brivabex.Console.Log(string.Format("PhotonLog FightController third owner:{0}",ID));

				if (player.GetData().IsGM == 1)
				{
					GameObject pfb = Resources.Load("Prefabs/UI/batt_sign_lead_gm", typeof(GameObject)) as GameObject;
					GameObject leaderObj = Instantiate(pfb) as GameObject;
					if (leaderObj != null)
					{
						leaderObj.SetActive(true);
						leaderObj.transform.parent = gameObject.transform;
						ExpandTools.Reset(leaderObj.transform);
						leaderObj.transform.localPosition = new Vector3(0f, 2.2f, 0f);
					}
				}
			}
            else
            { 
                
                Brivabex.Console.Log(string.Format("PhotonLog FightController first owner:{0}", ID));
            }
            fov.Init(look.scenecamera, look.wponcamera);

            // Applies the skin and pushes the mode to the behaviour manager; this needs the
            // managers built above.
            ChangeCtrlMode(ctrlMode);
            // Set before the call below, so the Init that GetPhotonReceive may trigger returns
            // immediately.
            _isInit = true;

			GetPhotonReceive();

            // The motor is cast with "as", so the sync object gets null when the motor is not a
            // CombatFPSController.
            obFirstSync = new CombatObFirstSync(this, motor as CombatFPSController);
        }

        /// <summary>
        /// Removes the HP entry by ID and clears the notify channel first, so no further messages
        /// reach the managers being cleared.
        /// </summary>
        public void Clear()
        {
            if (CombatManager.Inst != null)
            {
                CombatManager.Inst.other.hpMgr.Remove(ID);
            }
			
            if (_notify != null)
            {
                _notify.CleanUp();
            }

            if (_effect != null)
            {
                _effect.Clear();
            }

            if (_lookMgr != null)
            {
                _lookMgr.Clear();
            }

            if (_moveMgr != null)
            {
                _moveMgr.Clear();
            }

            if (_skinMgr != null)
            {
                _skinMgr.Clear();
            }

            if (_animCtrl != null)
            {
                _animCtrl.Clear();
            }

            if (_logicMgr != null)
            {
                _logicMgr.Clear();
            }

			if (_behaviorMgr != null)
			{
				_behaviorMgr.Clear();
			}

            if (_skillManager != null)
            {
                _skillManager.Clear();
            }

        }

        /// <summary>
        /// Dereferences the managers without null checks, so it needs a completed Init.
        /// </summary>
        public virtual void SetAllPause(bool pause)
        {
            this.pause = pause;

            _lookMgr.pause = pause;
            _moveMgr.pause = pause;
            _logicMgr.pause = pause;
            _animCtrl.pause = pause;
            _behaviorMgr.pause = pause;
        }

        /// <summary>
        /// Also reached through the ctrlMode setter; it reapplies the skin before storing the mode.
        /// </summary>
        protected virtual void ChangeCtrlMode(CtrlMode mode)
        {
			skinMgr.SetSkin(skin);
            this._ctrlMode = mode;
            _behaviorMgr.ChangeCtrlMode(mode);
        }

		public void SetObMode(ViewerType type)
		{
			_behaviorMgr.viewType = type;
		}

        protected CombatPlayer GetPlayerData()
        {
            return player;
        }

        protected LookParameter GetLookData()
        {
            return look;
        }

        protected Recoil GetRecoilData()
        {
            return recoil;
        }

        protected SkinData GetSkinData()
        {
            return skin;
        }

        protected CombatMotor GetMotor()
        {
            return motor;
        }

        protected Walk GetWalkData()
        {
            return walk;
        }

        /// <summary>
        /// Reads the zone from the global GameOption, so every controller returns the same
        /// rectangle.
        /// </summary>
        protected Rect GetLookZone()
        {
            return GameOption.Inst.lookZone;
        }

        protected Rect GetMoveZone()
        {
            return GameOption.Inst.moveZone;
        }

        protected NewAnimBlend.AnimDataThirdBlend GetAnimBlend()
        {
            return blend;
        }

		protected global::VRStandardAssets.Utils.Reticle GetReticle()
		{
			return mReticle;
		}

		/// <summary>
		/// With a view, the receiver is created once and the mode comes from comparing the view
		/// owner with the local player ID. Later calls just return it.
		/// </summary>
		protected CombatPhotonReceive GetPhotonReceive()
		{
			int owner = -1;
			int idPlayer = PhotonNetwork.player.ID;
			if (view != null)
			{
				if (_receive == null)
				{
					_receive = gameObject.AddComponent<CombatPhotonReceive>();
					owner = view.ownerId;
					_receive.Init(_notify);
					CtrlMode _ctrlmode = (owner != idPlayer) ? CtrlMode.Third : CtrlMode.First;
					Init(_ctrlmode);
				}
			}
			else
			{
				// Without a view the owner stays -1, so First is chosen only if the local player
				// ID is also -1. The receiver stays null.
				CtrlMode _ctrlmode = (owner != idPlayer) ? CtrlMode.Third : CtrlMode.First;
				Init(_ctrlmode);
			}
            
			return _receive;
		}
        /************************************************************************/
        //Robot ai use
        /************************************************************************/
        public bool IsNearBKOOutPoint(BKOOutPoint point)
        {
            bool mNearBKOOutPoint = false;
            float dis = Vector3.Distance(position, point.transform.position);
            // The 20-unit limit is inclusive: a point exactly 20 units away counts as near.
            mNearBKOOutPoint = (dis <= 20);
            return mNearBKOOutPoint;
        }
    }
}
