/*
 * Drives the combat spectator camera: it picks which player to watch, switches between first- and
 * third-person observation, and turns a touch drag into a camera rotation. Requests arrive through
 * EventNotify channels registered in Init and released in Clear, chiefly ObserverPerspectiveBy,
 * which sets the mode, may change the watched player and can queue timed forced views. While
 * unpaused, Update applies the drag to _euler and _touchQua, starts or expires the head of the
 * forced-view queue, and re-picks a player when the watched one is missing or dead. It then hands
 * the rotation either to _defaultViewer, which follows the target, or to the manager's own viewer.
 * The watched player changes only through the targert setter, which resets the camera angle and
 * moves CombatAudio onto that player.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Lean.Touch;
using Combat.Enum;
using Combat.Controller.Viewer;
using Combat.Controller.Look;
using Combat.Data;
using Combat.Other;
using Fighting;
using Combat.Controller.Behaviour;

namespace Combat.Controller {
	public class CombatViewerManager : MonoBehaviour {
		/// <summary>
		/// Assigned in Init; HandlerOnCurTargetKilledInFirstView reads state through it rather than
		/// through this.
		/// </summary>
		public static CombatViewerManager Instance;
		/// <summary>
		/// Position in the filtered player list used for cycling. Stepping clamps it at zero, and
		/// FilterPlayer wraps it modulo the list size only when it is passed by reference from
		/// ObserverPerspectiveBy.
		/// </summary>
		int index = 0;
		/// <summary>
		/// Camera pitch (x) and yaw (y) in degrees; every change is copied into _touchQua, which is
		/// what the viewers actually receive.
		/// </summary>
		Vector3 _euler;
		Quaternion _touchQua;
		/// <summary>
		/// Scratch list reused by FilterPlayer; its contents are only meaningful until the next
		/// FilterPlayer call.
		/// </summary>
		List<BasicController> temp = new List<BasicController>();
		/// <summary>
		/// Forced views waiting their turn; Update starts one only when _force is null, so they
		/// play strictly one after another.
		/// </summary>
		Queue<ForceViewer> queue = new Queue<ForceViewer> ();
		/// <summary>
		/// The forced view being shown. Once started, its duration holds an absolute
		/// realtimeSinceStartup deadline rather than a length, and left/right cycling is ignored
		/// while it is set.
		/// </summary>
		ForceViewer _force;
		/// <summary>
		/// The first finger that touched down; Update rotates the camera from its ScreenDelta until
		/// a finger lifts.
		/// </summary>
		LeanFinger _finger;
		/// <summary>
		/// Starts paused, so no touch handlers are attached until pause first becomes false.
		/// </summary>
		bool _pause = true;
        CombatJudgeViewer _judgeViewer = new CombatJudgeViewer();
        CombatDefaultViewer _defaultViewer = new CombatDefaultViewer();
        CombatJudgeGUI _gui;
        RaycastHit _hit;
        BasicController _pre;
        BasicController _tar;

        /// <summary>
        /// Mode from the latest ObserverPerspectiveBy call; when it is Default, Update drives the
        /// manager's own viewer instead of following the target.
        /// </summary>
        ViewerType _modeType;
        ViewerType _viewType = ViewerType.Third;
        [SerializeField]
        CombatViewer _viewer = new CombatViewer();
        public CombatViewer viewer { get { return _viewer; } }
        protected JudgePlayer judge { get { return JudgePlayer.Inst; } } 
        public CombatDefaultViewer DefaultViewer 
        {
            get { return _defaultViewer; }
        }
        public CombatJudgeViewer JudgeViewer
        {
            get { return _judgeViewer; }
        }
        public BasicController targert
        {
            get { return _tar; }
            // Null and the current target are both ignored, so assigning null never clears the
            // target. On a real change it resets pitch and yaw, reparents the combat audio 1.7
            // units above the new player, and broadcasts that player's cached data on channel 42
            // if the cache has an entry.
            set
            {
                if (_tar != value && value != null)
                {
                    ResetEuler(value);
                    CombatAudio.Inst.transform.parent = value.transform;
                    CombatAudio.Inst.transform.localPosition = Vector3.up * 1.7f;

                    FightPlayerData data = CombatTool.playerCache.GetPlayer(value.ID);
                    if (data != null)
                    {
                        EventNotify.Broadcastmsg<FightPlayerData>((ushort)42,data);
                    }
                    _pre = _tar;
                    _tar = value;
             
                }
            }
        }

        public CombatViewer targetViewer
        {
            // The target's own viewer, or the manager's viewer when nothing is being watched.
            get
            {
                if (targert == null)
                {
                    return viewer;
                }
                else { return targert.viewer; }
            }
        }
        public bool pause
        {
            get { return _pause; }
            // Touch handlers are attached when leaving pause and detached when entering it, but
            // only on an actual change; the value is stored either way.
            set
            {
                if (_pause != value)
                {
                    if (value)
                    {
                        RemoveTouchEvent();       
                    }else
                    {

                        AddTouchEvent();
                    }
                    
                }
                _pause = value;
            }
        }
        public ViewerType ViewType
        {
            get { return _viewType; }
            // Each assignment broadcasts on channel 45, even when the value does not change.
            set
            {
                _viewType = value;
                EventNotify.Broadcastmsg<ViewerType>((ushort)45,_viewType);
            }
        }
        /// <summary>
        /// Starts at 15 degrees pitch and 180 yaw and, for a FightController, adds the yaw of its
        /// recoil target; for example, a recoil target yaw of 30 gives (15, 210, 0).
        /// </summary>
        public void ResetEuler(BasicController bc)
        {
            _euler = new Vector3(15, 180, 0);
            if (bc is FightController)
            {
                Vector3 v = (bc as FightController).recoil.rotate.targEuler;
                _euler.y += v.y;
            }
            _touchQua.eulerAngles = _euler;
        }

		/// <summary>
		/// Keeps only the camera child that matches VRManager._Mode and destroys the other; in any
		/// other mode neither child is touched. In a judge mode other than Normal it unpauses at
		/// once, which attaches the touch handlers.
		/// </summary>
		public void Init()
		{
            Instance = this;            
            Transform camera = transform.FindChild("Camera");
            Transform cborad = transform.FindChild("CameraCardborad");
            if (VRManager._Mode == EVRMode.Normal)
            {
                if (camera != null)
                {
                    viewer.camera = camera.camera;
                    viewer.target = viewer.camera.transform;
                }

                //destroy VR camera
                if (cborad != null)
                {
                    cborad.gameObject.SetActive(false);
                    GameObject.DestroyObject(cborad.gameObject);
                }
            }else if (VRManager._Mode == EVRMode.VRCardboard)
            {
                if (cborad != null)
                {
                    viewer.camera = cborad.camera;
                    viewer.target = viewer.camera.transform;
                }
                //destroy normal camera
                if (camera != null)
                {
                    camera.gameObject.SetActive(false);
                    GameObject.DestroyObject(camera.gameObject);
                }
            }
            // These five registrations are mirrored one for one in Clear, so any registration
            // added here must also be released there.
            EventNotify.Add<ViewerType, int, float>((ushort)43, ObserverPerspectiveBy);
            EventNotify.Add<int>((ushort)44,RefreshObserverLeftAndRight);
            EventNotify.AddFun<bool>(25,GetInViewer);
            EventNotify.AddFun<bool>(26, GetInForceViewer);
            EventNotify.AddFun<FightPlayerData>(24, GetViewer);
            if (judge.mode == JudgeMode.Normal) 
            {
                _defaultViewer.Init();
            }else
            {
                pause = false;
                _judgeViewer.Init();
                _gui = new CombatJudgeGUI();
            }
		}
        /// <summary>
        /// Also runs from OnDestroy, so handlers are released even when the object is destroyed
        /// without an explicit call.
        /// </summary>
        public void Clear()
        {
            EventNotify.Release<ViewerType, int, float>((ushort)43, ObserverPerspectiveBy);
            EventNotify.Release<int>((ushort)44,RefreshObserverLeftAndRight);
            EventNotify.ReleaseFun<bool>(25,GetInViewer);
            EventNotify.ReleaseFun<bool>(26, GetInForceViewer);
            EventNotify.ReleaseFun<FightPlayerData>(24, GetViewer);
            RemoveTouchEvent();
        }
        /// <summary>
        /// Handler for channel 44. It steps the watch index by delta, clamped at zero, and does
        /// nothing while a forced view runs. When the target really changes, yaw flips 180 degrees
        /// and the current ViewType is reapplied to the new target.
        /// </summary>
        protected void RefreshObserverLeftAndRight(int delta)
        {
            if (_force != null)
            {
                return;
            }
            int orginIndex = index;
            index = Mathf.Max(0, index + delta);

            BasicController preTag = targert;
            targert = GetTarget(index);
            if (targert != null && preTag != targert)
            {
                _euler.y += 180;
                _touchQua.eulerAngles = _euler;
                SetJudgeTargetViewMode(ViewType);
            }
        }

        /// <summary>
        /// Same stepping as RefreshObserverLeftAndRight, but it reports whether GetTarget found any
        /// player. Update calls it with delta 0 to re-pick at the current index. It returns false
        /// while a forced view is active.
        /// </summary>
        protected bool FindATeamateAndWatch(int delta)
        {
            bool ret = false;
            if (_force != null)
            {
                return false;
            }
            int orginIndex = index;
            index = Mathf.Max(0, index + delta);

            BasicController temp = targert;
            BasicController findTarget = GetTarget(index);
            if (findTarget != null)
            {
                ret = true;
                targert = findTarget;
                if (targert != null && temp != targert)
                {
                    _euler.y += 180;
                    _touchQua.eulerAngles = _euler;
                    SetJudgeTargetViewMode(ViewType);
                }
            }
            return ret;
            
        }
        /// <summary>
        /// In Normal judge mode the parameter, not the field, is wrapped by FilterPlayer, so the
        /// field keeps its unwrapped value; for example, field 4 with 3 candidates picks the second
        /// one while index stays 4. Other modes return the current target unchanged.
        /// </summary>
        protected BasicController GetTarget(int index)
        {
            if (judge.mode == JudgeMode.Normal)
            {
                return FilterPlayer(ref index, _defaultViewer.DefaultFilter);
                
            }else
            {
                return targert;
            }
            
        }
		void OnDestroy()
		{
            Clear();
		}

        public void  Update()
        {
            if (pause) 
            {
                return;
            }
            // Vertical drag tilts pitch in the opposite direction and horizontal drag turns yaw,
            // both at 20 degrees per ScreenDelta unit per second. For example, ScreenDelta.y 10 at
            // deltaTime 0.02 lowers pitch by 4. Pitch is kept within -15 to 45.
            if (_finger != null)
            {
                _euler.x += (_finger.ScreenDelta.y * Time.deltaTime * -20);
                _euler.y += (_finger.ScreenDelta.x * Time.deltaTime * 20);
                _euler.x = Mathf.Clamp(_euler.x, -15, 45);
                _touchQua.eulerAngles = _euler;
            }

            
            if (_force == null)
            {
                if (queue.Count > 0)
                {
                    // Starting a forced view broadcasts false on channel 46. Adding the current
                    // real time turns the relative duration into a deadline, so 5 seconds started
                    // at time 100 expires at 105.
                    EventNotify.Broadcastmsg<bool>((ushort)46,false);
                    _force = queue.Dequeue();
                    _force.duration += Time.realtimeSinceStartup;
                }else
                {
                    // A missing target, or one that FightPlayerDataManager reports as dead, needs
                    // a replacement. A replacement is looked for only outside VR, and channel 46
                    // gets true when one is found.
                    bool isDead = false;
                    if(targert == null)
                    {
                        isDead =  true;
                    }else
                    {
                        FightPlayerData data = FightPlayerDataManager.Inst.GetPlayer(targert.ID);
                        if (data.isDead)
                        {
                            isDead = true;
                        }
                    }
                    //没有任何强制的角色展示-> 查看队友.
                    if (isDead 
                        && VRManager._Mode == EVRMode.Normal )
                    {
                        if(FindATeamateAndWatch(0))
                        {
                            EventNotify.Broadcastmsg<bool>((ushort)46,true);
                        }                       
                    }
                }
            }
            if (_force != null)
            {
                // Keeps the forced view's owner on screen if anything else changed the target. If
                // BasicController.Get finds nobody, the setter ignores the null and the old target
                // stays.
                if (targert == null || targert.ID != _force.ownerID)
                {

  
                    targert = GetPhotonPlayer(_force.ownerID);
                }
                // When the deadline passes with nothing queued, non-VR play re-picks at the
                // current index, just as the dead-target path does.
                if (_force.duration < Time.realtimeSinceStartup)
                {
                    _force = null;

                    if (queue.Count == 0 && VRManager._Mode == EVRMode.Normal)
                    {
                        if (FindATeamateAndWatch(0))
                        {
                            EventNotify.Broadcastmsg<bool>((ushort)46, true);
                        }
                    }
                }
            }
            

            // Target-following path: the manager's own viewer is set to None, _defaultViewer
            // positions the camera from the target using _touchQua, and the target's data is
            // broadcast on channel 52 every frame. Otherwise the manager's viewer is driven
            // directly in ViewType.
            if (targert != null && _modeType != ViewerType.Default)
            {
                viewer.SetObCameraState(ViewerType.None);
                _defaultViewer.OnUpdate(targert,_touchQua, ref _hit);

                EventNotify.Broadcastmsg<FightPlayerData>((ushort)52,CombatTool.playerCache.GetPlayer(targert.ID));
            }
            else
            {
                viewer.SetObCameraState(ViewType);
                viewer.OnUpdate(_touchQua, ref _hit);

            }

        }
        /// <summary>
        /// For a FightController, Third and First each reconfigure cameras and UI; any other value
        /// only sets the viewer state and is passed on to ChangeMode. Targets that are not
        /// FightControllers are always shown in third person.
        /// </summary>
        public void SetJudgeTargetViewMode(ViewerType viewType)
        {
            if (targert != null)
            {
                if (targert is FightController)
                {
                    targert.viewer.SetObCameraState(viewType);
                    //reset mode

                    FightController bc = (FightController)targert;

                    // Third person disables the target's scene and weapon cameras, clears channels
                    // 81 and 178, turns off the speed effect's first-person side and removes the
                    // gun-sight mask, so no first-person overlay is left on screen.
                    if (viewType == ViewerType.Third)
                    {
                        ViewType = ViewerType.Third;
                        bc.SetObMode(ViewerType.Third);
                        bc.ctrlMode = CtrlMode.Third;
                        if (bc != null)
                        {
                            bc.look.scenecamera.enabled = false;
                            if (bc.look.wponcamera != null)
                            {
                                bc.look.wponcamera.enabled = false;
                            }
                        }

                        EventNotify.Broadcastmsg<bool>((ushort)81, false);

                        bc.effect.ThirdInfSpeedEff(bc.player.infSpeedUping, false);

                        EventNotify.Broadcastmsg<Uavbuffdata>((ushort)178,null);
                        PhotonTool.pvp.uimode.uictrl.gunsight.RefreshGunSightMask(false);
                    }
                    else if (viewType == ViewerType.First)
                    {
                        // First person re-enables the target's cameras and motor controller before
                        // OnToFirstView copies the player's FOV, scope and buff state into the
                        // shared UI.
                        ViewType = ViewerType.First;
                        bc.look.scenecamera.enabled = true;
                        if (bc.look.wponcamera != null)
                        {
                            bc.look.wponcamera.enabled = true;
                        }
                        bc.SetObMode(ViewerType.First);
                        bc.ctrlMode = CtrlMode.First;
                        bc.viewer.SetObCameraState(ViewerType.First);
                        bc.motor.controller.enabled = true;
                        OnToFirstView();
                    }
                    _defaultViewer.ChangeMode(viewType);

                }else
                {
                    targert.viewer.SetObCameraState(ViewerType.Third);
                    ViewType = ViewerType.Third;
                    PhotonTool.pvp.uimode.uictrl.gunsight.RefreshGunSightMask(false);
                    _defaultViewer.ChangeMode(ViewerType.Third);
                }
            }
        }
        /// <summary>
        /// Handler for channel 43. In Normal judge mode a positive duration queues a forced view of
        /// ownerID, which Update starts later, and otherwise a negative ownerID re-picks by filter
        /// at the current index; Default mode does neither. In other judge modes a positive ownerID
        /// selects that player directly.
        /// </summary>
        private void ObserverPerspectiveBy(ViewerType modeType,int ownerID, float duration)
        {
            // In Cardboard VR every mode except None becomes Default.
            if (VRManager._Mode == EVRMode.VRCardboard && modeType != ViewerType.None)
            {
                modeType = ViewerType.Default;//VR观赛模式比较有限.
            }
            _modeType = modeType;
            // None pauses, which also detaches the touch handlers.
            pause = (modeType == ViewerType.None);

            ChangeFirstViewerMode (modeType == ViewerType.Default?ViewerType.First:ViewerType.Third);

            BasicController pre = targert;
            if (judge.mode == JudgeMode.Normal)
            {
                ViewType = modeType;
                if (modeType == ViewerType.None)
                {
                    // Leaving observation discards all pending and active forced views and resets
                    // the default viewer.
                    queue.Clear();//移除当前所有队里
                    viewer.SetObCameraState(modeType);
                    _defaultViewer.Clear();
                    _force = null;
                }
                else
                {
                    int ownerID1 = 0;
                    if (targert != null)
                    {
                        ownerID1 = targert.ID;
                    }
                    if (modeType == ViewerType.Default)
                    {
                        targert = null;
                    }
                    else if (duration > 0)
                    {
                        queue.Enqueue(new ForceViewer(ownerID, duration, modeType));
                    }
                    else if (ownerID < 0)
                    {
                        targert = FilterPlayer(ref index, _defaultViewer.DefaultFilter);
                    }

                    // The previous target's camera state is set to None before the new target is
                    // configured, so only one player's viewer stays active.
                    if (pre != targert)
                    {
                        if (pre != null)
                        {
                            pre.viewer.SetObCameraState(ViewerType.None);
                        }
                        if (targert != null)
                        {
                            SetJudgeTargetViewMode(modeType);
                        }
                    }
                }

                _defaultViewer.ChangeMode(modeType);

                
            }else
            {
                // The previous ID is kept so the new target is reconfigured only when a different
                // player ends up selected.
                int id = 0;
                if (targert != null)
                {
                    id = targert.ID;
                }
                pause = (modeType == ViewerType.None);
                if (ownerID > 0)
                {
                    targert = GetPhotonPlayer(ownerID);
                }else
                {
                    targert = FilterPlayer(ref index, _defaultViewer.DefaultFilter);
                }
              
                
                _judgeViewer.ChangeMode(modeType);
                AddTouchEvent();
                if (targert != null && id != targert.ID)
                {
                    SetJudgeTargetViewMode(modeType);
                }
            }

            // Channel 123 announces whether any observer mode is active.
            if (modeType == ViewerType.None)
            {
                EventNotify.Broadcastmsg<bool>(123, false);
            }else
            {
                EventNotify.Broadcastmsg<bool>(123, true);
            }
        }
        /// <summary>
        /// Points HpUIManager at the target's scene camera. For a FightController it replays the
        /// cached animation of its current behaviour, cast to CombatBehaviourThird. It syncs the
        /// speed-effect and buff channels, FOV and gun-sight data, and shows the scope mask only
        /// for Snipe and SnipeDouble. Finally it notifies the controller with
        /// ObserverChangeViewType.
        /// </summary>
        void OnToFirstView()
        {
            if (targert != null)
            {
                LookParameter look = targert.notify.broadcastFun<LookParameter>((ushort)ViewerNotifyType.GetPlayerLook);
                HpUIManager.firstCamera = look.scenecamera;
                if (targert is FightController)
                {
                    FightController fc = targert as FightController;
                    CombatBehaviourThird fr = fc.current as CombatBehaviourThird;
                    fr.PlayAnimCachedForJudge();

                    if (fc.player.infSpeedUping)
                    {
                        EventNotify.Broadcastmsg<bool>((ushort)81, true);
                    }else
                    {
                        EventNotify.Broadcastmsg<bool>((ushort)81, false);
                    }
                    EventNotify.Broadcastmsg<Uavbuffdata>((ushort)178,fc.player.GetData().curActingBuffDatava);
                    fc.fov.SetCameraFov(fc.player.fov, fc.player.deapFov);
                    fc.fov.SetFOVState(fc.player.fovState);
                    bool isScope = false;
                    if (fc.player.fovState == EFOVState.Snipe ||
                        fc.player.fovState == EFOVState.SnipeDouble)
                    {
                        isScope = true;
                    }
                    PhotonTool.pvp.uimode.uictrl.gunsight.InitSnipeUIData(fc.player.wponID, fc.player.wponFormID);
                    PhotonTool.pvp.uimode.uictrl.gunsight.RefreshGunSightMask(isScope);
                    fc.notify.broadcast<int>((ushort)ViewerNotifyType.ObserverChangeViewType, 0);
                }
            }
        }
        [Obsolete]
        void ChangeFirstViewerMode(Enum.ViewerType mode)
        {
        }
        /// <summary>
        /// If the player who died is being watched in first person, drops to third person and
        /// returns true; otherwise it changes nothing and returns false.
        /// </summary>
        public bool HandlerOnCurTargetKilledInFirstView(int idDead)
        {
            bool ret = false;
            if (Instance.ViewType == ViewerType.First && Instance.targert != null && idDead == Instance.targert.ID)
            { 
                 Instance.SetJudgeTargetViewMode(ViewerType.Third);
                 ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Both overloads resolve through BasicController.Get; a null PhotonPlayer maps to ID 0.
        /// </summary>
        public BasicController GetPhotonPlayer(int ownerID)
        {
           
            return BasicController.Get(ownerID);
        }
        public BasicController GetPhotonPlayer(PhotonPlayer player)
        {
           
            return BasicController.Get(player == null?0:player.ID);
        }
        /// <summary>
        /// Collects the non-null entries of BasicController.allPlayer that pass filter (all of them
        /// when filter is null), wraps index into range and writes it back through ref. A
        /// non-negative index uses modulo, so 5 with 3 candidates gives 2; a negative one counts
        /// from the end, so -1 with 3 gives 2. With no candidates, index resets to 0 and the result
        /// is null.
        /// </summary>
        public BasicController FilterPlayer(ref int index, Function<bool, BasicController> filter)
        {
            temp.Clear();
            for(int i = 0; i < BasicController.allPlayer.Count;i++)
            {
                BasicController bc = BasicController.allPlayer[i];
                if (bc != null)
                { 
                    if(filter != null)
                    {
                        if (filter(bc))
                        {
                            temp.Add(bc);
                        }
                    }else
                    {
                        temp.Add(bc);
                    }
                }
            }
            if (temp.Count <= 0)
            {
                index = 0;
                return null;
            }
            if (index < 0)
            {
                index = temp.Count + index % temp.Count;
            }else
            {
                index = index % temp.Count;
            }
            return temp[index];
        }
        /// <summary>
        /// Answer for function channel 25: true while observation is unpaused.
        /// </summary>
        bool GetInViewer()
        {
            return !_pause;
        }
        /// <summary>
        /// Answer for function channel 26: true while a forced view is running.
        /// </summary>
        bool GetInForceViewer()
        {
            return _force != null;
        }
        /// <summary>
        /// Answer for function channel 24: a new empty FightPlayerData when nothing is watched,
        /// otherwise the cached entry for the target.
        /// </summary>
        FightPlayerData GetViewer()
        {
            if (targert == null)
            {
                return new FightPlayerData();
            }else
            { 
                return CombatTool.playerCache.GetPlayer(targert.ID);
            }

        }
        public void AddTouchEvent()
        {
            // Removing first keeps each handler subscribed once even when this is called
            // repeatedly. Resetting _finger stops a finger from an earlier session from rotating
            // the camera.
            RemoveTouchEvent();
            _finger = null;
            LeanTouch.OnFingerDown += OnBegan;
            LeanTouch.OnFingerSet += OnMoved;
            LeanTouch.OnFingerUp += OnEnded;
        }
        public void RemoveTouchEvent()
        {
            LeanTouch.OnFingerDown -= OnBegan;
            LeanTouch.OnFingerSet -= OnMoved;
            LeanTouch.OnFingerUp -= OnEnded;
            _finger = null;
        }

        /// <summary>
        /// Only the first finger down is tracked; later fingers are ignored until a finger lifts.
        /// </summary>
        protected void OnBegan(LeanFinger finger)
        {
            if (_finger != null)
            {
                return;
            }
            _finger = finger;
        }

        protected void OnMoved(LeanFinger finger)
        {
    
        }

        /// <summary>
        /// Any finger lifting clears the tracked finger, not only the one being tracked.
        /// </summary>
        protected void OnEnded(LeanFinger finger)
        {
            _finger = null;

        }
		/// <summary>
		/// One queued forced view: which player to show (ownerID), for how long, and the requested
		/// mode. duration is a length until Update dequeues the view and adds the current real time
		/// to it.
		/// </summary>
		public class ForceViewer
		{
			public int ownerID;
			public float duration;
			public ViewerType type;
            public float time;
			public ForceViewer()
			{
				
			}
			public ForceViewer(int ownerID,float dua,ViewerType type)
			{
				this.ownerID = ownerID;
				this.duration = dua;
				this.type = type;
			}
		}
	}
}
