/*
 * Draws an NGUI battle radar with two modes toggled by buttons: a small minimap that stays centred
 * on a player and rotates with them, and a larger full map that stays fixed. Nothing is drawn
 * until Init finds the local player's data, which happens on the ClientDataResponse event or a
 * direct call. Init then loads the map texture by scene name and sizes the full map per map id.
 * Every third frame Update picks the centre player (the watched player in watch mode, otherwise
 * the local player) and gathers the players to show. It reuses one icon per FightPlayerData in
 * dicPlayerPoints and places each icon through WorldPos2MapPos, which reads the current map mode.
 * Blast modes add C4 and bomb-site icons, and a final pass destroys icons for players the manager
 * no longer returns and hides icons for players missing from this refresh's list.
 */
using UnityEngine;
using System.Collections.Generic;
using Fighting;
using UIAdaption;

/// <summary>
/// Inspector fields configure the textures, icons and scales; Init fills the rest, and Update
/// redraws on each refresh.
/// </summary>
public class BattleRadioNew : MonoBehaviour {

	/// <summary>
	/// Chooses which team list Update requests from FightPlayerDataManager, and which listed
	/// players get the teammate icon rather than the other-team icon.
	/// </summary>
	public enum EOtherShowType
	{
		SelfTeam,
		TargetTeam,
		AllTeam,
	}
	
	public GameObject gGobjMapRoot;//地图root
	public UITexture gUITxuMinmap;//minmap 底贴图
	public UITexture gUITxuMaxmap;//max底贴图
	public UIScrollView view;
	/// <summary>
	/// Multiplied by Time.deltaTime to give the easing fraction for the centre point's position; at
	/// 60 frames per second, 15 × 0.0167 ≈ 0.25, so the point covers about a quarter of the
	/// remaining distance per refresh.
	/// </summary>
	[Tooltip("移动缓动参数")]
	public float valLerpMove = 15;
	/// <summary>
	/// Same scheme for the centre point's rotation: 9 × 0.0167 ≈ 0.15 of the remaining angle per
	/// refresh at 60 frames per second.
	/// </summary>
	[Tooltip("旋转缓动参数")]
	public float valLerpRotate = 9;
	public GameObject gGobjPointsRoot;//点root
    /// <summary>
    /// Full-map pixels per world unit, computed in Init from the full-map widget width; it stays 0
    /// if Init finds no map entry, and then every full-map position comes out as the origin.
    /// </summary>
    private float rateMax = 0f;

	public UIPanel minMapUIPanel;
	/// <summary>
	/// Overwritten in Init with the panel's current size, so the inspector values are replaced;
	/// SetMaxMapPos resets the panel to this captured size before any per-map shrink.
	/// </summary>
	public float minMapInitX;
	public float minMapInitY;
	public GameObject gobjMapMin;
	public GameObject gobjMapMax;
	public UIButton btnToMax;
	public UIButton btnToMin;


	/// <summary>
	/// Template sprites: SetPlayerPointState copies only their spriteName onto point icons, plus
	/// their width and height for raid-monster states.
	/// </summary>
	public UISprite iconSetMPlayer;
	public UISprite iconSetTeammate;
	public UISprite iconSetTeammateWithC4;
	public UISprite iconSetDead;
	public UISprite iconSetRaidmonNormal;
	public UISprite iconSetRaidmonBoss;
	public UISprite iconSetRaidCave;
	public UISprite iconSetRaidCoreTeamMate;
	public UISprite iconSetRaidCoreEnermy;
	public UISprite iconSetRaidTowerTeammate;
	public UISprite iconSetRaidTowerEnermy;
    public EOtherShowType showOtherType = EOtherShowType.SelfTeam;
    /// <summary>
    /// World-to-minimap scale: a world x or z of 10 becomes 56 pixels; it also feeds rateMax.
    /// </summary>
    public float rate = 5.6f;
	/// <summary>
	/// Pixels by which an icon clamped to the minimap edge is pulled back toward the centre player,
	/// so it sits just inside the border.
	/// </summary>
	public int xishu = 11;
	/// <summary>
	/// Clip-region size of the scroll view, rounded in Init; WorldPos2MapPos uses half of each
	/// value (integer division) as the minimap's visible extent.
	/// </summary>
	private int pixWidth;
	private int pixHeight;
	/// <summary>
	/// Holds the left and top edge of the clip region around this transform's local position, with
	/// its width and height.
	/// </summary>
	private Rect rectMinmap;
	private FightPlayerData selfInfo;
	private bool hasInit = false;
	/// <summary>
	/// Reused buffer: a refresh fills it through GetPlayerList and BKOPlayerHandler and clears it
	/// at the end. The cleanup pass uses it to decide which icons stay visible.
	/// </summary>
	private List<FightPlayerData> playerList = new List<FightPlayerData>();
	/// <summary>
	/// One icon per player data object. An icon is created on first sight and kept while hidden,
	/// and is destroyed only when the manager no longer returns a player for that owner ID.
	/// </summary>
	private Dictionary<FightPlayerData,GameObject> dicPlayerPoints = new Dictionary<FightPlayerData, GameObject> ();
	/// <summary>
	/// Keys to drop are gathered here and removed after the loop, because removing from a
	/// Dictionary while enumerating it throws.
	/// </summary>
	private List<FightPlayerData> gPlayerToRemove = new List<FightPlayerData> ();
    /// <summary>
    /// Update draws only on frames whose Time.frameCount is a multiple of this value; with 3,
    /// frames 3, 6 and 9 draw and the frames between return early.
    /// </summary>
    private int refreshRate = 3;

	private EMapType mapUIType;
	/// <summary>
	/// Besides storing the mode, the setter shows the matching map root and the button that leads
	/// to the other mode. A value other than Min or Max is stored but changes no objects. SetParent
	/// and WorldPos2MapPos read this mode, so icons move to the new root on the next refresh.
	/// </summary>
	internal EMapType _MapUIType {
		get {
			return mapUIType;
		}
		set {
			mapUIType = value;
			if (mapUIType == EMapType.Min) {
				btnToMax.gameObject.SetActive(true);
				btnToMin.gameObject.SetActive(false);
				gobjMapMax.SetActive(false);
				gobjMapMin.SetActive(true);
			}
			else if (mapUIType == EMapType.Max) {
				btnToMax.gameObject.SetActive(false);
				btnToMin.gameObject.SetActive(true);
				gobjMapMax.SetActive(true);
				gobjMapMin.SetActive(false);
			}
		}
	}	

    
    /// <summary>
    /// Created on first need by GetGObjC4Map and reused afterwards.
    /// </summary>
    private GameObject gobjMapC4;


	void Awake()
	{
		// Init needs the local player's data, so it runs whenever client data arrives; after it
		// has succeeded once, it returns at once.
		EventNotify.Add(EventID.ClientDataResponse,Init);
        // Multiplies the current scale, so the prefab's own scale is kept as the base for the
        // adaption factor.
        transform.localScale *= UIAdaption.UIAdaption.Scale;
	}

    public void SetEnable(bool enable)
    {
        if (enable)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    #region 刷新点
    void Update () 
	{
		// Until Init has found the local player, no textures or sizes are set up and nothing is
		// drawn.
		if(!hasInit)
			return;

		if (FightPlayerDataManager.Inst.GetListCount () <= 0)
			return;

		// Fetched before the frame gate so that ShowWarningBlink, which places markers relative to
		// selfInfo, has it even on frames that skip drawing.
		if(selfInfo==null)
		{
			selfInfo=FightPlayerDataManager.Inst.GetPlayer(_SelfID);
		}

        if (Time.frameCount % refreshRate != 0)
            return;

        // Fetched again on every refresh, not only when null, so the latest object the manager
        // returns for the local ID is used.
        selfInfo = FightPlayerDataManager.Inst.GetPlayer(_SelfID);

        // The centre player: every other position in this refresh is computed relative to it. Past
        // the branch below it is never null, because each branch returns before leaving it unset.
        FightPlayerData mTargetPlayer = null;

        FightPlayerData watchTarget = GetCurWatchTarget();
		// In watch mode the watched player is centred and drawn with the teammate icon; otherwise
		// the local player is centred with the own-player icon.
		if(IsInWatchMode())
		{
            // The whole refresh stops here, so while this holds, no icon is moved, hidden or
            // destroyed.
            if(watchTarget == null || watchTarget.isDead || InWatchKillerOrSelfDie())
            {
				return;
            }
            else
            {
                bool firstAdded;
                GameObject gobj = GetGObjPointInMap(watchTarget, out firstAdded);
                gobj.SetActive(true);
                SetPlayerPointState(gobj, EPlayerPointState.Teammate);
                SetParent(gobj);

                mTargetPlayer = watchTarget;

                Vector3 targetPos = GetPlayerPos(watchTarget);
                Quaternion zhanqRotate = GetPlayerRotate(watchTarget);

                // Button handlers clear needLerp, so after a mode switch the centre point snaps
                // once instead of easing from its position in the other mode; easing is switched
                // back on after that refresh.
                if (needLerp)
                {
                    // Both arguments are the watched player's position, so in Min mode the result
                    // is their scaled world position, which always passes the in-range check.
                    gobj.transform.localPosition = Vector3.Lerp(gobj.transform.localPosition, WorldPos2MapPos(targetPos, targetPos), Time.deltaTime * valLerpMove);
                    // World yaw becomes UI z rotation with the sign flipped; for example, a yaw of
                    // 90° gives a z rotation of -90°.
                    gobj.transform.localRotation = Quaternion.Slerp(gobj.transform.localRotation, Quaternion.Euler(0, 0, -1 * zhanqRotate.eulerAngles.y), Time.deltaTime * valLerpRotate);
                }
                else
                {
                    gobj.transform.localPosition = WorldPos2MapPos(targetPos, targetPos);
                    gobj.transform.localRotation = Quaternion.Euler(0, 0, -1 * zhanqRotate.eulerAngles.y);
                    needLerp = true;
                }


                // Moving the map texture by the negative of the centre point's position keeps the
                // centre point over the view's origin; for example, a point at (280, 140) puts the
                // texture at (-280, -140).
                gUITxuMinmap.transform.localPosition = -1 * gobj.transform.localPosition;
                // Rotating the map root against the point's rotation turns the map, so the centre
                // player's heading stays fixed on screen.
                gGobjMapRoot.transform.localEulerAngles = -1 * gobj.transform.localEulerAngles;
            }
		}
		else
		{
			// Without local player data there is no centre, so the refresh stops.
			if(selfInfo==null)return;

            mTargetPlayer = selfInfo;

			bool firstAdded ;
			GameObject gobj=GetGObjPointInMap(selfInfo, out firstAdded);
			BattleRadioMapItem offsetcom=gobj.GetComponent<BattleRadioMapItem>();
			gobj.SetActive(true);
			SetParent(gobj);
			SetPlayerPointState(gobj,EPlayerPointState.MPlayer);
			// A newly created point snaps into place instead of easing from the prefab's default
			// position.
			offsetcom.needLerp = !firstAdded;

			// A dead local player's point and the map stay where they were last drawn.
			if(selfInfo.curHp>0)
			{
				Vector3 pos = GetPlayerPos(selfInfo);
				Quaternion zhanqRotate = GetPlayerRotate(selfInfo);

                if (offsetcom.needLerp)
                {
                    gobj.transform.localPosition = Vector3.Lerp(gobj.transform.localPosition, WorldPos2MapPos(pos, pos), Time.deltaTime * valLerpMove);
                    gobj.transform.localRotation = Quaternion.Slerp(gobj.transform.localRotation , Quaternion.Euler(0, 0, -1 * zhanqRotate.eulerAngles.y), Time.deltaTime * valLerpRotate);
                }
                else
                {
                    gobj.transform.localPosition = WorldPos2MapPos(pos, pos);
                    gobj.transform.localEulerAngles = new Vector3 (0, 0, -1 * zhanqRotate.eulerAngles.y);
                }

                gUITxuMinmap.transform.localPosition = -1 * gobj.transform.localPosition;
                gGobjMapRoot.transform.localEulerAngles = -1 * gobj.transform.localEulerAngles;
            }

		}



        // Refills the shared buffer according to showOtherType; TargetTeam uses the centre
        // player's team, which is always set by this point.
        if (showOtherType == EOtherShowType.AllTeam)
        {
            FightPlayerDataManager.Inst.GetPlayerList(ref playerList, FightTeam.All, false, false, false, true);
        }
        else if (showOtherType == EOtherShowType.SelfTeam)
        {
            FightPlayerDataManager.Inst.GetPlayerList(ref playerList, _SelfTeam, false, true, false, true);
        }
        else if (showOtherType == EOtherShowType.TargetTeam)
        {
            FightPlayerDataManager.Inst.GetPlayerList(ref playerList, mTargetPlayer.team, false, true, false, true);
        }


        // In BKO mode extra attackers are appended to the list, so the loop below draws them like
        // everyone else.
        if (IsInBKOMode())
        {
            BKOPlayerHandler();
        }



        for (int i = 0; i < playerList.Count; i++) 
		{
            FightPlayerData player = playerList[i];

            // The centre player is skipped because its point was placed above. Players without a
            // controller are skipped too, since position and rotation come from the controller.
            if (player == null || mTargetPlayer == null || player.ownerID == mTargetPlayer.ownerID)
                continue;

			Combat.Controller.BasicController controller = Combat.Controller.BasicController.Get (player.ownerID);
			if(controller == null)
				continue;

			bool firstAdd;
			GameObject gCurPoint=GetGObjPointInMap(player, out firstAdd);
			BattleRadioMapItem offsetCom=gCurPoint.GetComponent<BattleRadioMapItem>();
			gCurPoint.SetActive(true);
			SetParent(gCurPoint);
			// The first sighting snaps into place; later refreshes ease.
			offsetCom.needLerp = !firstAdd;

            // Raid monsters pick an icon by grade, and cores and towers also by team: TeamA gets
            // the teammate icon and TeamB the enemy one. Other teams leave the icon as it was.
            if (player.mIsRaidMon)
            {
                RaidMonData rmData = player as RaidMonData;
                ERaidMonGrade rmGrade = rmData.GetGrade();
                if (rmGrade == ERaidMonGrade.Normal)
                {
                    SetPlayerPointState(gCurPoint, EPlayerPointState.RaidMonNormal);
                }
                else if(rmGrade == ERaidMonGrade.SummerCave)
                {
                    SetPlayerPointState(gCurPoint, EPlayerPointState.RaidMonCave);
                }
                else if (rmGrade == ERaidMonGrade.Core)
                {
                    if(rmData.team == FightTeam.TeamA)
                    {
                        SetPlayerPointState(gCurPoint, EPlayerPointState.RaidMonCoreTeammate);
                    }
                    else if(rmData.team == FightTeam.TeamB)
                    {
                        
                        SetPlayerPointState(gCurPoint, EPlayerPointState.RaidMonCoreEnermy);
                    }
                }
                else if (rmGrade == ERaidMonGrade.EngTowerATK || rmGrade == ERaidMonGrade.EngTowerHP)
                {
                    if (rmData.team == FightTeam.TeamA)
                    {
                        SetPlayerPointState(gCurPoint, EPlayerPointState.RaidMonTowerTeammate);
                    }
                    else if (rmData.team == FightTeam.TeamB)
                    {
                        SetPlayerPointState(gCurPoint, EPlayerPointState.RaidMonTowerEnermy);
                    }
                }
                else if (rmGrade == ERaidMonGrade.Boss)
                {
                    SetPlayerPointState(gCurPoint, EPlayerPointState.RaidMonBoss);
                }
                // The death state is applied after the grade icon, so each refresh sets the grade
                // icon first. A dead cave then turns black (the cave icon sets it back to white
                // while alive), and any other dead monster becomes fully transparent.
                if (rmData.isDead)
                {
                    if (rmGrade == ERaidMonGrade.SummerCave)
                    {
                        SetPlayerPointState(gCurPoint, EPlayerPointState.RaidMonCaveDie);
                    }
                    else
                    {
                        SetPlayerPointState(gCurPoint, EPlayerPointState.RaidMonDie);
                    }
                }
            }
            else
            {
                if (player.isDead)
                {
                    SetPlayerPointState(gCurPoint, EPlayerPointState.Die);
                }
                else
                {
                    // The C4 carrier gets the C4 icon whatever its team, ahead of the team checks.
                    if (player.ownerID == PhotonTool.round.c4Owner)
                    {
                        SetPlayerPointState(gCurPoint, EPlayerPointState.TeammateWithC4);
                    }
                    else if ((showOtherType == EOtherShowType.SelfTeam && player.team == _SelfTeam) ||
                            (showOtherType == EOtherShowType.TargetTeam && player.team == mTargetPlayer.team) ||
                            (showOtherType == EOtherShowType.AllTeam && player.team == _SelfTeam))
                    {
                        SetPlayerPointState(gCurPoint, EPlayerPointState.Teammate);
                    }
                    else if (player.team != _SelfTeam)
                    {
                        SetPlayerPointState(gCurPoint, EPlayerPointState.OtherTeam);
                    }
                }

            }

            // In Min mode the centre position decides whether this player is inside the visible
            // range or clamped to its edge; in Max mode WorldPos2MapPos ignores it.
            Vector3 pos = GetPlayerPos(mTargetPlayer);
			if(offsetCom.needLerp)
			{
			    // Other players ease at a fixed factor of 20 per second, not valLerpMove.
			    // Positions are relative to mTargetPlayer, the player at the centre.
			    gCurPoint.transform.localPosition = Vector3.Lerp(gCurPoint.transform.localPosition, WorldPos2MapPos(pos, GetPlayerPos(player)) , Time.deltaTime * 20);
			}
			else
			{
			    // First sighting: placed directly.
			    gCurPoint.transform.localPosition = WorldPos2MapPos(pos, GetPlayerPos(player));
			}
			// Other players' rotation is set directly, without easing.
			gCurPoint.transform.localEulerAngles = new Vector3(0, 0, -1 * GetPlayerRotate(player).eulerAngles.y);
        }


		if(IsInBlastMode())
		{
			//c4显示
			if(IsShowC4())//判断是否显示c4
			{
				// Only TeamB sees the C4 icon, and only while the C4 state is OnGround; otherwise
				// the icon is hidden but kept for reuse.
				GameObject gobj=GetGObjC4Map();
				// Reparented on each refresh like player points, so it follows mode switches.
				SetParent(gobjMapC4);
				if(GetC4State() == EC4State.OnGround)
				{
					gobj.transform.localPosition = WorldPos2MapPos(GetPlayerPos(mTargetPlayer),GetC4PosWorld());
					gobj.SetActive (true);
				}
				else
				{
					gobj.SetActive (false);
				}
			}
			
			// IsShowBombPoint returns true, so in blast modes both sites are placed on every
			// refresh.
			if(IsShowBombPoint())
			{
				Vector3 bpa = GetBombPointAWorldPos();
				Vector3 bpb = GetBombPointBWorldPos();
				
				GameObject bpa_gobj = GetGobjMapBombPointA();
				SetParent(bpa_gobj);
				// Sites are placed relative to the centre player, so in Min mode a distant site is
				// clamped to the edge like a player.
				bpa_gobj.transform.localPosition = WorldPos2MapPos(GetPlayerPos(mTargetPlayer),GetBombPointAWorldPos());
				
				GameObject bpb_gobj = GetGobjMapBombPointB();
				SetParent(bpb_gobj);
				bpb_gobj.transform.localPosition = WorldPos2MapPos(GetPlayerPos(mTargetPlayer),GetBombPointBWorldPos());
				
				//判断当前对应bp闪烁问题;
				EBombPoint bp = GetCurBuryedBombPoint();
				// StartBlink is called again on every refresh while a bomb is buried; within this
				// class only ResetMap stops the blinking.
				if(bp == EBombPoint.A)
				{
					StartShankGObj(bpa_gobj);
				}else if(bp==EBombPoint.B)
				{
					StartShankGObj(bpb_gobj);
				}
			}
		}
        // Turns easing back on for the watch-mode centre point after a button's one-time snap.
        needLerp = true;

		// Cleanup pass over all icons, whether or not they were drawn this refresh.
		foreach(var pair in dicPlayerPoints)
		{
			// If the manager no longer returns a player for the owner ID, the icon is destroyed
			// and its key queued for removal.
			if(FightPlayerDataManager.Inst.GetPlayer(pair.Key.ownerID)==null)
			{
				gPlayerToRemove.Add(pair.Key);
				Object.DestroyObject(dicPlayerPoints[pair.Key]);
			}
			else
			{
				// A player who is still known but missing from this refresh's list is only hidden,
				// so their icon and entry are reused if they reappear.
				if(!playerList.Contains(pair.Key))
				{
					dicPlayerPoints[pair.Key].SetActive(false);//not delete playerdata,it still in points
				}
			}
		}
		
		// The queued removals are applied only now, after the enumeration has finished.
		if(gPlayerToRemove.Count>0)
		{
			foreach(var playerData in gPlayerToRemove )
			{
				dicPlayerPoints.Remove(playerData);
			}
			gPlayerToRemove.Clear();
		}

	    // Clearing the buffer keeps the next refresh's list from mixing with this one.
	    playerList.Clear();
    }

	//bko游戏单独处理，把超出界限的玩家(攻方)算入防守方视野
    private void BKOPlayerHandler()
    {
		// Without the controller list or the out points there is nothing to check.
		if(Combat.Controller.BasicController.allPlayer == null || GameProData.Inst().bkoDataManager.outPoints == null)
			return;
		
        Combat.Controller.FightController fCtrl = Combat.CombatManager.Inst.GetCurFightCtrlTarget();
        // The extra attackers are added only for a TeamA viewer, or when there is no current fight
        // target at all.
        if (fCtrl != null && fCtrl.player.team != FightTeam.TeamA)
            return;

        // Each TeamB fight controller near any out point is appended. The Contains check keeps a
        // player who is near several points, or already listed, from being added twice.
        for (int i = 0; i < Combat.Controller.BasicController.allPlayer.Count; i++)
		{
			Combat.Controller.FightController controller = Combat.Controller.BasicController.allPlayer[i] as Combat.Controller.FightController;
			if (controller != null && controller.player.team == FightTeam.TeamB)
			{
				for (int j = 0; j < GameProData.Inst().bkoDataManager.outPoints.Length; j++)
				{
					BKOOutPoint outPoint = GameProData.Inst().bkoDataManager.outPoints[j];

					if (controller.IsNearBKOOutPoint(outPoint))
					{
						FightPlayerData playerData = controller.player.GetData();
						
						if (!playerList.Contains(playerData))
						{
							playerList.Add(playerData);
						}
					}
				}
			}
		}
        
	}

    #endregion

    #region 地图PointObj操作

    private void SetParent(GameObject gobj)
	{
		// Icons move between the minimap point root and the full-map texture on each refresh, so a
		// mode switch carries them over; any other mode leaves the parent unchanged.
		if(_MapUIType==EMapType.Min)
			gobj.transform.parent = gGobjPointsRoot.transform;
		else if(_MapUIType==EMapType.Max)
			gobj.transform.parent = gUITxuMaxmap.transform;
	}

	private bool IsShowBombPoint()
	{
		return true;
	}

	private GameObject GetGObjC4Map()
	{
		// Created once from the prefab under the point root and reused afterwards.
		if(gobjMapC4==null)
		{
			gobjMapC4=NGUITools.AddChild(gGobjPointsRoot,Resources.Load<GameObject>("Prefabs/MinMaps/icon_c4"));
		}
		return gobjMapC4;
	}
	
	/// <summary>
	/// 获取对应player的显示obj
	/// </summary>
	/// <returns>The gobj point in minmap radio.</returns>
	private GameObject GetGObjPointInMap(FightPlayerData player,out bool firstAdd)
	{
		// Returns the icon stored for this data object, creating it from the icon_player prefab on
		// first request. firstAdd reports the creation so callers can skip easing; a null player
		// yields null with firstAdd false.
		GameObject gPoint=null;
        if (player == null)
        {
            firstAdd = false;
            return gPoint;
        }
		if(dicPlayerPoints.ContainsKey(player))
		{
			gPoint= dicPlayerPoints[player];
			firstAdd=false;
		}
		else
		{
			string rd_path="Prefabs/MinMaps/";
			rd_path+="icon_player";
			// New icons always start under the minimap point root; SetParent moves them when the
			// full map is shown.
			gPoint=NGUITools.AddChild(gGobjPointsRoot,Resources.Load<GameObject>(rd_path));
			
			dicPlayerPoints.Add(player,gPoint);
			// The name shows which player owns the icon in the hierarchy.
			gPoint.name=player.playerName;
			firstAdd=true;
		}
		return gPoint;
	}

	public void ShowWarningBlink(Vector3 worldPos,float durTime)
	{
		// One-off marker: it is placed once relative to the local player in the current mode and
		// is not repositioned afterwards.
		GameObject gobjWarning = NGUITools.AddChild(gGobjPointsRoot,Resources.Load<GameObject>("Prefabs/MinMaps/MapWarning"));
		SetParent(gobjWarning);
		gobjWarning.transform.localPosition = WorldPos2MapPos( GetPlayerPos(selfInfo),worldPos);

		UILifeTimer timer = GTool.GetOrAddCom<UILifeTimer>(gobjWarning);
		timer.SetMaxTime(durTime);
		timer.StartLife();
		// When the timer reaches durTime, the marker destroys itself; nothing else keeps a
		// reference to it.
		timer.onLifeTimeEnd = delegate(GameObject a) 
		{
			Object.DestroyObject(gobjWarning);
		};
	}

    
	/// <summary>
	/// 根据player类型给出不同的显示图片
	/// </summary>
	/// <param name="gobjPoint">Gobj point.</param>
	/// <param name="state">State.</param>
	private void SetPlayerPointState(GameObject gobjPoint,EPlayerPointState state)
	{
		// The eye child is enabled only by the own-player state and the c4 child only by the
		// carrier state. Player states take the sprite's pixel-perfect size, while raid-monster
		// states copy the template's width and height.
		UISprite com_us=gobjPoint.GetComponent<UISprite>();
		GameObject gobj_eye=GTool.GetGameObjectInChildByPathSimple(gobjPoint,"eye");
		GameObject gobj_c4=GTool.GetGameObjectInChildByPathSimple(gobjPoint,"c4");
        switch (state)
        {
            case EPlayerPointState.MPlayer:
                com_us.spriteName = iconSetMPlayer.spriteName;
                com_us.MakePixelPerfect();
                gobj_eye.SetActive(true);
                gobj_c4.SetActive(false);
                break;

            case EPlayerPointState.Teammate:
                com_us.spriteName = iconSetTeammate.spriteName;
                com_us.MakePixelPerfect();
                gobj_eye.SetActive(false);
                gobj_c4.SetActive(false);
                break;

            case EPlayerPointState.TeammateWithC4:
                com_us.spriteName = iconSetTeammateWithC4.spriteName;
                com_us.MakePixelPerfect();
                gobj_eye.SetActive(false);
                gobj_c4.SetActive(true);
                break;

            case EPlayerPointState.Die:
                com_us.spriteName = iconSetDead.spriteName;
                com_us.MakePixelPerfect();
                gobj_eye.SetActive(false);
                gobj_c4.SetActive(false);
                break;

            case EPlayerPointState.OtherTeam:
                com_us.spriteName = iconSetTeammateWithC4.spriteName;
                com_us.MakePixelPerfect();
                gobj_eye.SetActive(false);
                gobj_c4.SetActive(false);
                break;

            case EPlayerPointState.RaidMonNormal:
                com_us.spriteName = iconSetRaidmonNormal.spriteName;
                com_us.SetDimensions(iconSetRaidmonNormal.width, iconSetRaidmonNormal.height);
                gobj_eye.SetActive(false);
                gobj_c4.SetActive(false);
                break;

            case EPlayerPointState.RaidMonCave:
                com_us.spriteName = iconSetRaidCave.spriteName;
                com_us.color = Color.white;
                com_us.SetDimensions(iconSetRaidCave.width, iconSetRaidCave.height);
                gobj_eye.SetActive(false);
                gobj_c4.SetActive(false);
                break;

            case EPlayerPointState.RaidMonCoreTeammate:
                com_us.spriteName = iconSetRaidCoreTeamMate.spriteName;
                com_us.SetDimensions(iconSetRaidCoreTeamMate.width, iconSetRaidCoreTeamMate.height);
                gobj_eye.SetActive(false);
                gobj_c4.SetActive(false);
                break;
            case EPlayerPointState.RaidMonCoreEnermy:
                com_us.spriteName = iconSetRaidCoreEnermy.spriteName;
                com_us.SetDimensions(iconSetRaidCoreEnermy.width, iconSetRaidCoreEnermy.height);
                gobj_eye.SetActive(false);
                gobj_c4.SetActive(false);
                break;

            case EPlayerPointState.RaidMonTowerTeammate:
                com_us.spriteName = iconSetRaidTowerTeammate.spriteName;
                com_us.SetDimensions(iconSetRaidTowerTeammate.width, iconSetRaidTowerTeammate.height);
                gobj_eye.SetActive(false);
                gobj_c4.SetActive(false);
                break;

            case EPlayerPointState.RaidMonTowerEnermy:
                com_us.spriteName = iconSetRaidTowerEnermy.spriteName;
                com_us.SetDimensions(iconSetRaidTowerEnermy.width, iconSetRaidTowerEnermy.height);
                gobj_eye.SetActive(false);
                gobj_c4.SetActive(false);
                break;
            case EPlayerPointState.RaidMonDie:
                // Hides a dead monster by alpha alone, leaving the sprite and the children as they
                // were.
                com_us.alpha = 0;
                break;
            case EPlayerPointState.RaidMonCaveDie:
                // Darkens the cave icon; the cave state's white colour restores it.
                com_us.color = Color.black;
                break;
            case EPlayerPointState.RaidMonBoss:
                com_us.spriteName = iconSetRaidmonBoss.spriteName;
                com_us.SetDimensions(iconSetRaidmonBoss.width, iconSetRaidmonBoss.height);
                gobj_eye.SetActive(false);
                gobj_c4.SetActive(false);
                break;
            default:
                break;
        }
	}


	#endregion

	/// <summary>
	/// 初始化
	/// </summary>
	private void Init(object[] data)
	{
		// Event-handler form; the payload is ignored.
		Init ();

	}

	public void Init()
	{
        // A successful Init sets hasInit, so later events or calls return here and handlers are
        // not registered twice.
        if (hasInit)
        {
            return;
        }

        // Captured before SetMaxMapPos, which resets the panel to this size.
        minMapInitX = minMapUIPanel.width;
        minMapInitY = minMapUIPanel.height;

		selfInfo=FightPlayerDataManager.Inst.GetPlayer(_SelfID);

		// Without the local player nothing is set up and hasInit stays false, so a later
		// ClientDataResponse or call tries again.
		if(selfInfo!=null)
		{
			pixHeight=Mathf.RoundToInt(view.GetComponent<UIPanel>().baseClipRegion.w);
			pixWidth=Mathf.RoundToInt(view.GetComponent<UIPanel>().baseClipRegion.z);
			// Half sizes use integer division, so an odd width of 201 gives a half of 100.
			rectMinmap=new Rect(transform.localPosition.x-pixWidth/2,transform.localPosition.y+pixHeight/2,pixWidth,pixHeight);

            // The map entry is looked up by the current fight map name, and its scene name selects
            // the texture minimap_<scene>. If there is no entry, the textures and rateMax stay
            // unset but initialisation still completes.
            XmlMap xmlMap = XmlsManager.Inst.xmlMap.getDataByName(GameProData.Inst().fightMapName);
            if (xmlMap != null)
            {
                string pathTxu = "minimap_" + xmlMap.ScenceName;
                Texture txu = Resources.Load<Texture>("Txus/MinMaps/" + pathTxu);
                gUITxuMinmap.mainTexture = txu;
                gUITxuMinmap.MakePixelPerfect();

                gUITxuMaxmap.mainTexture = txu;
                SetMaxMapPos(gUITxuMaxmap, xmlMap.id);

                // The min button's widget is stretched over the full map, so clicking anywhere on
                // it returns to the minimap. Its height is capped at 450: a map 604 pixels high
                // gives a button 450 pixels high.
                UIWidget widget = btnToMin.GetComponent<UIWidget>();
                widget.pivot = UIWidget.Pivot.TopLeft;
                widget.width = gUITxuMaxmap.width;
                widget.height = gUITxuMaxmap.height > 450 ? 450 : gUITxuMaxmap.height;

                // The cast makes this float division; with rate 5.6, a full-map widget 452 wide
                // and a texture 1024 wide, rateMax = 452 / 1024 × 5.6 ≈ 2.47 pixels per world
                // unit.
                rateMax = (float)gUITxuMaxmap.width / txu.width * rate;
            }
            // Registered only on a successful init, like the button handlers below.
            FightEventManager.Instance.AddListener("88", ResetMap);

			hasInit = true;

			
			btnToMax.onClick.Add (new EventDelegate(Btn_ToMax));
			btnToMin.onClick.Add (new EventDelegate(Btn_ToMin));
			
			// Starts in minimap mode, which also sets the visible buttons and roots.
			_MapUIType = EMapType.Min;
		}
		else{
			Debug.LogWarning("Try init MinMap,but selfinfo is null!");
		}

    }

    //设置地图的缩放大小和中点位置
    private void SetMaxMapPos(UITexture mapTxu,  int mapId)
    {
        // The panel is restored to its captured size first, so only maps 121, 126 and 130 end up
        // with a halved panel and a moved max-button collider. Each listed id sets the full-map
        // texture's width, height and position; ids with no branch keep the current values.
        minMapUIPanel.SetRect(0, 0, minMapInitX, minMapInitY);

        if (mapId == 101 || mapId == 119)
        {
            mapTxu.width = 452;
            mapTxu.height = 484;
            mapTxu.transform.localPosition = new Vector3(96f, -147f, 0);
        }
        if (mapId == 106)
        {
            mapTxu.width = 430;
            mapTxu.height = 430;
            mapTxu.transform.localPosition = new Vector3(117f, -116, 0);
        }
        else if (mapId == 107 || mapId == 127)
        {
            mapTxu.width = 174;
            mapTxu.height = 552;
            mapTxu.transform.localPosition = new Vector3(-16f, -168f, 0);
        }
        else if (mapId == 104)
        {
            mapTxu.width = 538;
            mapTxu.height = 390;
            mapTxu.transform.localPosition = new Vector3(1f, -164f, 0);
            // Only this map also rotates the full-map texture by -90°.
            mapTxu.transform.localEulerAngles = new Vector3(0, 0, -90);
        }
        else if (mapId == 105)
        {
            mapTxu.width = 410;
            mapTxu.height = 399;
            mapTxu.transform.localPosition = new Vector3(104f, -99f, 0);
        }
        else if (mapId == 102)
        {
            mapTxu.width = 322;
            mapTxu.height = 478;
            mapTxu.transform.localPosition = new Vector3(62f, -136f, 0);
        }
        else if (mapId == 103)
        {
            mapTxu.width = 504;
            mapTxu.height = 362;
            mapTxu.transform.localPosition = new Vector3(155f, -81f, 0);
        }
        else if (mapId == 108)
        {
            mapTxu.width = 372;
            mapTxu.height = 512;
            mapTxu.transform.localPosition = new Vector3(90f, -156, 0);
        }
        else if (mapId == 109)
        {
            mapTxu.width = 161;
            mapTxu.height = 554;
            mapTxu.transform.localPosition = new Vector3(-19f, -178f, 0);
        }
        else if (mapId == 110)
        {
            mapTxu.width = 454;
            mapTxu.height = 604;
            mapTxu.transform.localPosition = new Vector3(130f, -203, 0);
        }
        else if (mapId == 111)
        {
            mapTxu.width = 117;
            mapTxu.height = 640;
            mapTxu.transform.localPosition = new Vector3(27f, -221f, 0);
        }
        else if (mapId == 112)
        {
            mapTxu.width = 512;
            mapTxu.height = 444;
            mapTxu.transform.localPosition = new Vector3(98f, -69, 0);
        }
        else if (mapId == 114)
        {
            mapTxu.width = 550;
            mapTxu.height = 550;
            mapTxu.transform.localPosition = new Vector3(198, -221, 0);
        }
        else if (mapId == 116)
        {
            mapTxu.width = 327;
            mapTxu.height = 592;
            mapTxu.transform.localPosition = new Vector3(68f, -195, 0);
        }
        else if (mapId == 117)
        {
            mapTxu.width = 550;
            mapTxu.height = 550;
            mapTxu.transform.localPosition = new Vector3(85f, -186, 0);
        }
        else if (mapId == 118)
        {
            mapTxu.width = 636;
            mapTxu.height = 578;
            mapTxu.transform.localPosition = new Vector3(115f, -199, 0);
        }
        else if (mapId == 120)
        {
            mapTxu.width = 550;
            mapTxu.height = 550;
            mapTxu.transform.localPosition = new Vector3(198, -221, 0);
        }
        else if (mapId == 121)
        {
            mapTxu.width = 250;
            mapTxu.height = 250;
            mapTxu.transform.localPosition = new Vector3(20f, -2, 0);
            // Halves the panel and the max button's collider from the captured size; a 200 × 200
            // panel becomes 100 × 100, and the collider centre moves to (-50, 50).
            minMapUIPanel.SetRect(-minMapInitX / 4, minMapInitX / 4, minMapInitX / 2, minMapInitY / 2);
            BoxCollider boxCollider = (BoxCollider)btnToMax.collider;
            boxCollider.center = new Vector3(-minMapInitX / 4, minMapInitY / 4, 0);
            boxCollider.size = new Vector3(minMapInitX / 2, minMapInitY / 2, 0);
        }
        else if (mapId == 122)
        {
            mapTxu.width = 174;
            mapTxu.height = 552;
            mapTxu.transform.localPosition = new Vector3(40, -168f, 0);
        }
        else if (mapId == 123)
        {
            mapTxu.width = 313;
            mapTxu.height = 573;
            mapTxu.transform.localPosition = new Vector3(62f, -174f, 0);
        }
        else if (mapId == 124)
        {
            mapTxu.width = 284;
            mapTxu.height = 630;
            mapTxu.transform.localPosition = new Vector3(20f, -178f, 0);
        }
        else if (mapId == 126 || mapId == 130)
        {
            mapTxu.width = 226;
            mapTxu.height = 366;
            mapTxu.transform.localPosition = new Vector3(20f, -39f, 0);
            minMapUIPanel.SetRect(-minMapInitX / 4, minMapInitX / 4, minMapInitX / 2, minMapInitY / 2);
            BoxCollider boxCollider = (BoxCollider)btnToMax.collider;
            boxCollider.center = new Vector3(-minMapInitX / 4, minMapInitY / 4, 0);
            boxCollider.size = new Vector3(minMapInitX / 2, minMapInitY / 2, 0);
        }
        else if (mapId == 128)
        {
            mapTxu.width = 710;
            mapTxu.height = 561;
            mapTxu.transform.localPosition = new Vector3(161, -164, 0);
        }
        else if (mapId == 129)
        {
            mapTxu.width = 674;
            mapTxu.height = 533;
            mapTxu.transform.localPosition = new Vector3(161, -155, 0);
        }
        else if (mapId == 131)
        {
            mapTxu.width = 514;
            mapTxu.height = 443;
            mapTxu.transform.localPosition = new Vector3(133, -140, 0);
        }
        else if (mapId == 132)
        {
            mapTxu.width = 404;
            mapTxu.height = 426;
            mapTxu.transform.localPosition = new Vector3(119, -135, 0);
        }
        else if (mapId == 133)
        {
            mapTxu.width = 502;
            mapTxu.height = 484;
            mapTxu.transform.localPosition = new Vector3(83f, -172, 0);
        }
        else if (mapId == 134)
        {
            mapTxu.width = 590;
            mapTxu.height = 383;
            mapTxu.transform.localPosition = new Vector3(209f, -143, 0);
        }
        else if (mapId == 135)
        {
            mapTxu.width = 504;
            mapTxu.height = 632;
            mapTxu.transform.localPosition = new Vector3(150, -193f, 0);
        }
        else if (mapId == 136)
        {
            mapTxu.width = 657;
            mapTxu.height = 662;
            mapTxu.transform.localPosition = new Vector3(209, -206f, 0);
        }
        else if (mapId == 137)
        {
            mapTxu.width = 280;
            mapTxu.height = 392;
            mapTxu.transform.localPosition = new Vector3(55f, -199f, 0);
        }
        else if (mapId == 139)
        {
            mapTxu.width = 582;
            mapTxu.height = 504;
            mapTxu.transform.localPosition = new Vector3(183f, -143f, 0);
        }
        else if (mapId == 138)
        {
            mapTxu.width = 312;
            mapTxu.height = 498;
            mapTxu.transform.localPosition = new Vector3(57, -123f, 0);
        }
        else if (mapId == 140)
        {
            mapTxu.width = 412;
            mapTxu.height = 432;
            mapTxu.transform.localPosition = new Vector3(96, -147, 0);
        }
        else if (mapId == 141)
        {
            mapTxu.width = 312;
            mapTxu.height = 498;
            mapTxu.transform.localPosition = new Vector3(57f, -200f, 0);
        }
        else if (mapId == 142)
        {
            mapTxu.width = 512;
            mapTxu.height = 512;
            mapTxu.transform.localPosition = new Vector3(198, -221, 0);
        }
        else if (mapId == 143)
        {
            mapTxu.width = 340;
            mapTxu.height = 188;
            mapTxu.transform.localPosition = new Vector3(95f, -168, 0);
        }
        else if (mapId == 144)
        {
            mapTxu.width = 542;
            mapTxu.height = 542;
            mapTxu.transform.localPosition = new Vector3(174, -230, 0f);
        }
        else if (mapId == 145)
        {
            mapTxu.width = 285;
            mapTxu.height = 618;
            mapTxu.transform.localPosition = new Vector3(104, -225, 0);
        }
        else if (mapId == 146)
        {
            mapTxu.width = 560;
            mapTxu.height = 664;
            mapTxu.transform.localPosition = new Vector3(203, -287, 0f);
        }
        else if (mapId == 147)
        {
            mapTxu.width = 228;
            mapTxu.height = 495;
            mapTxu.transform.localPosition = new Vector3(68f, -195, 0);
        }
        else if (mapId == 148)
        {
            mapTxu.width = 288;
            mapTxu.height = 472;
            mapTxu.transform.localPosition = new Vector3(57, -200f, 0);
        }
    }

  

	private void Btn_ToMax()
	{
        // Plays the click sound, switches to the full map, clears needLerp so the next watch-mode
        // refresh snaps, and broadcasts ClickToggleBattleRadio with 2.
        NGUITools.PlaySound(CombatAudio.Inst.LoadAudio("ui_button7"));

        _MapUIType = EMapType.Max;
        needLerp = false;
        EventNotify.Broadcastmsg (EventID.ClickToggleBattleRadio, 2);
	}
	

    private void Btn_ToMin()
	{
        // Same steps toward the minimap; the broadcast carries 1.
        NGUITools.PlaySound(CombatAudio.Inst.LoadAudio("ui_button7"));

        _MapUIType = EMapType.Min;
        needLerp = false;
        EventNotify.Broadcastmsg (EventID.ClickToggleBattleRadio, 1) ;
	}

	public void SetMaxMinType(EMapType type)
	{
		// Sets the mode without a sound, a broadcast or a needLerp reset.
		_MapUIType = type;
	}
	
	public void ToggleType()
	{
		// Goes through the button handlers, so the sound and the broadcast fire as for a click;
		// any other mode value does nothing.
		if(_MapUIType==EMapType.Max)
		{
			Btn_ToMin();
		}
		else if(_MapUIType==EMapType.Min)
		{
			Btn_ToMax();
		}
	}
	
	private Vector2 WorldPos2MapPos(Vector3 worldPosPlayer,Vector3 worldPosTarget)
	{
		Vector2 pos = Vector2.zero;

        // Min mode: both world positions are reduced to x and z and scaled by rate.
        if (_MapUIType == EMapType.Min)//最小扇形图
        {
            Vector2 mapPosTarget = new Vector2(worldPosTarget.x, worldPosTarget.z);
            Vector2 mapPosSelf = new Vector2(worldPosPlayer.x, worldPosPlayer.z);

            Vector2 playerPos = mapPosSelf * rate;

            pos = mapPosTarget * rate;
            // Uses half the clip size with integer division; a 200 × 100 clip allows 100 pixels
            // horizontally and 50 vertically from the centre player's scaled position.
            bool isInMap = false;
            //得出在地图范围就不用特殊处理
            if (Mathf.Abs(pos.x - playerPos.x) < pixWidth / 2 && Mathf.Abs(pos.y - playerPos.y) < pixHeight / 2)  //在范围里
            {
                isInMap = true;
            }

            // An out-of-range target is projected onto the border. It is converted into this
            // component's space with GTool.CalRelativePos and scaled along its own direction until
            // one axis reaches half the clip size. It is then converted back and moved xishu
            // pixels toward the centre player.
            if (!isInMap)
            {
                Vector2 relaPos = (Vector2)GTool.CalRelativePos(gGobjPointsRoot.transform, pos, transform);
                Vector2 relaPerPos = Vector2.zero;

                // The ratio test picks the side hit first. With a 200 × 100 clip (ratio 0.5) and a
                // relative position of (280, 70), 70 / 280 = 0.25 < 0.5, so x is scaled to 100,
                // giving (100, 25). An x of 0 goes straight to the vertical branch.
                if (relaPos.x == 0 || ((Mathf.Abs(relaPos.y) / Mathf.Abs(relaPos.x)) >= (float)pixHeight / pixWidth))//找比例吧
                {
                    relaPerPos = relaPos * (pixHeight / 2 / Mathf.Abs(relaPos.y));
                }
                else
                {
                    relaPerPos = relaPos * (pixWidth / 2 / Mathf.Abs(relaPos.x));
                }
                Vector3 absLocalPos = GTool.CalRelativePos(transform, relaPerPos, gGobjPointsRoot.transform);
                // With xishu 11, a border point at (100, 0) and the centre player at the origin,
                // the result is (89, 0).
                pos = (Vector2)absLocalPos + (playerPos - (Vector2)absLocalPos).normalized * xishu;
            }
        }
        else if (_MapUIType == EMapType.Max)
        {
            // Max mode ignores the centre player: world x and z are scaled by rateMax.
            Vector2 mapPosTarget = new Vector2(worldPosTarget.x, worldPosTarget.z);
            pos = mapPosTarget * rateMax;
        }

        return pos;
	}

	
	#region C4bomb显示

	/// <summary>
	/// Bomb-site icons, created on first need and reused afterwards.
	/// </summary>
	private GameObject gGobjMapBPA;
	private GameObject gGobjMapBPB;
	/// <summary>
	/// 获得刷新c4 map obj
	/// </summary>
	/// <returns>The gobj map bomb point_ a.</returns>
	private GameObject GetGobjMapBombPointA()
	{
		if(gGobjMapBPA==null)
		{
			gGobjMapBPA=NGUITools.AddChild(gGobjPointsRoot,Resources.Load<GameObject>("Prefabs/MinMaps/icon_bombpoint_A"));
		}
		return gGobjMapBPA;
	}
	
	private GameObject GetGobjMapBombPointB()
	{
		if(gGobjMapBPB==null)
		{
			gGobjMapBPB=NGUITools.AddChild(gGobjPointsRoot,Resources.Load<GameObject>("Prefabs/MinMaps/icon_bombpoint_B"));
		}
		return gGobjMapBPB;
	}
	// bomb point end
	
	private void StartShankGObj(GameObject gobj)	{	
		// Adds the blink component on first use, so any icon can blink.
		ShankUIGobj com=gobj.GetComponent<ShankUIGobj>();
		if(com==null)
		{
			com=gobj.AddComponent<ShankUIGobj>();
		}
		com.StartBlink();
	}
	/*
	 * 目前只有探索模式会用到轮换重置地图的操作，需判断在当前游戏类型下才处理，不可直接无视游戏模式对点进行处理；
	 */
	private void ResetMap(object[] objs)
	{
		// Blinking stops only in blast modes, and only on site icons that already exist; the
		// payload is ignored.
		if(IsInBlastMode())
		{
			if(gGobjMapBPA!=null)
			{
				StopShankGobj(gGobjMapBPA);
			}
			if(gGobjMapBPB!=null)
			{
				StopShankGobj(gGobjMapBPB);
			}
		}
	}
	private void StopShankGobj(GameObject gobj)
	{
		// The component is added if missing, so StopBlink always has a target.
		ShankUIGobj com=gobj.GetComponent<ShankUIGobj>();
		if(com==null)
		{
			com=gobj.AddComponent<ShankUIGobj>();
		}
		com.StopBlink();
	}
	#endregion

	#region 外部调用函数
	
	private FightTeam _SelfTeam
	{
		get{
            // Looked up in the manager on every access, not cached.
            return FightPlayerDataManager.Inst.GetPlayerTeam(_SelfID);
		}
	}
	
	private int _SelfID
	{
		get{
            // The local Photon player's ID, used as the key for all FightPlayerDataManager lookups
            // of the local player.
            return PhotonNetwork.player.ID;
		}
	}
	
	private Vector3 GetPlayerPos(FightPlayerData player)
	{

		// With no controller the result is Vector3.zero, so such a player maps to the world
		// origin.
		Combat.Controller.BasicController controller = Combat.Controller.BasicController.Get (player.ownerID);
		if(controller == null)
			return Vector3.zero;
		return controller.position;
	}
	
	private Quaternion GetPlayerRotate(FightPlayerData player)
	{
		// With no controller the result is identity, which draws as a heading of 0°.
		Combat.Controller.BasicController controller = Combat.Controller.BasicController.Get (player.ownerID);
		if(controller == null)
			return Quaternion.identity;
		return controller.rotation;
	}
	
	private EBombPoint GetCurBuryedBombPoint()
	{
		// A value of 1 gives A, 2 and 3 give B, and any other value gives None, in which case no
		// site blinks.
		EBombPoint bomb=EBombPoint.None;
		
		if(GameStaticData.BombPointHasBury==1)
		{
			bomb=EBombPoint.A;
		}else if(GameStaticData.BombPointHasBury==2)
		{
			bomb=EBombPoint.B;
		}else if(GameStaticData.BombPointHasBury==3)
		{
			//炸弹分两处不打点了；
			bomb=EBombPoint.B;
		}
		return bomb;
	}
	
	private Vector3 GetBombPointAWorldPos()
	{
		// Site positions are fixed indices 0, 1 and 2 of GameStaticData.BombPointPoss.
		return GameStaticData.BombPointPoss[0];
	}
	
	private Vector3 GetBombPointBWorldPos()
	{
		return GameStaticData.BombPointPoss[1];
	}
	
	private Vector3 GetBombPointCWorldPos()
	{
		return GameStaticData.BombPointPoss[2];
	}
	private Vector3 GetBKOOutPointWP(int id)
	{
		// Returns Vector3.zero when no out point has this id.
		Vector3 pos = Vector3.zero;
		
		BKOOutPoint outPoint = GameProData.Inst().bkoDataManager.GetOutPointByID (id);
		if (outPoint != null)
		{
			pos = outPoint.transform.position;
		}
		
		return pos;
	}
	
	private FightTeam GetPlayerTeamName(FightPlayerData item)
	{
		// The team is looked up by owner ID in the manager rather than read from item.
		return FightPlayerDataManager.Inst.GetPlayerTeam(item.ownerID);
        
	}
	
	private bool InWatchKillerOrSelfDie()
	{
		// Returns the answer to an EventNotify query; Update stops the watch-mode refresh while it
		// is true.
		return EventNotify.BroadcastmsgFun<bool>(EventID.BeginSystemBattle);
	}
	
	private bool IsInWatchMode()
	{
		// Watch mode is decided by whichever handler answers this EventNotify query.
		return EventNotify.BroadcastmsgFun<bool>(EventID.IsInWatchMode);
	}
	
	private FightPlayerData GetCurWatchTarget()
	{
		// The watched player also comes from an EventNotify query and may be null.
		return EventNotify.BroadcastmsgFun<FightPlayerData>(EventID.WatchTarget);
	}
	
	private bool IsInBlastMode()
	{
		// Exact, case-sensitive matches against six mode codes.
		string mode =PhotonTool.lastRoomData.gameMode;
		if(mode.Equals("Trb")
		   || mode.Equals("Ttrb")
		   || mode.Equals("Gost")
		   || mode.Equals("Gtrb")
		   || mode.Equals("Qua")
		   || mode.Equals("Tqua")
		   )
		{
			return true;
		}
		return false;
	}
    
    private bool IsInBKOMode()
    {
        string mode = PhotonTool.lastRoomData.gameMode;
        if (mode.Equals("Bko"))
        {
            return true;
        }
        return false;
    }
	
	private bool IsShowC4()
	{
		// Only TeamB members see the ground C4 icon.
		return _SelfTeam==FightTeam.TeamB;
	}

	private Vector3 GetC4PosWorld()
	{
		return GameStaticData.C4GroundPos;
	}
	private EC4State GetC4State()
	{
		
		// Update compares this state with OnGround to show or hide the C4 icon.
		return GameStaticData._C4State; 
	}
	
	#endregion

	#region UI上做些什么

    /// <summary>
    /// 增加了一个用于旋转平移的平滑滤波的flag，上层可以控制这样做
    /// </summary>
	[System.NonSerialized]
	public bool needLerp = true;
	#endregion

}
