/*
 * Runs a guns-only survival fight mode on top of BasicModelControl. It reads player records at
 * battle entry into FightPlayerDataManager and stores the local player's gun and knife ids in two
 * static fields. It also forwards gun-swap, leader-gun and room-timestamp Lua events to the UI.
 * The static ids are what every respawn re-equips, and a type-1 gun swap overwrites the gun id. A
 * death shows the ready window, and each later close of that window respawns the player. The first
 * close instead runs the base start-of-game path, and isReStart tracks which case applies.
 */
using UnityEngine;

using Fighting;

/// <summary>
/// 生存枪战模式，只有枪械
/// </summary>
public class ModeGunking : BasicModelControl, Interface.Fight.IBasicModel
{
    public ModeGunking()
    {
        //设置本地信息
        PhotonTool.lastRoomData.ModeType = FightModeType.Ath;
    }

    /// <summary>
    /// Static, so the value is shared across instances and survives this object. Enter-battle
    /// records for the local player and type-1 OnUpDownGun events overwrite it. OnSelfReborn reads
    /// it to pick the main weapon.
    /// </summary>
    public static int mWeaponId = 1020101;
    /// <summary>
    /// Knife counterpart of mWeaponId: set from slot 13 of the local player's enter-battle record
    /// and re-equipped on every respawn.
    /// </summary>
    public static int mKnifeId = 2010101;

    /// <summary>
    /// Set after the first send so the warehouse list goes to the server once per instance, however
    /// many SetPlayerName events arrive.
    /// </summary>
    bool isSendWareHouseGuns = false;

    //是否是死掉复活开始游戏
    bool isReStart = false;

    /// <summary>
    /// Joins the base ids of every equip entry whose classType is 1 or 2 into a comma-separated
    /// string. For example, ids 11 and 22 give "11,22". When no entry matches, wearp stays null and
    /// null is what gets sent.
    /// </summary>
    void SendWareHouseGuns()
    {
        string wearp = null;
        foreach (DataItemForEquip data in GameProData.Inst().ItemsDataManager.equipDictionary.Values)
        {
            int baseId = data.baseItemData.baseID;

            if (data.baseItemData.classType == 1 
                || data.baseItemData.classType == 2)
            {
                if (wearp == null)
                {
                    // On the first match wearp is null, and C# string concatenation treats null as
                    // empty, so this yields just the id, e.g. "11".
                    wearp += string.Empty + baseId;
                }
                else
                {
                    wearp += "," + baseId;
                }
                
            }
        }

        // The string is sent as the only element of the payload array.
        CustomEventManager.SendToServer((byte)DataProCustomEvent.WareHouseGuns, 
            new object[1] { wearp });
        isSendWareHouseGuns = true;
    }

    /// <summary>
    /// Registers the four Lua event keys that CheckEventForLuaByte handles below, on top of
    /// whatever the base registers.
    /// </summary>
    public override void AddEvent()
    {
        base.AddEvent();

        FightEventManager.Instance.RegisterEventForLua((byte)LuaEventType.OnUpDownGun);

        //队长改变
        FightEventManager.Instance.RegisterEventForLua((byte)LuaEventType.OnLeaderGun);

        //拉取房间时间戳
        FightEventManager.Instance.RegisterEventForLua((byte)LuaEventType.OnRequestRoomLockTimeStamp);

        //拉取解锁的服务器时间
        FightEventManager.Instance.RegisterEventForLua((byte)LuaEventType.OnUpdateRoomUnlockTimeStamp);
    }

	/// <summary>
	/// The payload is a flat array of 14 slots per player. The order is id, team, name, classify,
	/// kills, deaths, score, hp, rank, VR flag, icon, headshots, gun id and knife id. A null slot
	/// falls back to the default shown on its line. A record whose id slot is null is skipped
	/// entirely.
	/// </summary>
	public override void Recevie_EnterBattle(object[] data)
	{
		if(data == null)
			return;
		
		bool isGetMyTeam = false;
		
		// The stride is 14, so a 28-element array is read as two records starting at i = 0 and i =
		// 14.
		for(int i=0;i < data.Length;i+=14)
		{
			int playerID = (data[i] != null) ? (int)data[i] : -1;
			
			if(playerID != -1)
			{
				int team = (data[i + 1] != null) ? (int)data[i + 1] : 1;
				string name = (data[i + 2] != null) ? data[i + 2].ToString() : null;
				int classify = (data[i + 3] == null) ? -1 : (int)data[i + 3];
                int killNum = (data[i + 4] != null) ? (int)data[i + 4] : -1;
				int deaths = (data[i + 5] != null) ? (int)data[i + 5] : -1;
                int score = (data[i + 6] != null) ? (int)data[i + 6] : -1;
                int curHp = (data[i + 7] != null) ? (int)data[i + 7] : -1;
                int rank = (data[i + 8] != null) ? (int)data[i + 8] : 0;
                byte vrmode = (data[i + 9] != null) ? (byte)data[i + 9] : (byte)0;
                int icon = (data[i + 10] != null) ? (int)data[i + 10] : 0;
                int headshot = (data[i + 11] != null) ? (int)data[i + 11] : 0;
				
				// The team int is narrowed to a byte before becoming a FightTeam, so only its low
				// 8 bits count.
				FightTeam ftam = (FightTeam)((byte)team);
				
				// Only the local player's record sets selfTeam and unlocks the ready handshake
				// below.
				if(playerID == PhotonNetwork.player.ID)
				{
                    Log("Recevie_EnterBattle ", ftam);
					PhotonTool.round.selfTeam = ftam;
					isGetMyTeam = true;
				}
				
				// SetFightPlayerData runs before the GetPlayer calls below, which then read that
				// player's entry and write the remaining stats into it.
				SetFightPlayerData(playerID,ftam,name,classify,icon);
				
				Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).killNum = killNum;
				Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).deaths = deaths;
				Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).survive = deaths;
				Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).score = score;
				Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).curHp =curHp;
				Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).rank = rank;
                // Any nonzero VR flag maps to VRCardboard and zero maps to Normal.
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).vrmode = vrmode > 0 ? EVRMode.VRCardboard : EVRMode.Normal;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).icon = icon;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).HeadShot = headshot;
                
				
				// Event "89" passes each player's id and current hp to its listeners.
				FightEventManager.Instance.DispatchEvent("89", new object[] { playerID, curHp });

				// The gun and knife slots are read only when the whole array length is an exact
				// multiple of 14, e.g. 28, but not 27.
				if(data.Length % 14 == 0)
				{
					int itemid1 = (data[i + 12] != null) ? (int)data[i + 12] : -1;
					int itemid2 = (data[i + 13] != null) ? (int)data[i + 13] : -1;
					
					// Only the local player's loadout replaces the static ids that respawns use.
					if(playerID == PhotonNetwork.player.ID)
					{
						mWeaponId = itemid1;
						mKnifeId = itemid2;
					}
				}
			}
		}
		
		// Ready is sent only if the local player appeared in the payload. A payload without the
		// local player changes stats but sends nothing.
		if(isGetMyTeam)
        {
			EventNotify.Broadcastmsg(Message.UI_PVP_EntyenBattle);
            Send_Ready();
		}
	}

    /// <summary>
    /// SetPlayerName has no case in the switch, so after triggering the one-time warehouse send it
    /// also reaches the base handler through default.
    /// </summary>
    public override void CheckEventForLuaByte(byte key, object[] data)
    {
        if (key == (byte)LuaEventType.SetPlayerName)
        {
            if (!isSendWareHouseGuns)
            {
                SendWareHouseGuns();
            }
        }

        switch (key)
        {
            case (byte)LuaEventType.OnUpDownGun:

                OnUpDownGun(data);
                break;

            case (byte)LuaEventType.OnLeaderGun:

                OnLeaderGun(data);
                break;

            case (byte)LuaEventType.OnRequestRoomLockTimeStamp:

                EventNotify.Broadcastmsg(Message.UI_PVP_RequestRoomLockTimeStamp, data);
                break;

            case (byte)LuaEventType.OnUpdateRoomUnlockTimeStamp:

                EventNotify.Broadcastmsg(Message.UI_PVP_UpdateRoomUnlockTimeStamp, data);
                break;

            default:

                base.CheckEventForLuaByte(key, data);
                break;
        }
     }

    /// <summary>
    /// The payload holds a type byte, a player id, a weapon id and a server id. The removal
    /// broadcast happens for every type, but only type 1 goes on to re-equip. In that case the gun
    /// id is remembered for respawns, the current main weapon is thrown, and the new gun is added
    /// and shown.
    /// </summary>
    void OnUpDownGun(object[] data)
    {
        byte type = (byte)data[0];
        int playerid = (int)data[1];
        int weaponid = (int)data[2];
        int serverid = (int)data[3];

        // Updating mWeaponId here means later respawns re-equip this gun instead of the original
        // one.
        if (type == 1)
        {
            mWeaponId = weaponid;
        }

        //删除枪
        EventNotify.Broadcastmsg(Message.UI_PVP_UpDownGun, serverid);

        if (type != 1)
        {
            return;
        }

        FightRunData runData = FightWeaponManager.GetFightWeaponFromXml(mWeaponId);
        // Reads whatever currently sits in the Main slot, which may be null when the hand is
        // empty.
        FightRunData main_runData = FightSkada.useWeapon.GetWeaponAtHand(NormalEnumClass.WeaponSoft.Main);

        if (main_runData != null)
        {
            int weaponSoft = main_runData.BaseData.weaponsoft;
            // Only a weapon whose weaponsoft is 1 is thrown, and it is thrown by its server id
            // before the new gun is added.
            if (weaponSoft == 1)
            {//主武器
                FightSkada.useWeapon.ThrowWeaponByID(main_runData.serverID);
            }
        }

        // The new gun is added only after any old main weapon has been thrown.
        FightSkada.useWeapon.AddWeaponAtHand(runData, true);
        // Type 1 marks the local player's own swap, the only one that reaches here; the UI is told to show the gun.
        EventNotify.Broadcastmsg(Message.UI_PVP_AddGun, runData.serverID);
    }

    /// <summary>
    /// Repacks the fight id and weapon id into a fresh two-element array for the UI broadcast.
    /// </summary>
    void OnLeaderGun(object[] data)
    {
        int fightid = (int)data[0];
        int weaponId = (int)data[1];

        EventNotify.Broadcastmsg(Message.UI_PVP_LeaderGun, new object[2] { fightid, weaponId });
    }

    /// <summary>
    /// Clears the reborn and countdown flags and switches to the local view. Unless the whole match
    /// has ended, it locks fire and movement and opens the ready window with argument 10. The close
    /// of that window drives the respawn through OnShowReadyWinEnd.
    /// </summary>
    public override void OnSelfDieComplete()
    {
        dataFightRoom.isSelfReborn = false;
        dataFightRoom.isShowUITimeDown = false;
        GameStaticData.isShowWaittingOther = false;

        //切换本地视角
        GameStaticData.IsLocal = true;

        if (PhotonTool.roundState != RoundState.TotalEnded)
        {
            ChangeFireMove(false, false);

            //切换本地视角
            GameStaticData.IsLocal = true;

            OnShowReadyWin(new object[] { 10 });
        } 
    }

    /// <summary>
    /// The first close runs the base start-of-game path and sets isReStart. Every later close is a
    /// respawn, which re-equips the player and unlocks fire and movement. In both cases the round
    /// wait timer starts only while the round state is Playing.
    /// </summary>
    public override void OnShowReadyWinEnd()
    {
        if (isReStart == false)
        {
            base.OnShowReadyWinEnd();//默认第一次进入游戏开始调用

            isReStart = true;
        }
        else
        {
            OnSelfReborn();
            ChangeFireMove(true, true);
            ChangeSpawnedLocking(true);
        }

        if (PhotonTool.roundState == RoundState.Playing)
        {
            WaitCountTimeFinish();
        }
    }

    /// <summary>
    /// Both weapon lists are emptied before the base respawn, so the loadout afterwards is exactly
    /// the stored gun and knife ids.
    /// </summary>
    public override void OnSelfReborn()
    {
        FightSkada.useWeapon.Clear();
        GameProData.Inst().equipList.fighteWeaponsLiset.Clear();

        base.OnSelfReborn();

        AddWponToHand(mWeaponId);
        AddWponToHand(mKnifeId);

        //添加主武器以供显示
        EventNotify.Broadcastmsg(Message.UI_PVP_AddGun, mWeaponId);
    }

    /// <summary>
    /// Builds the weapon's run data from its xml base id and puts it straight into hand.
    /// </summary>
    void AddWponToHand(int baseID)
    {
        FightRunData runData = FightWeaponManager.GetFightWeaponFromXml(baseID);
        FightSkada.useWeapon.AddWeaponAtHand(runData, true);
    }

    /// <summary>
    /// The payload holds the local id, a switch flag, a state byte, the round time and the two team
    /// counts. Everything is applied only when the id matches the local player.
    /// </summary>
    public override void OnSetTeam(object[] data)
    {
        int localId = (int)data[0];
        bool isSw = (bool)data[1];
        byte state = (byte)data[2];
        int roundTime = (int)data[3];

        int team1Num = (int)data[4];
        int team2Num = (int)data[5];

        //车队赛没有服务器强制切队
        if (localId == PhotonNetwork.player.ID)
        {
            PhotonTool.roundState = (RoundState)state;
            PhotonTool.round.aTeamNum = team1Num;
            PhotonTool.round.bTeamNum = team2Num;
            PhotonTool.round.roundTime = roundTime;

            // FirstKill is true only when both team counts are zero. For example, 0 and 0 give
            // true, while 1 and 0 give false.
            PhotonTool.round.FirstKill = (team1Num > 0 || team2Num > 0 ? false : true);
      
            // When the round is already Playing, the countdown starts from the received time and
            // the ready window opens straight away.
            if (PhotonTool.roundState == RoundState.Playing)
            {
                StartCountDownRoundTime(roundTime);
                OnShowReadyWin(new object[] { 10 });//进入准备界面
            }

            EventNotify.Broadcastmsg(Message.UI_PVP_Swich_Team);

            //拉取游戏回放,拉取游戏中展示过改变过的武器
            Send_GetRpcCache();
        }
    }

    /// <summary>
    /// Unpacks one int in which bits 16–23 hold the winning team, bits 8–15 hold team 1's count and
    /// bits 0–7 hold team 2's count. For example, 0x010302 gives winner 1 with counts 3 and 2.
    /// </summary>
    public override void OnRoundEnd(object[] data)
    {
        int allTeamCount = (int)data[0];
        int team1Num = (allTeamCount >> 8) & 0xff;
        int team2Num = allTeamCount & 0xff;
        int winTeam = (allTeamCount >> 16) & 0xff;

        PhotonTool.round.aTeamNum = team1Num;
        PhotonTool.round.bTeamNum = team2Num;
        PhotonTool.round.winTeam = (FightTeam)(byte)winTeam;

        //显示比分和胜利的队伍
        isReceiveGameStart = false;
        // isReceiveGameStart is cleared before RoundEnd runs, so the next game-start message is
        // treated as new.
        RoundEnd();
    }

	/// <summary>
	/// The base handler runs first, then the UI receives the raw data together with the current
	/// GameStaticData.PVPIsWin.
	/// </summary>
	public override void OnTotalRoundEnd(object[] data)
	{
		base.OnTotalRoundEnd(data);
		EventNotify.Broadcastmsg(Message.UI_PVP_GAME_TotalEnd,data,GameStaticData.PVPIsWin);
	}
}
