/*
 * Drives one networked raid monster. Init builds its model from the pool or from assets, registers
 * it with the fight managers and subscribes to hit and damage events. Local hits are filtered to
 * this monster and sent to the server, and the server's damage replies come back through
 * OnDamaged, which updates hp, shows damage numbers for the local shooter, raises hp events and
 * calls OnDie at zero. Update does nothing until Init has finished; after that it steps
 * navigation, rotation, jumping, contact hits and idle/move animation. Flight, charge, jump and
 * death are timed with TweenPosition on SkinRoot and with coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Game;
using static Combat.Data.CombatForm;
using Fighting;
using System.Linq;
using Combat.SkinMgr.Model;
using Broadcast;
using Combat;
using Logic;

public class RaidMonController : AIBase {
	/// <summary>
	/// Holds hp, grade, team and ownerID, and all the base config (model, scale, radius, fly
	/// height) read throughout; Init must set it before anything else.
	/// </summary>
	RaidMonData data;
	public BOTMoveController_Online move;
	/// <summary>
	/// Rotation state shared by Rotate, which sets it, and UpdateRotata, which steps it every frame
	/// and fires the callback once when it is done.
	/// </summary>
	protected bool _rotating = false;
	protected float _angle = 0;
	protected Callback _rotateCallBack = null;
	Quaternion tarQua;
	/// <summary>
	/// Multiplied by Time.deltaTime to give the per-frame slerp fraction.
	/// </summary>
	public float rotateSlerp = 9f;

	//SkinRoot
	float skinRootY;
	float skinRootYMoveSpeed;
	public EAirState airState;
	bool skillchanneling = false;
	/// <summary>
	/// A value of -1 means no skill is running. Update only switches between idle and move
	/// animations while it is negative, and CheckHit needs it to be positive.
	/// </summary>
	int castingSkillId = -1;
	/// <summary>
	/// Players already hit during the current charge, so each one is reported at most once;
	/// ChargeTo clears it at the start and the end.
	/// </summary>
	List<int> playerIDsHited = new List<int>();
	RaidMonJumpHandler jumpHandler;

	public MoveCtlSimple moveCtr;
	bool needCheckHit = false;

	/// <summary>
	/// Set near the end of Init; until then Update returns at once.
	/// </summary>
	bool inited;

	GameObject m_gobjModel;
	public bool trackMove;
	bool initedModel;

	/// <summary>
	/// The order matters. InitModel reads data and names the spawned child "model", and the later
	/// path lookups (animator, AudioPlayListener, ModelInfo) depend on that child.
	/// </summary>
	public void Init(RaidMonData data){
		this.data = data;

		InitModel();

		// OnDestroy removes this controller from allPlayer.
		Add(this);

		_source = GetComponent<AudioSource>();

		FightPlayerDataManager.Inst.AddPlayerData(data);

		move = new BOTMoveController_Online();
		move.Init(this);
		move.SetSpeed(15f);
		move.SetEnableFootAudio(false);
		_animaCtrl = gameObject.AddComponent<RaidMonAnimController>();
		_animaCtrl.Init(this, GTool.GetComponentInChildByPath<Animator>(SkinRoot.gameObject, "model"));


		_notify.broadcast(EventID.AI_STAND);

		// Every subscription made here is released again in OnDestroy.
		ModeNotify.Add<object[]>(ModeEvent.AI_DAMAGE, OnDamaged);
		ModeNotify.Add<RaycastHit,CombatFormUnit>(ModeEvent.ON_AI_PLAYER_CHECK_HIT,DoDamageByPlayer);
		ModeNotify.Add<RaycastHit,object[]>(ModeEvent.ON_AI_UAV_CHECK_HIT,DoDamageByUav);

		// Both queries answer with this controller itself.
		_notify.addFun<IBaseGameController>(EventID.GET_ATTACK_PLAYER, GetAtkPlayer);
		_notify.addFun<IBaseGameController>(EventID.GET_NEAREST_ENEMY_PLAYER, GetAtkPlayer);
		_notify.addFun<Vector3>(EventID.GET_MODEL_POS,GetModelPos);
		_notify.add<object[]>(EventID.GRENADE_DAMAGE, GrenderDamage);
		_notify.add<object[]>(EventID.SYNC_DO_DAMAGE, SyncDoDamage);

		isRaidMon = true;

		jumpHandler = new RaidMonJumpHandler(this);

		inited = true;

		AudioPlayListener apl = GTool.GetComponentInChildByPath<AudioPlayListener>(SkinRoot.gameObject, "model");
		if( apl != null ){
			apl.Init(this);
		}

		ctrlType = ECtrlType.RaidMon;
		// moveCtr has to exist before Update runs its !IsDie branch and before SetMoveSpeed or
		// ChargeTo are called.
		moveCtr = new MoveCtlSimple(this);
		// May be null. SetMoveSpeed then leaves gRunAnimRate unchanged.
		gModelInfo = GTool.GetComponentInChildByPath<ModelInfo>(SkinRoot.gameObject, "model");

		OnBorn ();
	}

	protected Vector3 GetModelPos(){
		return SkinRoot.position;
	}

	IBaseGameController GetAtkPlayer(){
		return this;
	}

	/// <summary>
	/// True only for the grades listed; Boss and Core, for example, return false.
	/// </summary>
	public bool ShowHPUI(){
		bool isShow = false;
		ERaidMonGrade grade = data.GetGrade ();
		if (grade == ERaidMonGrade.Building || grade == ERaidMonGrade.Elite || grade == ERaidMonGrade.EngTowerATK
			|| grade == ERaidMonGrade.EngTowerHP || grade == ERaidMonGrade.SummerTower || grade == ERaidMonGrade.SummerCave || grade == ERaidMonGrade.Normal) {
			isShow = true;
		}

		return isShow;
	}

	ModelInfo gModelInfo;
	public float gRunAnimRate = 1f;
	/// <summary>
	/// A speed of zero is ignored. Otherwise the run animation rate is scaled to the model's native
	/// run speed, for example speed 6 with runSpeed 4 and scale 1.5 gives 6 / 6 = 1. OnToMove
	/// applies that rate.
	/// </summary>
	public void SetMoveSpeed(float speed){
		if (speed == 0f) {
			return;
		}

		moveCtr.maxspeed = speed;

		if (gModelInfo != null) {
			gRunAnimRate = speed / (gModelInfo.runSpeed * GetData ().GetBaseData ().scale);
		}
	}

	public bool Rotateing(){
		return _rotating;
	}

	void OnBorn(){
		ERaidMonGrade grade = data.GetGrade ();
	}

	void SyncDoDamage(object[] arg1){
		OnDamaged (arg1);
	}

	public override float GetRadius(){
		return data.GetBaseData ().modelradius;
	}

	/// <summary>
	/// Assumes the "model" child carries CombatSkinPersonThird.
	/// </summary>
	public Bounds GetModelBounds(){
		CombatSkinPersonThird model = GTool.GetComponentInChildByPath<CombatSkinPersonThird>(SkinRoot.gameObject, "model");
		return model.sm.bounds;
	}

	public Transform GetHead(){
		CombatSkinPersonThird model = GTool.GetComponentInChildByPath<CombatSkinPersonThird>(SkinRoot.gameObject, "model");
		return model.aim.points[0];
	}

	/// <summary>
	/// Always reports the ownerID from data; assigning to it has no effect.
	/// </summary>
	public override int ID{
		get{
			return data.ownerID;
		}
		set{ }
	}

	public int CastingSkillId{
		get{
			return castingSkillId;
		}
		set{
			castingSkillId = value;
		}
	}

	public bool NeedCheckHit{
		get{
			return needCheckHit;
		}
		set{
			needCheckHit = value;
		}
	}

	public bool Skillchanneling{
		get{
			return skillchanneling;
		}
		set{
			skillchanneling = value;
		}
	}

	public RaidMonData GetData(){
		return data;
	}

	/// <summary>
	/// Every AI gets this event, so hits whose root is not this monster are dropped. The hit point
	/// is stored in lastUavHitPos for OnDamaged's UAV number popup, and slot 6 is overwritten with
	/// the local player's ID as the damage source.
	/// </summary>
	protected void DoDamageByUav(RaycastHit hit,object[] uavdata)
	{
		if (hit.transform.root != this.transform) {
			return;
		}
		BasicController cot = BasicController.Get(hit.transform.root);
		CombatTool.lastUavHitPos = hit.point;
		CombatSkinPersonThird.JointInfo type = CombatTool.GetJointInfo (hit.transform);
		object[] objs = CombatTool.Rpc_UAVDoDamage (cot, uavdata, type, false);
		if (objs != null) {
			objs [6] = CombatTool.first.ID;
			CustomEventManager.SendToServer (EventID.ON_FIRE_HIT_AI, objs);
		}
	}

	public void PlayAudio(string soundName){
		SimpleAudioManager.PlaySound (Source, soundName, SystemSetStaticData.PlayerSetSound);
	}

	/// <summary>
	/// Handles a local player's hit in the same way as DoDamageByUav. The hit point is added to the
	/// list that OnDamaged and ShowDamageNum turn into number popups, and the shooter-to-hit
	/// distance is passed on to the damage calculation.
	/// </summary>
	protected void DoDamageByPlayer(RaycastHit hit,CombatFormUnit unit)
	{
		if (hit.transform.root != this.transform) {
			return;
		}
		BasicController cot = BasicController.Get(hit.transform.root);
		CombatSkinPersonThird.JointInfo type = CombatTool.GetJointInfo (hit.transform);
		object[] objs = null;
		CombatTool.AddToLastHitPosList (hit.point);
		objs = CombatTool.Rpc_DoDamage (cot, unit,type,(CombatTool.first.self.position - hit.transform.position).magnitude,false);
		if (objs == null) {
			return;
		}

		if(objs != null){
			objs[6] = CombatTool.first.ID;
			FightController fcf = CombatTool.first as FightController;
			if(fcf != null){
				fcf.notify.broadcast<SkillActionType,object>(EventID.SHOW_SKILLICON_CLICKTEXT,SkillActionType.HitTarget,cot);
			}
			CustomEventManager.SendToServer(EventID.ON_FIRE_HIT_AI,objs);
		}
	}

	protected override MonoBehaviour GetPersonSkin ()
	{
		return GTool.GetComponentInChildByPath<CombatSkinPersonThird> (SkinRoot.gameObject, "model");
	}

	/// <summary>
	/// Forwards the grenade payload to the server unchanged.
	/// </summary>
	protected void GrenderDamage(object[] data){
		CustomEventManager.SendToServer (EventID.ON_FIRE_HIT_AI, data);
	}

	/// <summary>
	/// Server damage reply. Slot [0] is the new hp, [4] head hit, [5] weapon ID, [6] source player
	/// ID, [7] target ownerID, and [9] is a byte that is zero for player hits. Damage is old hp
	/// minus new hp, so curHp 500 with [0] = 420 gives 80. Replies for other monsters, or for this
	/// one once dead, are ignored.
	/// </summary>
	void OnDamaged(object[] data)
	{
		if ((int)data [7] != this.data.ownerID) {
			return;
		}

		if (this.data.curHp <= 0) {
			return;
		}

		int curHp = (int)data [0];
		int srcID = (int)data [6];
		int damageHp = this.data.curHp - curHp;
		PlayerDMG dieTarget = PlayerDMG.New ();
		dieTarget.ownerID = this.data.ownerID;
		dieTarget.team = FightTeam.TeamB;
		dieTarget.ishead = (bool)data [4];
		dieTarget.name = this.data.GetBaseData ().name;
		dieTarget.dmg = damageHp;	

		PlayerDMG source = PlayerDMG.New ();
		source.ownerID = srcID;
		FightPlayerData dataSrc = FightPlayerDataManager.Inst.GetPlayer (source.ownerID);
		source.team = dataSrc.team;
		source.name = dataSrc.playerName;
		source.wponID = (int)data [5];

		CombatManager.Inst.other.hpMgr.ShowHitHp (this);

		// Only positive damage is credited to the source player, so a healing update adds nothing.
		if (damageHp > 0) {
			dataSrc.raidDamage += damageHp;
		}

		if( srcID == PhotonNetwork.player.ID )
		{
			// Slot 0 is reused to carry the damage amount for ShowNumEffect; the new hp was
			// already saved in curHp.
			data[0] = damageHp;
			RaycastHit hit = new RaycastHit();
			if((byte)data[9] == 0)
			{
				// One popup for each queued player hit position; with none queued, a single popup
				// appears 1 unit above SkinRoot. The queue is then cleared.
				for (int i = 0; i < CombatTool.lastHitPos.Count; ++i) {
					hit.point = CombatTool.lastHitPos [i];
					object[] objs = CombatTool.ShowNumEffect (hit, this, data, false);
					BroadcastMsg.Instance.Broadcast (UIToolType.ShowNumEffect.ToString (), objs);
				}

				if (CombatTool.lastHitPos.Count == 0) {
					hit.point = SkinRoot.position + new UnityEngine.Vector3(0,1f,0);
					object[] objs = CombatTool.ShowNumEffect (hit, this, data, false);
					BroadcastMsg.Instance.Broadcast (UIToolType.ShowNumEffect.ToString (), objs);
				}
				CombatTool.ClearLastHitPos ();

				if (this.data.GetGrade () == ERaidMonGrade.Boss) {
					UIFightModeRaid.Inst.ShowBossHitedHPEff (damageHp,this.data.curHp,this.data.maxHp);
				} else {
					RaidHPItem raidItem = RaidHPManager.Inst.GetItem (this);
					if (raidItem != null) {
						raidItem.ShowHitEff (damageHp);
					}
				}
			}
			else
			{
				hit.point = CombatTool.lastUavHitPos;
				object[] objs = CombatTool.ShowNumEffect (hit, this, data, false);
				BroadcastMsg.Instance.Broadcast (UIToolType.ShowNumEffect.ToString (), objs);
			}
		}

		// Hp is stored only after the popups, which is why damageHp could be worked out from the
		// old value above.
		this.data.curHp = curHp;
		ERaidMonGrade grade = this.data.GetGrade ();
		if (grade == ERaidMonGrade.Boss) {
			EventNotify.Broadcastmsg<int> (EventID.BOSS_RAID_HP_CHANGE, this.data.curHp);
		} else if(grade == ERaidMonGrade.Core){
			if (this.data.team == FightTeam.TeamB) {
				EventNotify.Broadcastmsg<int> (EventID.CORE_TOWER_HP_CHANGE, this.data.curHp);
			} else if(this.data.team == FightTeam.TeamA) {
				EventNotify.Broadcastmsg<int,int> (EventID.MYCORE_TOWER_HP_CHANGE, this.data.curHp,this.data.maxHp);
			}
		}

		if (GetData ().team == FightTeam.TeamA) {
			if (grade == ERaidMonGrade.EngTowerATK || grade == ERaidMonGrade.EngTowerHP || grade == ERaidMonGrade.Core) {
				// Throttles the under-attack tip to once per 10 seconds. Because lastAtkedTipTime
				// starts at 0, no tip can appear before Time.time reaches 10.
				if ((Time.time - lastAtkedTipTime) >= 10f) {
					lastAtkedTipTime = Time.time;
					EventNotify.Broadcastmsg<RaidMonData> (EventID.RAID_FIGHT_MODE_MON_UNDER_ATK,GetData());
				}
			}
		}

		if (curHp <= 0) {
			FightController fc = CombatTool.first as FightController;
			if(fc != null){
				fc.notify.broadcast<SkillActionType,object>(EventID.SHOW_SKILLICON_CLICKTEXT,SkillActionType.Kill,null);
			}
			OnDie (source);

		}
	}

	float lastAtkedTipTime = 0f;

	object[] damageNumDataCache = new object[10];
	/// <summary>
	/// Same popup logic as the local branch of OnDamaged, but without changing hp. It reuses the
	/// shared cache array, and only slots 0, 4 and 9 are written.
	/// </summary>
	public void ShowDamageNum(int dmg, bool head, bool uav){
		damageNumDataCache [0] = dmg;
		damageNumDataCache [4] = head;
		damageNumDataCache [9] = uav;
		RaycastHit hit = new RaycastHit();
		if (!uav) {
			for (int i = 0; i < CombatTool.lastHitPos.Count; ++i) {
				hit.point = CombatTool.lastHitPos [i];
				object[] objs = CombatTool.ShowNumEffect (hit, this, damageNumDataCache, false);
				BroadcastMsg.Instance.Broadcast (UIToolType.ShowNumEffect.ToString (), objs);
			}

			CombatTool.ClearLastHitPos ();
		} else {
			hit.point = CombatTool.lastUavHitPos;
			object[] objs = CombatTool.ShowNumEffect (hit, this, damageNumDataCache, false);
			BroadcastMsg.Instance.Broadcast (UIToolType.ShowNumEffect.ToString (), objs);
		}
	}

	/// <summary>
	/// Going from hp at or below zero to positive hp runs OnRevive before the new value is stored.
	/// Any hp at or below zero calls OnDie, even when the monster was already at zero.
	/// </summary>
	public void SetHp(int hp){
		if (data.curHp <= 0 && hp > 0) {
			OnRevive ();
		}
		data.curHp = hp;

		if (data.GetGrade () == ERaidMonGrade.Boss) {
			EventNotify.Broadcastmsg<int> (EventID.BOSS_RAID_HP_CHANGE, data.curHp);
		}

		if (hp <= 0) {
			OnDie (null);
		}
	}

	/// <summary>
	/// SummerTower turns back on the effects that OnDie hid; SummerCave plays its resurrection
	/// animation and announces the revive.
	/// </summary>
	void OnRevive(){
		ERaidMonGrade grade = data.GetGrade ();
		if (grade == ERaidMonGrade.SummerTower) {
			GameObject[] effs = GTool.FindChildsByTag(this.gameObject, "RaidSkillEff");
			foreach (GameObject eff in effs) {
				eff.SetActive (true);
			}
		} else if (grade == ERaidMonGrade.SummerCave) {
			this.PlayAnim ("resurrection");
			EventNotify.Broadcastmsg<RaidMonData> (EventID.RAIDMON_DIE_HP_SNAP_RELIVE, data);
		}
	}

	/// <summary>
	/// Horizontal movement goes through navigation, and height is tweened on SkinRoot. When rising,
	/// the tween waits 0.5 s and then runs for time minus 0.5, so time 2 gives a 1.5 s rise that
	/// ends at 2 s. At equal height only the navigation move happens.
	/// </summary>
	public void FlyTo(Vector3 tarPos,float time){
		move.GotoDestinationSimple (tarPos);

		if( tarPos.y > SkinRoot.transform.localPosition.y) {
			_notify.broadcast<object> (EventID.RAIDMON_FLYIN_ANIM, null);
			float toHeight = tarPos.y;
			float skillchannelingTime = 0.5f;
			TweenTargetHeight (toHeight, time - skillchannelingTime, new EventDelegate (OnFlyUpEnd), UITweener.Method.EaseOut,skillchannelingTime);
		} else if ( tarPos.y < SkinRoot.transform.localPosition.y) {
			_notify.broadcast<object> (EventID.RAIDMON_FLYOUT_ANIM, null);
			float toHeight = tarPos.y;
			TweenTargetHeight(toHeight, time , new EventDelegate(OnFlyDownEnd), UITweener.Method.EaseIn,0f);
		} 
	}

	/// <summary>
	/// Duration is the current height divided by v, so a height of 18 at v 9 lands in 2 s.
	/// </summary>
	public void DieDown(float v){
		float time = SkinRoot.localPosition.y / v;
		TweenTargetHeight(0f, time, new EventDelegate(OnDieDownLand), UITweener.Method.EaseIn,0f);
	}

	void OnDieDownLand(){
	}

	/// <summary>
	/// Any SkinRoot local height above 0.5 counts as airborne.
	/// </summary>
	public EAirState GetAirState(){
		EAirState state = EAirState.Land;
		if (SkinRoot.localPosition.y > 0.5f) {
			state = EAirState.Air;
		}
		return state;
	}

	void OnFlyDownEnd(){
		_notify.broadcast<object> (EventID.ON_AIR_EVENT_FLYDOWN_END, null);
	}

	void OnFlyUpEnd(){
	}

	/// <summary>
	/// The name "0" means no animation. Idle and walk triggers are reset so a pending transition
	/// cannot override the clip, and a clip that is already playing is not restarted.
	/// </summary>
	public void PlayAnim(string animName){
		if (_animaCtrl._animator != null) {
			if (animName == "0") {
				return;
			}

			_animaCtrl._animator.ResetTrigger("idle");
			_animaCtrl._animator.ResetTrigger("walk");
			if (!_animaCtrl._animator.GetCurrentAnimatorStateInfo(0).IsName(animName))
			{
                _animaCtrl._animator.speed = 1f;
				_animaCtrl._animator.Play(animName);
			}
		}
	}

	/// <summary>
	/// Any running position tween is disabled first. The new target has x and z of zero, so
	/// SkinRoot is also pulled back over the root horizontally.
	/// </summary>
	public void TweenTargetHeight(float height, float time, EventDelegate onFinish, UITweener.Method tweenMethod,float delay)
	{	
		TweenPosition pan = SkinRoot.gameObject.GetComponent<TweenPosition>();
		if( pan != null){
			pan.enabled = false;
		}
		
		TweenPosition tp = TweenPosition.Begin (SkinRoot.gameObject, time,new Vector3(0f,height,0f));
		tp.SetOnFinished(onFinish);
		tp.method = tweenMethod;
		tp.delay = delay;
	}

	public override bool IsDie(){
		return data.isDead;
	}

	/// <summary>
	/// Clears this monster's buffs (the mode must be a CombatModeUAVBase), stops the nav agent,
	/// plays the death sound and drops to the ground at 9 units per second if airborne. Only the
	/// Normal grade starts the despawn coroutine; every other grade keeps its object.
	/// </summary>
	void OnDie(PlayerDMG killer){
		((CombatModeUAVBase)CombatManager.Inst.mode).BuffManager.ClearBuffByOwnerId (ID);

		if (move.Agent.enabled) {
			move.Agent.Stop();
		}

		ERaidMonGrade grade = data.GetGrade ();
		if (grade != ERaidMonGrade.SummerTower) {
			_notify.broadcast<object> (EventID.AI_REMOVE_CONTROLLER, null);
		}

		if (grade == ERaidMonGrade.SummerCave) {
			string killName = killer != null?killer.name : string.Empty;
			EventNotify.Broadcastmsg<RaidMonData,string> (EventID.RAIDMON_SEALSTONE_OPEN, GetData(),killName);
		} else if(grade == ERaidMonGrade.EngTowerATK){
			EventNotify.Broadcastmsg<ERaidMonGrade,FightTeam> (EventID.TOWER_RAID_REMOVE,ERaidMonGrade.EngTowerATK,data.team);
		} else if (grade == ERaidMonGrade.EngTowerHP) {
			EventNotify.Broadcastmsg<ERaidMonGrade,FightTeam> (EventID.TOWER_RAID_REMOVE,ERaidMonGrade.EngTowerHP,data.team);
		}

		SimpleAudioManager.PlaySound (Source, data.GetBaseData().sound_die, SystemSetStaticData.PlayerSetSound);

		if (GetAirState () == EAirState.Air) {
			DieDown (9f);
		}

		EventNotify.Broadcastmsg<RaidMonController> (EventID.RAIDMONGROL_ON_DIE_DESTROY,this);

		// SummerTower effects are only hidden, so OnRevive can show them again; other grades
		// destroy theirs.
		if (data.GetGrade () != ERaidMonGrade.SummerTower) {
			RemoveEffs ();
		} else {
			GameObject[] effs = GTool.FindChildsByTag(this.gameObject, "RaidSkillEff");
			foreach (GameObject eff in effs) {
				eff.SetActive (false);
			}
		}

		if (GetData ().GetGrade () == ERaidMonGrade.Normal) {
			StartCoroutine (CoOnDieSkin ());
			if (CombatManager.Inst != null) {
				CombatManager.Inst.other.hpMgr.Remove (ID);
			}
		}
	}

	/// <summary>
	/// Effects that have a life timer are ended through it; the rest go back to the pool.
	/// </summary>
	void RemoveEffs(){
		GameObject[] effs = GTool.FindChildsByTag(this.gameObject, "RaidSkillEff");
		foreach (GameObject eff in effs) {
			EffLifeTimer elt = eff.GetComponent<EffLifeTimer> ();
			if (elt != null) {
				elt.KillAtOnce ();
			} else {
				Pool.Inst.Destroygo (eff);
			}
		}
	}

	/// <summary>
	/// With a configured death effect, waits one frame and spawns it at model/root. Otherwise waits
	/// 1 s, dissolves over 3 s and waits 3.5 s. After that the model goes back to the pool under
	/// the same lowercase key InitModel used, the shadow is hidden, the hp entry is removed and the
	/// object is destroyed.
	/// </summary>
	IEnumerator CoOnDieSkin(){
		string deadEff = data.GetBaseData().deadeffects;
		if (!string.IsNullOrEmpty (deadEff) && deadEff != "0") {
			yield return 0;
			GameObject gobjRoot = GTool.GetGameObjectInChildByPathSimple (SkinRoot.gameObject, "model/root");
			if( gobjRoot != null ){
				EffectManagerForBattle._Instane.AddEffToPosDelay (deadEff, gobjRoot.transform.position, SkinRoot.forward, true, 0f);
			}
		} else {
			yield return new WaitForSeconds (1f);

			if (smShaderCtl != null) {
				smShaderCtl.StartDisso (0f, 1f, 3f);
			}

			yield return new WaitForSeconds (3.5f);
		}

		if (SkinRoot != null) {
			SkinRoot.gameObject.SetActive(false);

			if (smShaderCtl != null) {
				smShaderCtl.Reset ();
			}

			PoolManager.Inst.SendToPool (GTool.GetGameObjectInChildByPathSimple (SkinRoot.gameObject, "model"), data.GetBaseData().model.ToLower());

		}

		Transform shadow = transform.FindChild ("Shadow");
		if (shadow != null) {
			shadow.gameObject.SetActive (false);
		}

		CombatManager.Inst.other.hpMgr.Remove (this);

		DestroyObject (gameObject);
	}

	public void SetPosAndLookAt(Vector3 pos,Vector3 lookat){
		transform.position = pos;
		transform.LookAt (lookat);
	}

	/// <summary>
	/// Zeroes the agent's angular speed so it does not turn against the slerp. A zero direction
	/// keeps the previous target rotation.
	/// </summary>
	public void Rotate(Vector3 dir,Callback callBack){
		SetAngular (0);
		_rotating = true;
		_rotateCallBack = callBack;
		if (dir != Vector3.zero) {
			tarQua.SetLookRotation (dir);
		}

		moveCtr.targetDir = dir;
	}

	protected virtual void SetAngular(float angle){
		move.Agent.angularSpeed = angle;
	}
		
	protected override void OnDestroy ()
	{
		ModeNotify.Release<object[]>(ModeEvent.AI_DAMAGE, OnDamaged);
		ModeNotify.Release<RaycastHit,CombatFormUnit>(ModeEvent.ON_AI_PLAYER_CHECK_HIT,DoDamageByPlayer);
		ModeNotify.Release<RaycastHit,object[]>(ModeEvent.ON_AI_UAV_CHECK_HIT,DoDamageByUav);
		_notify.release<object[]>(EventID.GRENADE_DAMAGE, GrenderDamage);
		_notify.releaseFun<IBaseGameController> (EventID.GET_ATTACK_PLAYER, GetAtkPlayer);
		_notify.releaseFun<IBaseGameController> (EventID.GET_NEAREST_ENEMY_PLAYER, GetAtkPlayer);
		_notify.releaseFun<Vector3> (EventID.GET_MODEL_POS, GetModelPos);
		_notify.release<object[]>(EventID.SYNC_DO_DAMAGE, SyncDoDamage);
		allPlayer.Remove (this);
	}

	/// <summary>
	/// Order: navigation, rotation, jump, contact hits, then, while alive, the simple mover and the
	/// idle/move animation choice, which is made only when no skill is casting.
	/// </summary>
	protected override void Update ()
	{
		if (!inited) {
			return;
		}

		if (move != null) {
			move.Update ();
		}

		UpdateRotata ();
		UpdateSkinRootY ();
		jumpHandler.DoUpdate ();

		UpdateHitLogic ();

		if (!IsDie ()) {
			moveCtr.Update ();
			if (CastingSkillId < 0) {
				if (moveCtr.mMoveIng) {
					OnToMove ();
				} else {
					OnToIdle ();
				}
			}
		}
			
	}

	/// <summary>
	/// While a skill checks hits, any TeamA player whose horizontal distance is within modelradius
	/// is reported once.
	/// </summary>
	void UpdateHitLogic(){

		if (CheckHit ()) {
			List<FightPlayerData> list = FightPlayerDataManager.Inst.GetPlayerList (FightTeam.TeamA, true, false, false);

			for (int i = 0; i < list.Count; ++i) {
				FightPlayerData item = list [i];
				Vector3 playerPos = item.GetPlayerPos ();
				float dist = Vector3.Distance (new Vector3 (playerPos.x, 0, playerPos.z), new Vector3 (position.x, 0, position.z));
				if (dist <= (data.GetBaseData ().modelradius) && !playerIDsHited.Contains (item.ownerID)) {
					ProjectHitInfo hitInfo = new ProjectHitInfo (CastingSkillId, item.ownerID, ID,0);
					EventNotify.Broadcastmsg<ProjectHitInfo> (EventID.RAID_MON_HIT_PLAYER, hitInfo);

					playerIDsHited.Add (item.ownerID);
				}
			}
		}
	}

	/// <summary>
	/// Leaves the animation alone while channeling, or while attack2end is the current or next
	/// state, so that clip can finish. Otherwise animator speed goes back to 1.
	/// </summary>
	public override void OnToIdle ()
	{
		if (_animaCtrl._animator == null) {
			return;
		}

		if (!Skillchanneling) {
			if (!_animaCtrl._animator.GetCurrentAnimatorStateInfo (0).IsName ("attack2end")) {
				if (!_animaCtrl._animator.GetNextAnimatorStateInfo (0).IsName ("attack2end")) {
					_animaCtrl._animator.speed = 1f;
					base.OnToIdle ();
				}
			}
		}
	}

	/// <summary>
	/// Same guards as OnToIdle, but the animator plays at gRunAnimRate.
	/// </summary>
	public override void OnToMove ()
	{
		if (_animaCtrl._animator == null) {
			return;
		}

		if (!Skillchanneling) {
			if (!_animaCtrl._animator.GetCurrentAnimatorStateInfo (0).IsName ("attack2end")) {
				if (!_animaCtrl._animator.GetNextAnimatorStateInfo (0).IsName ("attack2end")) {
                    _animaCtrl._animator.speed = gRunAnimRate;
					base.OnToMove ();
				}
			}
		}
	}

	bool CheckHit(){
		return CastingSkillId > 0 && NeedCheckHit;
	}

	void UpdateSkinRootY(){
	}

	/// <summary>
	/// At 60 fps the slerp fraction is about 0.15 per frame. Under 1 degree it stops, restores an
	/// angular speed of 120, and clears the callback before calling it so the callback can start a
	/// new Rotate.
	/// </summary>
	protected void UpdateRotata(){
		if (_rotating) {
			transform.rotation = Quaternion.Slerp (transform.rotation, tarQua, Time.deltaTime * rotateSlerp);
			if (Quaternion.Angle (transform.rotation, tarQua) < 1f) {
				_rotating = false;
				SetAngular (120);
				if (_rotateCallBack != null) {
					Callback cb = _rotateCallBack;
					_rotateCallBack = null;
					cb ();
				}
			}
		}
	}

	void Start ()
	{
	}

	/// <summary>
	/// Runs before Init, so the skin query is already answered while the model is being built.
	/// </summary>
	protected override void Awake ()
	{
		self = transform;

		_notify.addFun<MonoBehaviour>(EventID.GET_AI_PERSON_SKIN, GetPersonSkin);
	}


	/// <summary>
	/// The model is named "model" and placed under SkinRoot with no offset. Its layer is 17 for
	/// TeamA, 18 for TeamB and 0 otherwise. SkinRoot starts at the configured fly height.
	/// </summary>
	public void InitModel(){
		string modelName = data.GetBaseData ().model.ToLower ();
		int txu = data.GetBaseData ().txu;
		GameObject gobjShadow = GTool.GetGameObjectInChildByPathSimple (gameObject, "Shadow");
		GameObject gobj= PoolManager.Inst.GetFromPool (modelName);
		if (gobj == null) {
			UnityEngine.Object prefab = AssetCache.Inst.LoadAsset (AssetType.GAMEOBJECT, modelName);
			gobj = Instantiate (prefab) as GameObject;
		}

		gobj.transform.parent = SkinRoot;
		gobj.transform.localPosition = Vector3.zero;
		gobj.transform.localEulerAngles = Vector3.zero;
		gobj.transform.name = "model";

		CombatSkinPersonThird model = gobj.GetComponent<CombatSkinPersonThird> ();
		int layer = 0;
		if (data.team == FightTeam.TeamA) {
			layer = 17;
		} else if (data.team == FightTeam.TeamB) {
			layer = 18;
		}

        model.SetJointTagAndLayer(ID, layer, data.team.ToString());

		float sWrap = data.GetBaseData ().scale;
		gobj.transform.localScale = new Vector3 (sWrap, sWrap, sWrap);

		float sWrapFlyHeight = data.GetBaseData().flyheight;
		Vector3 pos = SkinRoot.localPosition;
		pos.y = sWrapFlyHeight;
		SkinRoot.localPosition = pos;

		// Shadow diameter is twice modelradius. Above a fly height of 1 it shrinks by the height
		// and switches to the flying material, so radius 3 at height 6 gives 6 / 6 = 1.
		float shadowscale = data.GetBaseData().modelradius * 2f;
		Renderer shadowMat = GTool.GetComponentInChildByPath<Renderer> (gobjShadow, "Shadow");
		if (sWrapFlyHeight > 1f) {
			shadowscale /= sWrapFlyHeight;
			shadowMat.sharedMaterial = Resources.Load<Material> ("Materials/Other/ShadowFly");
		}
		gobjShadow.transform.localScale = new Vector3 (shadowscale, 0, shadowscale);

		// A txu above 0 selects the material modelName_txu.
		if (txu > 0) {
			string txtName = modelName + "_" + txu;
			Material mat = ShaderManager.Inst.GetShaderByMaterailParam(null,txtName);
			if (mat != null) {
				if (model != null && model.sm != null) {
					model.sm.sharedMaterial = mat;
				}
			}else{
				Debug.LogError("Load raid mat error,mat path->" + txtName);
			}

			// smShaderCtl is only set on this path; otherwise CoOnDieSkin skips the dissolve.
			smShaderCtl = model.sm.GetComponent<ShaderCtlDiffuseNew> ();
			if (smShaderCtl != null) {
				smShaderCtl.SetMat (mat);
			}
		
		}

		// The neck effect's skinned mesh is rebound to the model's own bones by name, so it moves
		// with the model's skeleton.
		if (modelName == "blackfiredragon") {
			GameObject chestNode = GTool.FindGobjInDescendant (gobj, "Bip001 Head");
			EffectManagerForBattle._Instane.AddEffToGobjDelay ("boss01_self_tx", chestNode, Vector3.zero, Vector3.zero, false, 0f);

			GameObject neckGobj = EffectManagerForBattle._Instane.AddEffToGobjDelay ("eff_blackfiredragon_neck", gobj, Vector3.zero, new Vector3 (-90f, 0f, 0f), false, 0f);
			SkinnedMeshRenderer neckSMR = neckGobj.GetComponentInChildren<SkinnedMeshRenderer> ();

			SkinnedMeshRenderer bossSMR = GTool.GetComponentInChildByPath<SkinnedMeshRenderer> (gobj, "boss");
			neckSMR.rootBone = bossSMR.rootBone.FindChild ("Bip001 Spine");

			SMRInfo smrInfo = neckSMR.GetComponent<SMRInfo> ();

			Transform[] bones;
			bones = new Transform[smrInfo.boneNames.Length];
			for (int i = 0; i < smrInfo.boneNames.Length; ++i) {
				Transform innerBone = GTool.FindGobjInDescendant (gobj, smrInfo.boneNames [i]).transform;
				bones [i] = innerBone;
			}

			neckSMR.bones = bones;
		}

		MonEffs mes = XmlsManager.RaidEffCfgForMon.GetMonEffs (modelName, txu);
		if (!mes.IsNull) {
			for (int i = 0; i < mes.effNodes.Length; ++i) {
				EffNode en = mes.effNodes [i];
				GameObject targetEff = null;
				if (!string.IsNullOrEmpty (en.bon)) {
					GameObject effParent = GTool.FindGobjInDescendant (gobj, en.bon);
					if (effParent != null) {
                        targetEff = EffectManagerForBattle._Instane.AddEffToGobjDelay (en.effname, effParent,
                            en.pos, en.rot,
                             false, 0f);
					}
				} else {
                    targetEff = EffectManagerForBattle._Instane.AddEffToGobjDelay (en.effname, gobj, en.pos, en.rot, false, 0f);
				}

				if (targetEff != null) {
					// The tag lets RemoveEffs and the SummerTower revive and death code find these
					// effects.
					targetEff.tag = "RaidSkillEff";
				}
			}
		}

		// Preloads the model's audio bank.
		if (modelName == "blackfiredragon") {
			AssetCache.Inst.LoadAsset (AssetType.AUDIO, "raid_dragon");
		} else if (modelName == "alienmonster") {
			AssetCache.Inst.LoadAsset (AssetType.AUDIO, "alienmonster");
		} else if (modelName == "spidertank") {
			AssetCache.Inst.LoadAsset (AssetType.AUDIO, "spidertank");
		} else if (modelName == "geminib") {
			AssetCache.Inst.LoadAsset (AssetType.AUDIO, "gemini");
		} else if (modelName == "wizard") {
			AssetCache.Inst.LoadAsset (AssetType.AUDIO, "wizard");
		}
	}

	ShaderCtlDiffuseNew smShaderCtl;

	/// <summary>
	/// Sets the height at once and does not stop a running tween.
	/// </summary>
	internal void SetSkinRootHeight(float y)
	{
		SkinRoot.localPosition = new Vector3 (SkinRoot.localPosition.x, y, SkinRoot.localPosition.z);
	}

	/// <summary>
	/// Linear descent to ground height after the delay; on landing it raises the same event as a
	/// FlyTo descent.
	/// </summary>
	internal void ComeOnStageFlyDown(float dur,float delay)
	{
		TweenTargetHeight(0f,dur,new EventDelegate(OnComeOnStageLand),UITweener.Method.Linear,delay);
	}

	bool cRunning = true;
	/// <summary>
	/// Speed is distance over duration, so 20 units in 2 s gives 10. The hit list is cleared so
	/// every player can be struck again during this charge.
	/// </summary>
	internal void ChargeTo(Vector3 tarPos, float durTime)
	{
		float dist = Vector3.Distance (tarPos,position);
		float speed = dist / durTime;
		if (moveCtr != null) {
			moveCtr.maxspeed = speed;
			moveCtr.SetEnable (true);
			moveCtr.ToTargetPos (tarPos);
		}
		ClearPlayersHited ();
		StartCoroutine (CoChargToTimer(tarPos));
	}

	/// <summary>
	/// Polls every frame until the horizontal distance to the target is at most 0.05, with no time
	/// limit. It then restores the normal speed, ends hit checks and the skill, and broadcasts
	/// AI_STAND.
	/// </summary>
	IEnumerator CoChargToTimer(Vector3 tarPos){
		cRunning = true;
		while (cRunning) {
			float disc = Vector3.Distance (new Vector3(tarPos.x,0f,tarPos.z),new Vector3(position.x,0f,position.z));
			if (disc <= 0.05f) {
				cRunning = false;
			}

			yield return 0;
		}

		yield return new WaitForSeconds (0.01f);

		notify.broadcast (EventID.AI_STAND);
		moveCtr.maxspeed = moveCtr.oriMaxSpeed;
		NeedCheckHit = false;
		CastingSkillId = -1;
		ClearPlayersHited ();
	}

	void ClearPlayersHited(){
		playerIDsHited.Clear ();
	}
		
	void OnComeOnStageLand()
	{
		OnFlyDownEnd();
	}

	/// <summary>
	/// The jump itself starts 0.7 s after the animation and gets the rest of durTime, so durTime 2
	/// leaves 1.3 s.
	/// </summary>
	internal void JumpTo(Vector3 tarPos, float durTime)
	{
		PlayAnim ("jump");
		StartCoroutine (CoJumpDelay (0.7f, tarPos, durTime));
	}

	IEnumerator CoJumpDelay(float delay,Vector3 tarPos, float durTime){
		yield return new WaitForSeconds (delay);
		jumpHandler.StartJump (tarPos, 3f, durTime - delay);
	}

	/// <summary>
	/// Only monsters with a level above 0 can be attacked.
	/// </summary>
	public override bool EnableAttacked ()
	{
		return data.GetBaseData ().level > 0;
	}
}
