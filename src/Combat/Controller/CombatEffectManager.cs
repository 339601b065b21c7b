/*
 * Drives the visual and audio effects for the one fighter owned by a FightController: bullets and
 * projectiles, muzzle flashes, bullet-hole decals, status effects and sounds. Init subscribes the
 * handlers to the shared event notifier and Clear releases the same eleven, so the two lists must
 * be kept in step with matching type arguments. Most handlers compare the controller's ID with
 * PhotonNetwork.player.ID. The local player, or a spectated target in first-person view, gets
 * first-person work, and remote fighters get third-person effects. Only the local player's
 * controller rebroadcasts events such as EFFECT_BULLET, COMBAT_PLAYER_INVINCIBLE and
 * EFFECT_FALL_PLAY. Pooled objects such as muzzle flashes are cached in fields and reused across
 * calls, and OnDie and OnReborn hide them or move them back under the fighter.
 */
using UnityEngine;
using Combat;
using Combat.Enum;
using static Combat.Data.CombatForm;
using Combat.Data;
using Combat.SkinMgr.Model;
using Fighting;
using Combat.Other;

namespace Combat.Controller
{
	public class CombatEffectManager : BasicCombatManager<int, int>
	{
		private bool _pause;
		private FightController _ctrl;

		/// <summary>
		/// Invincibility effect shown only on remote fighters. It is created on the first
		/// SetGodState call, parented under _ctrl.self, and then only toggled.
		/// </summary>
		private GameObject _godEffect;
		/// <summary>
		/// Created by the first TrigInfHunter call and toggled after that.
		/// </summary>
		private GameObject infHunterEff;
		/// <summary>
		/// Third-person pooled muzzle object. It is reused for as long as its name matches the
		/// current weapon's firstgunfire value.
		/// </summary>
		private GameObject _muzzleGo;
		/// <summary>
		/// Prefab loaded from Resources on the first "Uav" kill effect. Every later kill
		/// instantiates it again instead of taking an object from the pool.
		/// </summary>
		private UnityEngine.Object _uavobj;
		/// <summary>
		/// Third-person flash driver; when null, remote fighters show no muzzle flash at all.
		/// </summary>
		public ThirdGunFire muzzle_t;
		/// <summary>
		/// First-person flash at the right fire point. It is swapped out whenever the weapon's
		/// flash name changes.
		/// </summary>
		public MuzzleFlash muzzle_f;
		/// <summary>
		/// First-person flash at the left fire point, created only when a shot reports
		/// FirePoint.left.
		/// </summary>
		public MuzzleFlash muzzle_f_left;
		public AudioSource fightAudio;
		public AudioSource effectAudio;
		public AudioSource footAudio;
		public AudioSource breatheAudio;
		public bool isPlayBreatheAudio = false;
		private CombatPlayerDieEffect playDieeff = null;

		/// <summary>
		/// Time.time of the last Hurt sound played; PlayerHitSound uses it to keep hurt sounds at
		/// least 0.5 seconds apart.
		/// </summary>
		private float _lastHitedSoundTime;
		
		/// <summary>
		/// Looks up four AudioSources by child path under the controller's transform. A missing
		/// "Audio/..." child makes FindChild return null, and the .gameObject access then throws
		/// while the manager is being built.
		/// </summary>
		public CombatEffectManager (FightController ctrl)
		{
			_ctrl = ctrl;
			fightAudio = _ctrl.transform.FindChild ("Audio/Fight").gameObject.audio;
			effectAudio = _ctrl.transform.FindChild ("Audio/Effect").gameObject.audio;
			footAudio = _ctrl.transform.FindChild ("Audio/Foot").gameObject.audio;
			breatheAudio = _ctrl.transform.FindChild ("Audio/Breathe").gameObject.audio;
		}

		public override bool pause {
			get {
				return _pause;
			}
			set {
				_pause = value;
			}
		}

        /// <summary>
        /// Two-element payload sent with EFFECT_FALL_PLAY. The same array is reused on every fall.
        /// </summary>
        object[] fallrpc = new object[] { 0, 0 };

		/// <summary>
		/// Each subscription here has a matching release in Clear. A new handler needs both, with
		/// the same type arguments.
		/// </summary>
		public override void Init (EventNotifyBase<ushort > notify, Callback<int, int > callback, CtrlMode mode = CtrlMode.FRAME)
		{
			base.Init (notify, callback, mode);

			_notify.add<bool> (EventEnum.EFFECT_SET_GOD, SetGodState);
			_notify.add<bool> (EventEnum.EFFECT_INF_HUNTER, TrigInfHunter);
			_notify.add<object[]>(EventEnum.EFFECT_INF_SPEED_UP, TrigInfSpeedUp);
			_notify.add<object[]> (EventEnum.EFFECT_WEAPON_MUZZLE, FireBullet);
			_notify.add<RaycastHit, CombatFormUnit> (EventEnum.EFFECT_HIT_WALL, HitWall);
			_notify.add<string, int> (EventEnum.EFFECT_PLAY_FIGHT_AUDIO, PlayerFightAudio);
			_notify.add<string, int> (EventEnum.EFFECT_PLAY_EFFECT_AUDIO, PlayerEffectAudio);
			_notify.add<string, int> (EventEnum.EFFECT_PLAY_FOOT_AUDIO, PlayerFootAudio);

			_notify.add<EPlayerSoundType, string>(EventEnum.EFFECT_HIT_SOUND, PlayerHitSound);
			// Registered with addFun rather than add, so other code can pull the current fire
			// point through broadcastFun and receive a Transform back.
			_notify.addFun<Transform> (EventEnum.COMBAT_GET_FIRE_POINT, GetFirePoint);

			_notify.add<PlayerDMG,PlayerDMG>(EventEnum.PLAYER_DIE,PlayerDieEffect);
		}

		public override void Clear ()
		{
			base.Clear ();
			_notify.release<bool> (EventEnum.EFFECT_SET_GOD, SetGodState);
			_notify.release<bool> (EventEnum.EFFECT_INF_HUNTER, TrigInfHunter);
			_notify.release<object[]> (EventEnum.EFFECT_WEAPON_MUZZLE, FireBullet);
			_notify.release <object[]>(EventEnum.EFFECT_INF_SPEED_UP, TrigInfSpeedUp);
			_notify.release<string ,int> (EventEnum.EFFECT_PLAY_FIGHT_AUDIO, PlayerFightAudio);
			_notify.release<RaycastHit, CombatFormUnit> (EventEnum.EFFECT_HIT_WALL, HitWall);
			_notify.release<string ,int> (EventEnum.EFFECT_PLAY_EFFECT_AUDIO, PlayerEffectAudio);
			_notify.release<string ,int> (EventEnum.EFFECT_PLAY_FOOT_AUDIO, PlayerFootAudio);
			_notify.release<EPlayerSoundType, string>(EventEnum.EFFECT_HIT_SOUND, PlayerHitSound);
			_notify.releaseFun<Transform> (EventEnum.COMBAT_GET_FIRE_POINT, GetFirePoint);
			_notify.release<PlayerDMG,PlayerDMG>(EventEnum.PLAYER_DIE,PlayerDieEffect);
		}

		public override void ChangeCtrlMode (CtrlMode mode)
		{
			base.ChangeCtrlMode (mode);
		}

		/// <summary>
		/// Spawns a pooled decal at the hit point and picks its sprite and impact sound from what
		/// was hit. A collider whose name is numeric is read as a scene material ID, a collider
		/// whose root has a BasicController gets no decal and a flesh sound, and anything else gets
		/// fixed iron sprites and a concrete sound.
		/// </summary>
		public void HitWall(RaycastHit hit, CombatFormUnit unit)
		{
			Vector3 pos = hit.point;
			// Turns the decal's forward axis onto the surface normal, which lays the sprite flat
			// on the surface. For a wall with normal (1,0,0) this is a 90° turn about Y.
			Quaternion rot = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			// Lifting the decal 0.03 units along the normal keeps it just off the surface it
			// marks.
			SpriteRenderer sr = Pool.Inst.Instantiatego(Pool.PrefabType.BULLET, "Metal", pos + hit.normal * 0.03f, rot).GetComponent<SpriteRenderer>();
			string nextAudio = string.Empty;
			// The spawn rotation is captured here so the branches below can replace only the Z
			// roll while X and Y keep the alignment to the normal.
			Vector3 ea = sr.transform.localEulerAngles;
			// Colliders named by a number carry their scene material ID in the name; that ID
			// selects the decal and the sound.
			if (CombatTool.IsNumeric(hit.transform.name))
			{
				int id = int.Parse(hit.transform.name);
				Scenematerial material = XmlsManager.Inst.sceneMaterialData.GetDataByID(id);
                // Melee hits use the material's mark1 sprite with an integer roll of 15 to 20
                // degrees (the int Random.Range excludes 21) and a scale of 0.9 to 1.2. Gunshots
                // use bulletsimg with a roll of 0 to 179 degrees and a scale of 0.9 to 1.0.
                if (CombatTool.IsMeleeWeapon(unit.perf.logictype))
                {
                    sr.sprite = AssetCache.Inst.BulletHoles[material.mark1];
                    sr.transform.localRotation = Quaternion.Euler(ea.x, ea.y, Random.Range(15, 21));
                    sr.transform.localScale = Vector3.one * Random.Range(0.9f, 1.2f);
                }
                else
                {
                    sr.sprite = AssetCache.Inst.BulletHoles[material.bulletsimg];
                    sr.transform.localRotation = Quaternion.Euler(ea.x, ea.y, Random.Range(0, 180));
                    sr.transform.localScale = Vector3.one * Random.Range(0.9f, 1f);
                }
				
				nextAudio = material.bulletssound;
				EffectManagerForBattle._Instane.ShowGunHitSmoke(PhotonNetwork.player.ID,pos,rot);
			}
			else if (BasicController.Get(hit.transform.root) != null) {
				// The decal object is still spawned, with no sprite, because its AudioSource plays
				// the flesh sound below.
				sr.sprite = null;
				nextAudio = "flesh_impact_bullet";
			}
			else
			{
                if (CombatTool.IsMeleeWeapon(unit.perf.logictype))
                {
                    sr.sprite = AssetCache.Inst.BulletHoles["iron_knife"];
                    sr.transform.localRotation = Quaternion.Euler(ea.x, ea.y, Random.Range(15, 21));
                    sr.transform.localScale = Vector3.one * Random.Range(0.9f, 1.2f);
                }
                else
                {
                    sr.sprite = AssetCache.Inst.BulletHoles["iron_hole"];
                    sr.transform.localRotation = Quaternion.Euler(ea.x, ea.y, Random.Range(0, 180));
                    sr.transform.localScale = Vector3.one * Random.Range(0.9f, 1.1f);
                }
				
				nextAudio = "concrete_impact_bullet";
				EffectManagerForBattle._Instane.ShowGunHitSmoke(PhotonNetwork.player.ID,pos,rot);
			}

			AudioClip audioClip = AssetCache.Inst.LoadAsset (AssetType.AUDIO, nextAudio) as AudioClip;
			// The sound comes from the decal's own AudioSource at the player's volume setting, so
			// it is heard from the impact point.
			sr.audio.PlayOneShot (audioClip, SystemSetStaticData.PlayerSetSound);
		}
		
		/// <summary>
		/// Runs the same cleanup as OnDie and also clears isPlayBreatheAudio. The first-person
		/// flashes are moved back under _ctrl.self so they no longer follow a weapon fire point.
		/// </summary>
		public void OnReborn()
		{
			TrigInfHunter(false);

			if(_muzzleGo != null)
			{
				_muzzleGo.SetActive(false) ;
			}
			if(muzzle_f != null)
			{
				muzzle_f.transform.parent = _ctrl.self;
			}
			if(muzzle_f_left != null)
			{
				muzzle_f_left.transform.parent = _ctrl.self;
			}

            isPlayBreatheAudio = false;
		}

		/// <summary>
		/// Hides the special effect and the third-person flash and moves the first-person flashes
		/// back under the fighter.
		/// </summary>
		public void OnDie()
		{
			TrigInfHunter(false);

            if (_muzzleGo != null)
			{
				_muzzleGo.SetActive(false) ;
			}
			if(muzzle_f != null)
			{
				muzzle_f.transform.parent = _ctrl.self;
			}
			if(muzzle_f_left != null)
			{
				muzzle_f_left.transform.parent = _ctrl.self;
			}
            // The looping breathing sound is stopped on death only in the Gost game mode.
            if (PhotonTool.lastRoomData.gameMode == ModeType.Gost.ToString() && breatheAudio != null)
            {
                breatheAudio.Stop();
            }
		}
		
		/// <summary>
		/// Sets the player's god flag for every fighter. Remote fighters also get the visual
		/// effect. The local player's controller instead broadcasts its ID and the new state for
		/// other listeners. A first call with false on a remote fighter still creates the effect
		/// and then hides it.
		/// </summary>
		protected void SetGodState (bool active)
		{
            _ctrl.player.god = active;

			if ( _ctrl.ID != PhotonNetwork.player.ID)
			{
				if (_godEffect == null)
				{
					_godEffect = Pool.Inst.Instantiatego (Pool.PrefabType.EFFECT, "wudizhuangtai" ,Vector3.zero , Quaternion.identity);
					_godEffect.transform.parent = _ctrl.self;
					_godEffect.transform.localPosition = Vector3.zero;
				}
				_godEffect.SetActive(active);
			}
			if (_ctrl.ID == PhotonNetwork.player.ID)
			{
                _notify.broadcast(EventEnum.COMBAT_PLAYER_INVINCIBLE, new object[] { _ctrl.ID, active });
			}
		}
		
		protected void TrigInfHunter(bool active)
		{

            // The effect is created on the first call whatever the value of active, so a first
            // call with false creates it and hides it.
            if (infHunterEff == null)
            {
                infHunterEff = GTool.ShowEffAtGobj("Prefabs/effect/Shenghualieshou_new", _ctrl.gameObject, Vector3.zero, Vector3.zero, Vector3.one, 0f, "eff_monkiller");
            }
            // This second check covers ShowEffAtGobj returning null. In that case nothing is
            // toggled, and creation is tried again on the next call.
            if (infHunterEff != null)
            {
                infHunterEff.SetActive(active);
            }
		}

		/// <summary>
		/// Ignored for the local player, so only remote fighters show this. A positive skill ID in
		/// data[0] shows the effect and 0 hides it.
		/// </summary>
		protected void TrigInfSpeedUp(object[] data){
			if (_ctrl.ID == PhotonNetwork.player.ID) {
				return;
			}
			int skillid = (int)data[0];
			ThirdInfSpeedEff(skillid > 0, true);
		}

		/// <summary>
		/// When shown, adds a one-off burst at the fighter's feet if startSkill is set, and a trail
		/// on both weapon joints of the third-person skin. When hidden, it looks for the trail
		/// child under each joint and returns it to the pool. Without a third-person skin, neither
		/// trails nor their removal happen.
		/// </summary>
		public void ThirdInfSpeedEff(bool show, bool startSkill){
			CombatSkinPersonThird ts = null;
			MonoBehaviour mono = _notify.broadcastFun<MonoBehaviour>(EventEnum.COMBAT_GET_FIRST_SM);
			if (mono != null) {
				ts = mono as CombatSkinPersonThird;
			}

			if (show) {
				if (startSkill) {
					// Only the aim yaw from the recoil target is kept, so the burst stays level
					// whatever the pitch.
					Quaternion euler = Quaternion.Euler(0,_ctrl.recoil.rotate.targEuler.y,0);
					EffectManagerForBattle._Instane.AddEffToPosDelay("jiasu_shunfa", _ctrl.transform.position, euler.eulerAngles, true, 0f);
				}
				if (ts != null) {
					EffectManagerForBattle._Instane.AddEffToGobjDelay("jiasu_tuowei", ts.wponJointL.gameObject, Vector3.zero, Vector3.zero, false, 0f);
					EffectManagerForBattle._Instane.AddEffToGobjDelay("jiasu_tuowei", ts.wponJointR.gameObject, Vector3.zero, Vector3.zero, false, 0f);
				}
			} else {
				if (ts != null && ts.wponJointL != null && ts.wponJointR != null) {
					GameObject left = GTool.GetGameObjectInChildByPathSimple (ts.wponJointL.gameObject, "jiasu_tuowei");
					GameObject right = GTool.GetGameObjectInChildByPathSimple (ts.wponJointR.gameObject, "jiasu_tuowei");

					if (left != null) {
						Pool.Inst.Destroygo (left);
					}

					if (right != null) {
						Pool.Inst.Destroygo (right);
					}
				}
			}
		}
		
		/// <summary>
		/// Expected payload: [0] equipform ID, [1] shoot position, [2] fire point position, [3]
		/// launch vector for thrown or launched types, [4] equip type, [5] Pool.PrefabType as an
		/// int, [6] asset name, [7] effect name, and optional [8] and [9]. The prefab type picks
		/// the branch below.
		/// </summary>
		protected void FireBullet(object[] data)
		{
			if (data != null)
			{
				int equipformID = (int)data[0];

				Vector3 shootPos = data[1] == null ? Vector3.zero : (Vector3)data[1];
				Vector3 firepointPos = data[2] == null ? Vector3.zero : (Vector3)data[2];
				int equipType = (int)data[4];
				Pool.PrefabType bulletType = (Pool.PrefabType)((int)data[5]);
				string effectAsstet = data[6] == null ? string.Empty : (string)data[6];
                string effectName = data[7].ToString();
				int tgtid = 0;
				// Slot 8 is read both as the missile target ID here and as the fire side just
				// below. When it is absent or null, tgtid is 0 and firetype stays right.
				if (data.Length > 8)
				{
					tgtid = data[8] == null ? 0 : (int)data[8];
				}
                FirePoint firetype = FirePoint.right;
				if (data.Length > 8)
				{
                    if (data[8] != null)
                    {
                        firetype = (FirePoint)((int)data[8]);
                    }
				}
                Vector3 embtVel = Vector3.zero;
                // Optional slot 9 carries the emitted velocity; only the DRAGON branch passes it
                // on.
                if (data.Length > 9)
                {
                    if (data[9] != null)
                    {
                        embtVel = (Vector3)data[9];
                    }
                }
                
				Equipform eform = EquipTool.GetEquipformDataByID(equipformID);
				Equipui uiData = EquipTool.GetEquipuiDataByID(eform.uiid);
				Equipperformance eperform = EquipTool.GetEquipperformanceDataByID(eform.performanceid[0]);
				bool isInfKill = false;
				GameObject tmpBullet = null;
				BaseBullet bulletScript = null;
				// The three skill equip types count as kill shots. They select the kill effect
				// below and firemanSound in the NULL branch.
				if(equipType == (int)EquipType.SKILLINFTHUN || equipType == (int)EquipType.SKILLINFTHUN2 || equipType == (int)EquipType.SKILLINFTHUNMT)
				{
					isInfKill = true;
				}

				if (bulletType == Pool.PrefabType.BULLET)
				{
					// For the local player, or a spectated target in first-person view, the
					// "bullet1" asset is replaced by "bullet2".
					if (effectAsstet == "bullet1")
					{
						if (_ctrl.ID == PhotonNetwork.player.ID || (CombatViewerManager.Instance.targert != null && _ctrl.ID == CombatViewerManager.Instance.targert.ID && CombatViewerManager.Instance.ViewType == ViewerType.First))
						{
							effectAsstet = "bullet2";
						}
					}
					tmpBullet = Pool.Inst.Instantiatego(bulletType, effectAsstet, firepointPos, Quaternion.identity);
					
					if (tmpBullet)
					{
						bulletScript = tmpBullet.GetComponent<BaseBullet>();

						bulletScript.AddForce(shootPos, eperform.fireSound, true, equipformID);

						
						// The same local-or-first-person-spectator test decides between
						// first-person flashes and the third-person flash.
						if (_ctrl.ID == PhotonNetwork.player.ID || 
							(CombatViewerManager.Instance.targert != null && _ctrl.ID == CombatViewerManager.Instance.targert.ID && 
							 CombatViewerManager.Instance.ViewType == ViewerType.First))
						{
							if (isInfKill)
							{
								// "Uav" kills instantiate the Resources prefab directly; other
								// kills take a pooled effect. Both get a random integer yaw from
								// -90 to 89 degrees.
								if(effectName == "Uav")
								{
									if(_uavobj == null)
									{
										_uavobj = Resources.Load("Prefabs/effect/drone_beiji_tx");
									}
									GameObject go= UnityEngine.Object.Instantiate(_uavobj) as GameObject;
									if(go!=null)
									{
										go.gameObject.SetActive(true);
										go.transform.position = shootPos;
										go.transform.rotation = Quaternion.Euler(0f, UnityEngine.Random.Range(-90, 90), 0f);
									}
								}
								else
								{
									GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "penxue_red_new", shootPos, Quaternion.identity);
									if (go != null)
									{
										go.gameObject.SetActive(true);
										go.transform.position = shootPos;
										go.transform.rotation = Quaternion.Euler(0f, UnityEngine.Random.Range(-90, 90), 0f);
									}
								}
							}
							
							MonoBehaviour mono = _notify.broadcastFun<MonoBehaviour>(EventEnum.COMBAT_GET_FIRST_SM);
							if (mono != null)
							{
								CombatSkinPerson fs = mono as CombatSkinPerson;
								
								string muzzle = string.Empty;
								
								// A cached flash whose name differs from the new weapon's
								// firstgunfire is returned to the pool and cleared, so it is
								// rebuilt below. If eperform is null, the flash name stays empty
								// and the cached flashes are kept.
								if (eperform != null)
								{
									muzzle = eperform.firstgunfire;
									
									if (muzzle_f != null && !muzzle_f.name.Equals (muzzle) )
									{
										Pool.Inst.Destroygo (muzzle_f.self);
										muzzle_f = null;
									}
									
									if (muzzle_f_left != null && !muzzle_f_left.name.Equals (muzzle) )
									{
										Pool.Inst.Destroygo (muzzle_f_left.self);
										muzzle_f_left = null;
									}
								}
								
								if (muzzle_f == null)
								{
									GameObject go = Pool.Inst.Instantiatego (Pool.PrefabType.MUZZLE, muzzle, firepointPos, Quaternion.identity);
									
									if (go)
									{
										muzzle_f = go.GetComponent <MuzzleFlash>();
										// The flash duration is the weapon's fspeed times 0.001;
										// for example, an fspeed of 100 gives 0.1.
										muzzle_f.duration = EquipTool.GetEquipattributeDataByID (eform.attributeid[0]).fspeed * 0.001f;

                                    }
								}
								
								if (muzzle_f != null)
								{
									// The flash is moved under the fire point and its local
									// transform reset, so it sits exactly on the muzzle before it
									// is shown.
									Transform parent = fs.firePoint; 
									muzzle_f.transform.parent = parent;
									ExpandTools.Reset(muzzle_f.transform);
									muzzle_f.Show(parent, equipformID);
								}
								// The left flash is created and shown only for shots that report
								// the left fire point.
								if (firetype == FirePoint.left)
								{
									if (muzzle_f_left == null)
									{
										GameObject go = Pool.Inst.Instantiatego (Pool.PrefabType.MUZZLE, muzzle, firepointPos, Quaternion.identity);
										
										if (go)
										{
											muzzle_f_left = go.GetComponent <MuzzleFlash>();
											muzzle_f_left.duration = EquipTool.GetEquipattributeDataByID (eform.attributeid[0]).fspeed * 0.001f;
										}
									}
									
									if (muzzle_f_left != null)
									{
										Transform parent = fs.firePointLeft; 
										muzzle_f_left.transform.parent = parent;
										ExpandTools.Reset(muzzle_f_left.transform);
										muzzle_f_left.Show(parent, equipformID);
									}
								}
							}
						}
						else if (muzzle_t != null)
						{
							string muzzle = string.Empty;
							
							if (eperform != null)
							{
								muzzle = eperform.firstgunfire;

								// The third-person flash object is returned to the pool when its
								// name differs, so the next shot creates one for the new weapon.
								if (_muzzleGo != null && !_muzzleGo.name.Equals (muzzle) )
								{
									Pool.Inst.Destroygo (_muzzleGo);
									_muzzleGo = null;
								}
							}
							if (_muzzleGo == null)
							{
								_muzzleGo = Pool.Inst.Instantiatego (Pool.PrefabType.MUZZLE, muzzle, firepointPos, Quaternion.identity);
							}
						
							// The same pooled muzzle object is reused for each third-person shot
							// and shown for 0.1.
							muzzle_t.Show (_muzzleGo, 0.1f);
						}
					}
				}
				else if (bulletType == Pool.PrefabType.EXPLOSIVES)
				{
					// Explosives are built from the weapon's third-person model rather than taken
					// from the pool. The last AddForce argument is true only for the local player.
					tmpBullet = Combat.SkinTool.CreateThirdWpon (uiData.thirdform, uiData.icon);
					if (tmpBullet)
					{
						tmpBullet.transform.position = firepointPos;
						bulletScript = tmpBullet.GetComponent<Projectile>();
						
						if (bulletScript != null)
						{
							// The launch vector is scaled by 14; for example, (0, 0.5, 1) becomes
							// (0, 7, 14).
							bulletScript.AddForce(((Vector3)data[3]) * 14f, equipformID, _ctrl.ID == PhotonNetwork.player.ID);
						}
					}
				}
				else if (bulletType == Pool.PrefabType.MISSILE)
				{
					tmpBullet = Pool.Inst.Instantiatego(bulletType, effectAsstet, firepointPos, Quaternion.identity);
					
					if (tmpBullet)
					{
						SkinTool.SetThirdWponMt(tmpBullet, uiData.thirdform, uiData.icon);

						bulletScript = tmpBullet.GetComponent<Missile>();
						if (bulletScript != null)
						{
							// Missiles also get the shoot position, the fire sound and the target
							// ID taken from slot 8.
							bulletScript.AddForce(((Vector3)data[3]) * 14f, equipformID, _ctrl.ID == PhotonNetwork.player.ID, data[1], eperform.fireSound, tgtid);
						}
					}
				}
				else if (bulletType == Pool.PrefabType.GRENADE)
				{
					tmpBullet = Pool.Inst.Instantiatego(bulletType, effectAsstet, firepointPos, Quaternion.identity);

					if (tmpBullet)
					{
						SkinTool.SetThirdWponMt(tmpBullet, uiData.thirdform, uiData.icon);
						
						bulletScript = tmpBullet.GetComponent<Grenade>();
						if (bulletScript != null)
						{
							bulletScript.AddForce(((Vector3)data[3]) * 14f, equipformID, _ctrl.ID == PhotonNetwork.player.ID, data[1], eperform.fireSound);
						}
					}
				}
				else if (bulletType == Pool.PrefabType.DRAGON)
				{
					tmpBullet = Pool.Inst.Instantiatego (bulletType, effectAsstet, firepointPos, Quaternion.identity);

					if (tmpBullet) {
						bulletScript = tmpBullet.GetComponent<Dragon> ();
						if (bulletScript != null) {
							bulletScript.AddForce (((Vector3)data [3]) * 14f, equipformID, _ctrl.ID == PhotonNetwork.player.ID, data [1], eperform.fireSound, embtVel);
						}
					}
				}
				else if (bulletType == Pool.PrefabType.HOODLE)
				{
					tmpBullet = Pool.Inst.Instantiatego (bulletType, effectAsstet, firepointPos, Quaternion.identity);
					
					if (tmpBullet) {

						SkinTool.SetThirdWponMt(tmpBullet, uiData.thirdform, uiData.icon);

						bulletScript = tmpBullet.GetComponent<Hoodle> ();
						if (bulletScript != null) {
							// Unlike the other launched types, this launch vector is passed on
							// without the ×14 scaling.
							bulletScript.AddForce (((Vector3)data [3]), equipformID, _ctrl.ID == PhotonNetwork.player.ID, data [1], eperform.fireSound);
						}
					}
				}
				else if ( bulletType == Pool.PrefabType.NULL )
				{
					// With no prefab type, nothing is spawned and only a firing sound plays:
					// firemanSound for kill shots, firewallSound otherwise.
					if ( isInfKill )
					{
						PlayerFightAudio( eperform.firemanSound , -1 );
					}
					else
					{
						PlayerFightAudio(eperform.firewallSound, -1);
					}
				}

				// Only the local player's controller rebroadcasts the shot. Explosives, missiles,
				// grenades and hoodles wait for a 300 timer first, and the lambda captures the
				// same data array.
				if (_ctrl.ID == PhotonNetwork.player.ID)
				{
					if ( bulletType == Pool.PrefabType.EXPLOSIVES || bulletType == Pool.PrefabType.MISSILE || bulletType == Pool.PrefabType.GRENADE || bulletType == Pool.PrefabType.HOODLE )
					{
						TimerSystem.Inst.AddTimer(300, () => {
                            _notify.broadcast(EventEnum.EFFECT_BULLET, data);
						});
					}
					else
					{
                        _notify.broadcast(EventEnum.EFFECT_BULLET, data);
					}
				}
			}
		}

        /// <summary>
        /// Gost-mode Team B fighters who are sneaking use a different landing sound. The local
        /// player also broadcasts the fall, and the sound always plays on this client.
        /// </summary>
        public void PlayFallAudio()
        {
            string fallAudio = "jump_1";
            FightPlayerData npc = CombatTool.playerCache.GetPlayer(_ctrl.ID);
            if (PhotonTool.lastRoomData.gameMode == ModeType.Gost.ToString() && npc.team == FightTeam.TeamB && _ctrl.isSneak)
            {
                fallAudio = "evenjump_1";
            }
            if (_ctrl.ID == PhotonNetwork.player.ID)
            {
                _notify.broadcast(EventEnum.EFFECT_FALL_PLAY, fallrpc);
            }
			PlayerFootAudio(fallAudio, 0);
        }

		private void PlayerFightAudio (string name, int time)
		{
			if (fightAudio != null)
			{
				fightAudio.clip = CombatAudio.Inst.LoadAudio (name);
				// For the shell-case sound, a clip already playing is not restarted: the method
				// returns before Play. The source's clip has already been replaced at this point.
				if (name == "other_shellcase" && fightAudio.isPlaying)
				{
					return;
				}
				fightAudio.Play ();
			}
		}

		public void PlayerFootAudio(string name, int time)
		{
			footAudio.clip = CombatAudio.Inst.LoadAudio (name);
			// PlayOneShot lets footsteps overlap instead of cutting each other off.
			footAudio.PlayOneShot(footAudio.clip);
		}

        public void PlayerBreatheAudio(string name, int time)
        {
            if (breatheAudio != null)
            {
                breatheAudio.clip = CombatAudio.Inst.LoadAudio(name);
                // The breathing clip loops until Stop is called, which OnDie does only in the Gost
                // game mode.
                breatheAudio.loop = true;
                breatheAudio.Play();
            }
        }

		private void PlayerEffectAudio (string name, int time)
		{
			effectAudio.clip = CombatAudio.Inst.LoadAudio (name);
			effectAudio.Play ();
		}

		private void PlayerHitSound (EPlayerSoundType type, string audio)
		{
			// Hurt sounds are spaced by 0.5 seconds. With a hurt at 10.0 s, one at 10.3 s is
			// dropped and one at 10.6 s plays. While the UAV has a shield, the shield-hit sound is
			// played instead.
			if (type == EPlayerSoundType.Hurt)
			{
				if (Time.time - _lastHitedSoundTime > 0.5f)
				{
					if (_ctrl.uav != null && ((UavController)_ctrl.uav).BuffManager.HasShield())
					{
						audio = "skill_shield_hit1";
					}

					PlayerEffectAudio (audio, -1);
					_lastHitedSoundTime = Time.time;
				}
			}
			else if (type == EPlayerSoundType.Die)
			{
				PlayerEffectAudio (audio, -1);
			}
		}

		/// <summary>
		/// Returns the first-person skin's fire point. If that is null, it tries the weapon skin's
		/// fire point and then the root of the weapon skin's sm. It returns null when there is no
		/// first-person skin.
		/// </summary>
		protected Transform GetFirePoint ()
		{
			MonoBehaviour mono = _notify.broadcastFun<MonoBehaviour>(EventEnum.COMBAT_GET_FIRST_SM);
			if (mono != null)
			{
				Transform iE = null;
				CombatSkinPerson fs = mono as CombatSkinPerson;
				iE = fs.firePoint;

				if (iE == null)
				{
					mono = _notify.broadcastFun<MonoBehaviour>(EventEnum.COMBAT_GET_WEAPON_SM);
					CombatSkinWpon _fws = mono as CombatSkinWpon;
					if (_fws != null)
					{
						iE = _fws.firePoint;
                    }
					if (iE == null && _fws != null)
					{
						iE = _fws.sm.transform.root;
					}
				}
				return iE;
			}
			return null;
		}

		/// <summary>
		/// The die-effect helper is created on the first call and reused. The effect plays only
		/// when both damage records and the controller are present.
		/// </summary>
		protected void PlayerDieEffect(PlayerDMG dmg,PlayerDMG kill)
		{
			if (playDieeff == null)
			{
				playDieeff = new CombatPlayerDieEffect();
			}
			if (dmg != null && kill != null && _ctrl != null)
			{
				playDieeff.PlayEffect(_ctrl,dmg,kill);
			}
		}
	}
}
