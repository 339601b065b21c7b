/*
 * Base for a fighting character. Each frame it copies the character's transform into its fight
 * data. On Awake it builds the skin data and the third-person skin manager, and it plays hit and
 * death voices. State changes go out as notify broadcasts such as OnIdle and OnMove, which the
 * AnimationControllerBase handlers registered on the same notify receive. Subclasses fill in the
 * empty virtual hooks for dying, sound lists, skin setup and model loading.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;
using Combat;
using Combat.SkinMgr;
using Combat.Data;
using Combat.Controller;
using Combat.Game;
using Fighting;

public class AIBase : BasicController
{
	protected AudioSource _source;
	protected FightPlayerData _fightData;
	public GameObject LookAt;
	public Transform SkinRoot;
	public Interface.Fight.IFightSkinManager skin;
	
	public SkinData _skinData;
	public CombatSkinBasic<MonoBehaviour>.LastSkin _lastSkin;
	public CombatSkinThirdManager _thirdSkin;
	protected  MoveControllerBase _moveCtrl;
	protected  AnimationControllerBase _animaCtrl;
	public Vector3 BornPos;
	
	protected PlayerSound _playerSound;
	protected float _lastHitTime;
	
	protected int _ID;
	protected bool _pause;
	public AudioSource Source {
		get {
			return _source;
		}
	}

	public FightPlayerData FightData {
		get { 
			return _fightData;
		}
		set {
			_fightData = value;
		}
	}

	public MoveControllerBase MoveCtrl
	{
		get {
			return _moveCtrl;
		}
	}

	public AnimationControllerBase AnimaCtrl
	{
		get {
			return _animaCtrl;
		}
	}

	public override Combat.UAV.IUAVController uav {
		get;
		set;
	}

	/// <summary>
	/// Registers with the base controller, then builds the skin objects. The OnThirdSKin handler
	/// added last reads _lastSkin and _thirdSkin, so both must exist before that handler is
	/// registered.
	/// </summary>
	protected virtual void Awake()
	{
		self = transform;
		Add (this);

		int _skillTag = 5010101;

		if(GuideManager.Inst.IsGuideRuning())
		{
			_skillTag = 5010101;
		}

		_skinData=new SkinData(_skillTag
		                       , 5010101
		                       , 5010101
		                       , 5010101);
		_lastSkin = new CombatSkinBasic<MonoBehaviour>.LastSkin();
		_thirdSkin = new CombatSkinThirdManager(_lastSkin,_skinData);
		
		_notify.addFun<MonoBehaviour>((int)ENotifyIndex.OnThirdSKin,GetPersonSkin);
	}

	/// <summary>
	/// Runs only while fight data is set. For owner 1 the rotation comes from the room controller's
	/// look-at object instead of this transform.
	/// </summary>
	protected virtual void Update ()
	{
		if(_fightData!=null)
		{
			_fightData.position = transform.position;
			if(_fightData.ownerID==1)
				_fightData.rotation = NewRoom.RoomManager.Inst.ctrl.lookat.transform.rotation;
			else
				_fightData.rotation = transform.rotation;
		}
	}

	protected virtual void LoadModelSuccess()
	{
	}

	/// <summary>
	/// Dead means hit points at or below zero, so an overkill value such as -5 also counts.
	/// _fightData must be set before this is called.
	/// </summary>
	public virtual bool IsDie()
	{
		if (_fightData.curHp <= 0)
		{
			return true;
		}
		
		return false;
	}

	public virtual void PlaySound(List<int> clips)
	{
	}

	public virtual void Die()
	{
		
	}
	
	protected virtual void InitSkin()
	{

	}

	/// <summary>
	/// Picks a random free name for the team's type (TeamA is 1, others 2); once every name is
	/// taken a used name is returned; an empty list throws.
	/// </summary>
	protected virtual string CreateBotName(FightTeam team)
	{
		int type = team == FightTeam.TeamA ? 1 : 2;
		List<string> list = XmlsManager.Inst.npcname.GetNmesByType(type);
		return PickFreeName(list, BOTManager.Instance.NameList);
	}

	/// <summary>
	/// A random name of list that used does not hold, added to used; with every name used, a random
	/// used one.
	/// </summary>
	protected static string PickFreeName(List<string> list, List<string> used)
	{
		List<string> free = list.FindAll(n => !used.Contains(n));
		if (free.Count == 0)
		{
			return list[Random.Range(0, list.Count)];
		}
		string str = free[Random.Range(0, free.Count)];
        used.Add(str);
		return str;
	}

	/// <summary>
	/// Voice data comes from the skin of CombatTool.first. The PlayerSound child is found on first
	/// use and then cached. Hit voices are throttled to one per half second; death voices are not
	/// throttled.
	/// </summary>
	public void PlayPlayerSound(EPlayerSoundType type,FightTeam team)
	{
        Character character = combatSkinCharacter.GetPlayerCharacterData(((Combat.Controller.FightController)CombatTool.first).skin.curID, EInfType.HumanNormal, team);
		if (_playerSound == null)
		{
			_playerSound = GetComponentInChildren<PlayerSound>();
		}
	
		if (type == EPlayerSoundType.BeHit)
		{
			if(EnableHitedSound(0.5f))
			{
				string[] sounds = character.hitSound;
				// Random.Range with int bounds excludes the upper bound, so any index from 0 to
				// Length-1 can be picked.
				int index = Random.Range(0,sounds.Length);
				_playerSound.Play(sounds[index]);

				// The next EnableHitedSound call measures the gap from this timestamp.
				_lastHitTime = Time.time;
			}
		}
		else if(type == EPlayerSoundType.Die)
		{
			string[] sounds = character.dieSound;
			int index = Random.Range(0,sounds.Length);
			_playerSound.Play(sounds[index]);
		}
	}

	public override Vector3 position {
		get {
			return transform.position;
		}
	}

	public override Quaternion rotation {
		get {
			return transform.rotation;
		}
	}

	/// <summary>
	/// True when more than intertime seconds have passed since the last played hit sound. With 0.5,
	/// a hit at 10.0 s plays, one at 10.3 s is skipped and one at 10.6 s plays. _lastHitTime starts
	/// at 0, so hits in the first half second of play are silent.
	/// </summary>
	protected bool EnableHitedSound(float intertime)
	{
		bool re = false;
		if(Time.time - _lastHitTime > intertime)
		{
			re = true;
		}
		return re;
	}

	/// <summary>
	/// OnThirdSKin handler: returns the third-person skin's person object for the model held in
	/// _lastSkin.
	/// </summary>
	protected virtual MonoBehaviour GetPersonSkin()
	{
		return _thirdSkin.GetPerson(_lastSkin.person.modet);
	}

	public Vector3 GetCurPosition {
		get { 
			return transform.position;
		}
	}

	public Quaternion GetCurRotation {
		get { 
			return transform.rotation;
		}
	}

	/// <summary>
	/// The ID is read from the fight data's owner ID; assigning it has no effect.
	/// </summary>
	public override int ID {
		get {
            return _fightData.ownerID;
		}
		set {
		
		}
	}

	/// <summary>
	/// Reports false when there is no CombatManager, otherwise the Pause flag of its
	/// CombatModeAth_S mode. Assignments are ignored.
	/// </summary>
	public override bool pause {
		get {
			if(CombatManager.Inst==null)
				return false;
			
			return (CombatManager.Inst.mode as CombatModeAth_S).Pause;
		}
		set {
		
		}
	}
	public virtual void OnToIdle() {

		notify.broadcast((int)ENotifyIndex.OnIdle);
	}

	/// <summary>
	/// Sends a null argument because OnMove handlers such as AnimationControllerBase.Run take an
	/// object.
	/// </summary>
	public virtual void OnToMove() {
		notify.broadcast<object>((int)ENotifyIndex.OnMove, null);
	}
}
