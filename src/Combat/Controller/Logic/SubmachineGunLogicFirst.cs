/*
 * Drives a first-person automatic gun: it gates firing on ammo, fire rate and state flags, builds
 * recoil, casts the shot and resolves penetration through what it hits. Fire checks the state
 * flags, CanFire and OnWaitFire, spends a round and calls OnFireStart, which runs accuracy, camera
 * kick, shot direction and raycast in that order, then Sort and Penetration. Penetration hands
 * each hit to FireResult, and the two share the _trans list so each body is reported once per
 * shot. OnUpdate decays the recoil that CalculateCameraAngle builds, and OnAnimationClipPlayEnded
 * clears the state flags and moves ammo when a reload clip ends.
 */
using UnityEngine;


using System.Collections.Generic;

using Combat.Controller.Look;
using Combat.Controller.Logic;
using Combat.Enum;


using Combat.Controller.Logic.Append;

using VRStandardAssets.Utils;

namespace Combat.Controller.Logic
{
	public class SubmachineGunLogicFirst : CombatGunLogicBasic 
	{
		/// <summary>
		/// Physics layer numbers: 19 holds avatars with no team, 17 and 18 the two team layers, and
		/// 8 the scene. GetAtkLayer builds ray masks from them and FireResult uses them for the
		/// team check.
		/// </summary>
		protected const int AvatarLayer = 19;
		protected const int AvatarRedLayer = 17;
		protected const int AvatarBlueLayer = 18;
		protected const int SceneLayer = 8;

		/// <summary>
		/// _tmpVec holds the last angle built by CalShootDir; _screen is the screen centre,
		/// captured once in the constructor, e.g. (960, 540, 0) on a 1920x1080 screen.
		/// </summary>
		protected Vector3 _tmpVec = Vector3.zero;
		protected Vector3 _screen;

		protected Combat.Data.CombatPlayer _player;
		/// <summary>
		/// Shots left in a smoothing run, during which CalculateCameraAngle lerps lateral sway
		/// toward its limit instead of adding a step; set to 4 on a direction flip at full sway and
		/// zeroed by OnUpdate once sway settles near zero.
		/// </summary>
		protected int smoothShotCount = 4;
		protected bool _changeForm;
		protected float _nextDirTime;

		/// <summary>
		/// showing, _taking and reloading are animation-state flags that block Fire, Reload, Show
		/// and Fire2; each is cleared when its clip ends in OnAnimationClipPlayEnded.
		/// </summary>
		protected bool showing;
		protected bool _taking;
		/// <summary>
		/// Created in Init only when primary.perf.logictype1 is non-zero; while its Doing flag is
		/// set, Fire, Reload and Show do nothing.
		/// </summary>
		protected CombatGunAppendBase subLogic;
		protected Reticle _reticle;
		/// <summary>
		/// kickUp and kickLateral hold this shot's recoil increments; dir remembers the previous
		/// shot's lateral direction so CalculateCameraAngle can detect a flip.
		/// </summary>
		protected float kickUp;
		protected float kickLateral;
		protected int dir;

		/// <summary>
		/// Roots of bodies already reported during the current shot, so FireResult sends GunFireHit
		/// once per body even when several of its colliders are hit; Penetration clears it when the
		/// shot ends.
		/// </summary>
		protected List<Transform> _trans = new List<Transform>();

		public SubmachineGunLogicFirst()
		{
			_screen = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
		}

		#region Reload state
		public bool Reloading{
			get{ return reloading; }
		}

		protected bool reloading;
		#endregion

		public override void Init( EventNotifyBase<ushort> notify,
		                          Combat.Data.CombatForm.CombatFormUnit[] unit, 
		                          Combat.Data.Recoil recoil, 
		                          Combat.Data.LookParameter look,
		                          bool changeForm
		                          )
		{
			_changeForm = changeForm;
			base.Init(notify ,unit, recoil, look,changeForm);
			reloading = false;

			// The player is fetched here because GetAtkLayer and FireResult read its team on every
			// shot.
			_player =  notify.broadcastFun<Combat.Data.CombatPlayer>( ActionType.GetPlayer);

			_reticle = _notify.broadcastFun<Reticle>(Combat.CustomBroadcastConst.GetReticle);

			GetSelectWponSkill();
			ResetFov();
			if(primary.perf.logictype1 != 0)
			{
				subLogic = CombatLogicFactory.SelectAppend(primary.perf.logictype1 ,this,sub,_player,_notify);
				// The secondary logic starts idle so it does not block firing until Fire2 triggers
				// it.
				subLogic.Doing = false;
			}
			// Clear releases this handler. It is released here first too, so an Init without a
			// matching Clear does not add it twice.
			CombatTool.first.notify.release(Combat.CustomActionConst.BattleResetFov, ResetFov);
			CombatTool.first.notify.add(Combat.CustomActionConst.BattleResetFov, ResetFov);
		}
		protected virtual void SetPressState()
		{
		}

		protected void GetSelectWponSkill()
		{
			_notify.broadcast<int[]>(Combat.CustomBroadcastConst.ResetUavParam , cur.dyn.att.uavskill);
			_notify.broadcast<SkillActionType,object>(ActionType.NotifySkillAction , SkillActionType.SelectWpon , null);
		}
		public override void Clear()
		{
			CombatTool.first.notify.release(Combat.CustomActionConst.BattleResetFov,ResetFov);
			ResetFov();
			CombatTool.first.notify.broadcast(Combat.CustomActionConst.CleanBattleMessage);
			base.Clear();
		}
		
		public override void OnAnimatorInitCompelet(Animator anim)
		{
			base.OnAnimatorInitCompelet(anim);

			// Coming up empty with reserve ammo starts a reload; otherwise the take-in plays,
			// except during a form change. With no ammo at all and a form change, neither runs.
			if(cur.dyn.cartridge <= 0 )
			{
				if(cur.dyn.leaveCartridge > 0)
				{
					Reload();
				}
				
                if (cur.dyn.leaveCartridge <= 0 && !_changeForm)
				{
					TakIn();
				}
			}
			else if(!_changeForm)
			{
				TakIn();
			}
		}

		/// <summary>
		/// Returns false in two cases: fully out of ammo, which plays an empty sound, or magazine
		/// empty with reserve left, which asks for a reload that may itself be refused while busy.
		/// </summary>
		public bool CanFire()
		{
			if(cur.dyn.cartridge <= 0 && cur.dyn.leaveCartridge <= 0 )
			{
				_notify.broadcast<string,int>( Combat.SoundConst.Play_shellcase , "other_shellcase" ,0);
				return false;
			}
			else if(cur.dyn.cartridge <= 0 && cur.dyn.leaveCartridge > 0 )
			{
				Reload();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Per-frame upkeep: refreshes crosshair spread for the current motor state, lets shotCount
		/// fall by one per frame once the cooldown _cdTime has passed, and decays recoil.
		/// </summary>
		public override void OnUpdate(CombatMotorState state)
		{
			_motorState = state;
			base.OnUpdate(state);
			if (cur != null)
			{
				Equipballistic ball = cur.dyn.GetCurrentBallistic(_motorState);
				_recoil.baseSpread = Mathf.Max(0, ball.crosshair);
			}
			if(_recoil.shotCount > 0 && Time.realtimeSinceStartup > _cdTime)
			{
				_recoil.shotCount --;
			}
			// Vertical kick is zero or negative; it snaps to zero above -0.1 and otherwise moves
			// 9% toward zero per frame, e.g. -1 becomes -0.91, then about -0.828.
			if(_recoil.kickUp > - 0.1f)
			{
				_recoil.kickUp = 0;
			}
			else
			{
				_recoil.kickUp = Mathf.Lerp(_recoil.kickUp , 0 , 0.09f);
			}

			// Lateral sway within 0.005 of zero snaps to zero and also ends any smoothing run, so
			// later shots add plain lateral steps again.
			if(_recoil.kickLateral > 0 && _recoil.kickLateral < 0.005f)
			{
				this.smoothShotCount = 0;
				_recoil.kickLateral = 0;
			}
			else	if(_recoil.kickLateral < 0 && _recoil.kickLateral > - 0.005f)
			{
				this.smoothShotCount = 0;
				_recoil.kickLateral = 0;
			}
			else
			{
				_recoil.kickLateral = Mathf.Lerp(_recoil.kickLateral , 0 , 0.09f);
			}


			OnResume();

			if(subLogic != null)
			{
				subLogic.Update();
			}

		}
		
		protected override void TakIn()
		{
			// _taking blocks Fire, Reload and Fire2 until the TakeIn clip ends.
			showing = false;
			_taking = true;
			ResetFov();
			Deploy();
			_notify.broadcast<int>(Combat.CustomActionConst.TakeIn, 0);
			_notify.broadcast<string,int>(Combat.SoundConst.Play_shellcase , cur.perf.takeinSound ,0);
		}

		protected override void Reload()
		{
			// A reload is refused while one is running, during take-in or while the secondary
			// logic is busy.
			if(cur == null || reloading || _taking ||(subLogic !=null && subLogic.Doing) )
			{
				return;
			}
			ResetFov();
			// Starts only with reserve ammo and a magazine below sclipbnum; rounds are moved when
			// the reload clip ends, not here.
			if(cur.dyn.leaveCartridge > 0 && cur.dyn.cartridge < cur.dyn.att.sclipbnum)
			{
				reloading = true;
				showing = false;
				_notify.broadcast<int>(Combat.CustomActionConst.Reload , 0);
				_notify.broadcast<string,int>(Combat.SoundConst.Play_shellcase , cur.perf.reloadSound , 0);
				_notify.broadcast<object[]>(CombatOtherBroadcastConst.SceneLoadObject , new object[]{(byte)5 , (byte)0});
			}
			else
			{
				reloading = false;
			}
		}

		protected override void Show()
		{
			// Skipped while already showing, reloading or while the secondary logic is busy; a
			// show ends any take-in state.
			if(cur == null || showing || reloading || (subLogic !=null && subLogic.Doing))
			{
				return;
			}
			_taking = false;
			ResetFov();
			_notify.broadcast<int>(Combat.CustomActionConst.Show , 0);
			showing = true;
		}

		protected override void Fire(bool press)
		{
			// Order matters: state flags first, then CanFire, which may start a reload, then
			// OnWaitFire, which both enforces fire rate and books the next allowed time.
			if(cur == null || reloading || _taking  || pause || (subLogic !=null && subLogic.Doing) )
			{
				return;
			}
			if(!CanFire())
			{
				return;
			}
			// OnWaitFire returns false when a shot may go now.
			if(!OnWaitFire(cur))
			{
				showing = false;
        			// No round is spent while a guide is running.
        			if (GuideManager.Inst == null || !GuideManager.Inst.IsGuideRuning())
		                {
					cur.dyn.MinusCartridge();
				}
				
				EventNotify.Broadcastmsg(Combat.CustomActionConst.PaoJvUpdate);
				_notify.broadcast<int>(Combat.CustomActionConst.FireStart ,cur.attr.fspeed);
				_notify.broadcast<object[]>(CombatOtherBroadcastConst.SceneLoadObject , new object[]{(byte)3 , (byte)0});
				OnFireStart();
			}
		}
		protected virtual void ResetFov()
		{

			// Leaves the active gun sight and re-enables the weapon camera; with secondary logic
			// present it resets the mirror logic when logictype1 is 1 and switches back to primary
			// mode.
			if(PhotonTool.pvp.uimode.uictrl.gunsight.activeSight)
			{
				if(_look != null && _look.wponcamera != null)
				{
					_look.wponcamera.enabled = true;
				}

				EventNotify.Broadcastmsg<bool>(Combat.CustomActionConst.ActiveGunSight,false);
			}
			if(subLogic != null && _units != null)
			{
				if(primary.perf.logictype1 == 1)
				{
					((CombatAppendMirrorLogic)subLogic).ResetMirror();
				}
				type = EquipperformanceType.Primary;
			}
		}
		protected override void Fire2(bool press)
		{
			// Acts only on press, and only when not reloading, taking in or already busy.
			if(press && subLogic != null && !subLogic.Doing && !reloading && !_taking)
			{
				showing = false;
				subLogic.Trigger();
			}
			
		}

		public override AnimState OnAnimationClipPlayEnded(AnimState state)
		{
			AnimState aniState = state;
			switch( state )
			{
			case AnimState.Fire1Out:
			case AnimState.Fire2Out:
				// After a fire clip, an empty magazine with reserve starts a reload and the
				// returned state becomes Empty.
				if(cur.dyn.cartridge <= 0 && cur.dyn.leaveCartridge > 0 )
				{
					
					Reload();
					aniState = AnimState.Empty;
				}
				SetPressState();	
				break;
			case AnimState.TakeIn:
				_taking = false;
				break;
			case AnimState.Reload:
			case AnimState.ReloadOut:
				// Moves min(reserve, sclipbnum - cartridge) rounds: with sclipbnum 30 and 12
				// loaded, a reserve of 50 moves 18 and a reserve of 10 moves 10.
				int leave =  cur.dyn.leaveCartridge.value >= cur.dyn.att.sclipbnum - (int)cur.dyn.cartridge   ? cur.dyn.att.sclipbnum - (int)cur.dyn.cartridge  : cur.dyn.leaveCartridge.value;
				cur.dyn.cartridge += leave;
				cur.dyn.leaveCartridge -= leave;
				Deploy();
				reloading = false;
				break;
			case AnimState.Show:
				showing = false;
				break;
			// Returns early, so the secondary logic is not told about this clip; it broadcasts the
			// next form type for the weapon and the update itself.
			case AnimState.Form1:
				EquipformType t = EquipTool.GetNextFormType(cur.formType);
				Equipcontainer c = VirtualData.Inst.con.GetDataByID(cur.wponID);
				subLogic.Doing = false;
				_notify.broadcast<Equipcontainer,EquipformType>(CombatOtherBroadcastConst.FormOrBallAni,c , t);
				EventNotify.Broadcastmsg(Combat.CustomActionConst.PaoJvUpdate);
				return aniState;
			}
			
			// Same logictype1 test that Init uses to create the secondary logic.
			if(primary.perf.logictype1 != 0)
			{
				subLogic.OnAnimationClipPlayEnded(state);
			}
			EventNotify.Broadcastmsg(Combat.CustomActionConst.PaoJvUpdate);
			
			return aniState;
		}
		
		public override void OnFireStart()
		{
			if(cur == null)
			{
				return;
			}
			Equipattribute att = cur.attr;
			
			Vector3 center = _screen;
			Vector3 p = Vector3.zero;

			
			// vecSpread uses the stability left by the previous shot, and CalculateCameraAngle
			// raises shotCount, so accuracy, angle and direction must run in this order.
			CalculateFireAccuracy ();
			
			CalculateCameraAngle();
			
			Vector3 dir = CalShootDir();
			
			RaycastHit[] hits = CalculateFireRay(dir);

		
			// Outside normal VR mode the recoil-shaped hits are replaced by a straight ray from
			// the scene camera toward the reticle, with range falling back to 100 when unset.
			if(VRManager._Mode != EVRMode.Normal && _reticle != null)
			{
				
				Vector3 hitpoint =  _reticle.GetReticlePos();
				Ray ray = new Ray(_look.scenecamera.transform.position  , hitpoint - _look.scenecamera.transform.position );
				
				
				float maxRange = 100;
				if(cur.dyn.att.range > 0)
				{
					maxRange = cur.dyn.att.range;
				}

				hits = Physics.RaycastAll(ray,maxRange, GetAtkLayer());

			}
			
			
			
			// RaycastAll returns hits in no set order; penetration needs them nearest first.
			hits = Sort(hits);

			Penetration(hits);
		}

		/// <summary>
		/// Walks the sorted hits nearest first, reports each through FireResult, and stops at the
		/// first surface the bullet cannot pass.
		/// </summary>
		protected virtual void Penetration(RaycastHit[] hits)
		{
			if(hits == null )
			{
				return;
			}
			
			cur.dyn.InitPenetration();
			
			int level = cur.dyn.att.penetratelevel;
			
			if(level > 5)
			{
				return;
			}
			
			if(hits.Length > 0 )
			{
				for(int i = 0; i < hits.Length ; i ++)
				{
					
					var hit = hits[i];
					
					FireResult(hit);
					
					
					// Numeric object names are scene material IDs and names containing Bip use
					// material 1; any other object ends the walk after being reported.
					if( CombatTool.IsNumeric(hit.transform.name)  )
					{
						int mi = int.Parse(hit.transform.name);
						Scenematerial sm = XmlsManager.Inst.sceneMaterialData.GetDataByID(mi);
						
						// Stops when the material's puncturedlevel exceeds the weapon level or
						// penetration is used up.
						if(level < sm.puncturedlevel || cur.dyn.Penetration <= 0)
						{
							_trans.Clear();
							return;
						}
						
						if(cur.dyn.att.penetratepower != 0)
						{
							// Remaining penetration scales by penetratepower per mille plus 0.1
							// per spare level: penetration 1, power 500, level 3 and
							// puncturedlevel 1 give 0.5 + 0.2 = 0.7.
							cur.dyn.SetPenetration( cur.dyn.Penetration * cur.dyn.att.penetratepower * 0.001f + (level - sm.puncturedlevel ) * 0.1f);
						}
						
					}
					else	if( hit.transform.name.Contains("Bip") )
					{
						Scenematerial sm = XmlsManager.Inst.sceneMaterialData.GetDataByID(1);
						
						if(level < sm.puncturedlevel || cur.dyn.Penetration <= 0)
						{
							_trans.Clear();
							return;
						}
						
						
						// Unlike the scene branch, this update runs even when penetratepower is 0,
						// leaving only the level term.
						cur.dyn.SetPenetration(cur.dyn.Penetration * cur.dyn.att.penetratepower * 0.001f + (level - sm.puncturedlevel ) * 0.1f);
						
					}	
					else
					{
						break;
					}
				}
			}
			else
			{
				// With no hits, a default RaycastHit with no transform still sends a shot toward a
				// point 100 units ahead of the camera.
				FireResult(new RaycastHit());
			}
			_trans.Clear();
		}

		/// <summary>
		/// Builds the GunFire payload: form ID, end point, start at the skin's firePoint or the
		/// camera, a layer slot defaulting to 8, the bullet prefab and the hit root's tag.
		/// </summary>
		protected virtual void FireResult(RaycastHit hit)
		{
			Transform hurter = null;
			MonoBehaviour beh = _notify.broadcastFun<MonoBehaviour>(Combat.CustomActionConst.GetCombatSkin);
			if(beh == null)
			{
				return;
			}
			Transform go = ((Combat.SkinMgr.Model.CombatSkin)beh).firePoint;

			object[] objs = new object[]{cur.formID,
										hit.transform != null ? hit.point : _look.scenecamera.transform.position + _look.scenecamera.transform.forward * 100 ,
					 					go == null ?  _look.scenecamera.transform.position : go.position,
					 					null,
					 					8,
										Pool.PrefabType.BULLET,
										"bullet1",
										hit.transform != null ? hit.transform.root.gameObject.tag : string.Empty};
			hurter = hit.transform;
			if(hurter != null && !_trans.Contains(hurter.root))
			{
				int layer = hurter.gameObject.layer;
				
				// team is the shooter's own avatar layer; TeamA maps to 17.
				int team = _player.team == FightTeam.TeamNone ? AvatarLayer : (_player.team == FightTeam.TeamA ? AvatarRedLayer : AvatarBlueLayer);
				objs[1] =  hit.point;
				objs[4] =  layer;
				
				// A hit counts unless it lies on the shooter's own team layer; the no-team avatar
				// layer always counts.
				if( layer != team || layer == AvatarLayer ) //不是队友 硬 或者场景
				{
					_trans.Add(hit.transform.root);
					_notify.broadcast<RaycastHit,Combat.Data.CombatForm.CombatFormUnit>( Combat.CustomActionConst.GunFireHit , hit ,cur);
				}
				_notify.broadcast<RaycastHit,Combat.Data.CombatForm.CombatFormUnit>( Combat.CustomActionConst.GunFireHitResult , hit ,cur);
			}
			// GunFire goes out only while penetration is exactly 1, so hits after SetPenetration
			// has changed it send none.
			if(_notify != null && cur.dyn.Penetration == 1)
			{
				_notify.broadcast<object[]>( Combat.CustomActionConst.GunFire , objs);
			}
		}

		#region Fire calculation

		/// <summary>
		/// Returns true to make the caller wait: with fspeed 100 ms, a shot at time 5.00 sets the
		/// next allowed time to 5.10 and presses before then are ignored.
		/// </summary>
		public override bool OnWaitFire(Combat.Data.CombatForm.CombatFormUnit unit)
		{
			if(cur == null)
			{
				return true;
			}
			if( cur.dyn.cartridge == 0)
			{
				return false;
			}
			
			float maxF = Time.realtimeSinceStartup;
			float baseF = unit.dyn.att.fspeed * 0.001f;
			
			if(maxF < _nextFireTime )
			{
				return true;
			}
			_nextFireTime = maxF + baseF ;
			return false;
		}
		
		/// <summary>
		/// 计算击中点
		/// </summary>
		/// <returns>The fire ballistic.</returns>
		/// <param name="att">Att.</param>
		/// <param name="center">Center.</param>
		protected virtual Vector3 CalculateFireBallistic(Equipattribute att , Vector3 center)
		{
			
			// With VR auto-aim the reticle position replaces the given centre.
			if(VRManager._VRAutoAim && _reticle != null)
			{
				center =  _reticle.GetReticlePos();
			}
			
			return center;
			
		}
		
		/// <summary>
		/// 计算击中目标与碰撞体
		/// </summary>
		/// <param name="att">Att.</param>
		/// <param name="center">Center.</param>
		/// <param name="point">Point.</param>
		/// <param name="hurter">Hurter.</param>
		protected virtual void CalculateFireBallisticTarget(Equipattribute att , Vector3 center , ref Vector3 point,ref Transform hurter)
		{
			// Rays reach 150 units beyond range; on a miss the point is placed exactly range units
			// along the view direction.
			float dis = att.range;
			if(VRManager._Mode != EVRMode.Normal)
			{
				if(_look.RaycastWorld(center,dis + 150 ))
				{
					hurter = _look.hit.transform;
					point = _look.hit.point;
					
				}
				else
				{
					point = _look.scenecamera.transform.position + _look.viewDir * dis ;
				}
			}
			else	if(_look.Raycast(_screen, dis + 150))
			{
				hurter = _look.hit.transform;
				point = _look.hit.point;
			}
			else
			{
				point = _look.scenecamera.transform.position + _look.viewDir * dis  ;
			}
		}
		
		protected virtual void CalculateFireRecoil(Equipattribute att )
		{
		}
		
		public virtual void CalculateFireAccuracy()
		{
			
			//current spread
			Equipballistic ball = cur.dyn.GetCurrentBallistic(_motorState);
			// Stability is then raised to shotCount cubed over accuracydivisor plus base accuracy,
			// capped at accuracymax; a divisor of -1 skips this. E.g. shotCount 2, divisor 4,
			// accuracy 0.5 gives 8/4 + 0.5 = 2.5 before the cap.
			_recoil.vecSpread = ball.spreadbase + ball.spreaddivisor * _recoil.stability;
			
			Equipattribute att = cur.dyn.att;
			
			if(att.accuracydivisor != -1)
			{
				float accuracy = (((_recoil.shotCount * _recoil.shotCount) *(_recoil.shotCount) * 1) / att.accuracydivisor)	+ att.accuracy ;
				
				if(accuracy > att.accuracymax)
				{
					accuracy = att.accuracymax;
				}
				_recoil.stability = accuracy;

			}
		}
		public virtual void CalculateCameraAngle()
		{
			float roundUp = 0;
			// Kick grows with shotCount: upbase 0.1, upmodify 0.05 and shotCount 3 give 0.25,
			// which is subtracted from _recoil.kickUp and clamped at -upmax.
			Equipballistic ball = cur.dyn.GetCurrentBallistic(_motorState);
			if(_recoil.shotCount == 1 )
			{
				kickUp = ball.upbase;
				kickLateral = ball.lateralbase;
			}
			else
			{
				kickUp = ball.upbase + _recoil.shotCount * ball.upmodify;
				kickLateral = ball.lateralbase + _recoil.shotCount * ball.lateralmodify;
			}
			
			roundUp = ball.upmax;
			
			_recoil.kickUp -= kickUp;
			
			if(_recoil.kickUp < -1 * roundUp)
			{
				_recoil.kickUp = -1 * roundUp;
			}
			//side
			roundUp = ball.latermax;
			
			// During a smoothing run the sway moves a random 30 to 80 percent of the way toward
			// the full lateral limit in the current direction.
			if(smoothShotCount > 0)
			{
				if(_recoil.dir == 1)
				{	
					_recoil.kickLateral = Mathf.Lerp(_recoil.kickLateral , ball.latermax , Random.Range(0.3f , 0.8f));
				}
				else
				{
					_recoil.kickLateral = Mathf.Lerp(_recoil.kickLateral , -ball.latermax , Random.Range(0.3f , 0.8f));
				}
				smoothShotCount --;
			}
			
			else	if(_recoil.dir == 1)
			{
				_recoil.kickLateral += kickLateral;
				
				if(_recoil.kickLateral > roundUp)
				{
					_recoil.kickLateral = roundUp;
				}
			}
			else
			{
				_recoil.kickLateral -= kickLateral;
				
				if(_recoil.kickLateral < -1 * roundUp)
				{
					_recoil.kickLateral = -1 * roundUp;
				}
			}
			
			// Random.Range with ints excludes the upper bound, so with dirchange N above 0 the
			// direction flips with chance 1 in N.
			int value = Random.Range(0 , ball.dirchange);
			if(value == 0)
			{	
				_recoil.dir = 1 - _recoil.dir;
			}
			
			// smooth
			if(dir != _recoil.dir && Mathf.Abs(_recoil.kickLateral) == ball.latermax)
			{
				///刚好完成点射中间一个摇
				smoothShotCount = 4;
			}
			dir = _recoil.dir;
			
			// end
			
			_afterFireTime = Time.realtimeSinceStartup + cur.dyn.att.idleafterfire * 0.001f;
			// _cdTime sits one fire interval plus 10 ms ahead, so OnUpdate only starts lowering
			// shotCount after firing has paused.
			_cdTime = Time.realtimeSinceStartup + cur.dyn.att.fspeed * 0.001f + 0.01f;
			
			_recoil.shotCount ++;
		}
		
		
		
		/// <summary>
		/// Each axis sums two uniform randoms, so up lies in 0 to 0.4 and right in -0.6 to 0.6,
		/// most often near the middle. x is a pitch in degrees scaled by kickUp, which is zero or
		/// negative, so it tilts upward; kickUp -0.5, vecSpread 1 and up 0.2 give -2 degrees.
		/// </summary>
		public virtual Vector3 CalShootDir()
		{
			float up = 0;
			float right = 0;
			
			up = Random.Range(0f , 0.2f) + Random.Range(0f , 0.2f);
			right = Random.Range(-0.3f , 0.3f) + Random.Range(-0.3f , 0.3f);
			
			_tmpVec = new Vector3(20f * _recoil.kickUp * _recoil.vecSpread * up , _recoil.kickLateral * 1f *_recoil.vecSpread * 10f * right, 0);
			
			return _tmpVec;
		}
		
		public virtual RaycastHit[] CalculateFireRay(Vector3 fireAngle )
		{
			//Ray背景偏向
			Vector3 rot = _look.scenecamera.transform.localRotation.eulerAngles;
			// Keeps the camera's own roll while applying the shot's pitch and yaw, then turns the
			// result into world space from the camera.
			Quaternion angle = Quaternion.Euler(fireAngle.x, fireAngle.y, rot.z);
			Vector3 dir = angle * Vector3.forward;
			dir = _look.scenecamera.transform.TransformDirection(dir);
			
			int layer = GetAtkLayer();
			
			Ray ray = new Ray(_look.scenecamera.transform.position  , dir );
			
			// Range falls back to 100 units when the weapon's range is not positive.
			float dis = 100f;
			
			if(cur.dyn.att.range > 0)
			{
				dis = cur.dyn.att.range;
			}
			
			RaycastHit[] hits = Physics.RaycastAll(ray,dis, layer);
			
			return hits;
		}
		
		/// <summary>
		/// Mask of the opposing team's avatar layer plus the scene: TeamA gives
		/// (1&lt;&lt;18)|(1&lt;&lt;8) = 262400, and no team targets layer 19.
		/// </summary>
		public virtual int GetAtkLayer()
		{
			if(_player.team == FightTeam.TeamNone)
			{
				return  (1 << AvatarLayer) | (1 << SceneLayer);
			}
			else if(_player.team == FightTeam.TeamA)
			{
				return (1 << AvatarBlueLayer) | (1 << SceneLayer);
			}
			else
			{
				return (1 << AvatarRedLayer) | (1 << SceneLayer);
			}
		}

		/// <summary>
		/// In-place bubble sort by squared distance from the camera, nearest first; distances are
		/// swapped alongside so both arrays stay aligned. Returns the same array.
		/// </summary>
		protected RaycastHit[] Sort(RaycastHit[] hits)
		{
			
			Vector3 start =  _look.scenecamera.transform.position;
			
			int i = 0;
			float[] distances = new float[hits.Length];
			
			for(i = 0; i < hits.Length; ++i)
			{
				distances[i] = Vector3.SqrMagnitude(hits[i].point - start);
			}
			
			for( i = 0; i < distances.Length -1; ++i)
			{
				for(int j = 0; j < distances.Length - i - 1; ++j)
				{
					if(distances[j] > distances[j + 1])
					{
						float temp = distances[j + 1];
						distances[j + 1] = distances[j];
						distances[j] = temp;
						
						RaycastHit p = hits[j + 1];
						
						hits[j + 1] = hits[j];
						
						hits[j] = p;
					}
				}
			}
			return hits;
		}

		#endregion
	}
}
