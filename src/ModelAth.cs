/*
 * Runs the blast fight mode, whose rules differ by the room's gameMode string. For "Gun" it
 * registers the super-weapon events. A refresh event spawns one spinning pickup with an effect at
 * a fixed point and keeps it in mSuperGun, and a pickup event destroys it. "Wl" raises the jump
 * height after each respawn. "GAth" and "Gtrb" send a super-gun-off notice before every ready
 * window. Death, ready window, respawn and round end follow the same pattern as the other modes,
 * and round results arrive packed in a single int.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using Fighting;

/// <summary>
/// 爆破模式 
/// </summary>
public class ModelAth : BasicModelControl, Interface.Fight.IBasicModel
{
    public ModelAth()
    {
        //设置本地信息
        PhotonTool.lastRoomData.ModeType = FightModeType.Ath;
    }

    /// <summary>
    /// Holds the pickup object from the most recent refresh. The obtain event destroys it.
    /// </summary>
    public GameObject mSuperGun =null;
    /// <summary>
    /// Stores the name of the most recently refreshed super weapon.
    /// </summary>
    private string mSuperGunName = string.Empty;
    /// <summary>
    /// Decremented before each spawn, so the first super weapon gets order id 9, the next 8, and so
    /// on.
    /// </summary>
    private int orderid = 10;

    //是否是死掉复活开始游戏
    bool isReStart = false;

    /// <summary>
    /// The super-weapon events are registered only for the "Gun" game mode. Other modes never
    /// receive them.
    /// </summary>
    public override void AddEvent()
    {
        base.AddEvent();

        //超级武器
        if (PhotonTool.lastRoomData.gameMode == "Gun")
        {
            FightEventManager.Instance.RegisterEventForLua((byte)LuaEventType.OnRefreshFightGun);
            FightEventManager.Instance.RegisterEventForLua((byte)LuaEventType.OnObtainFightGun);
        }
    }

    #region receive Lua的
    public override void CheckEventForLuaByte(byte key, object[] data)
    {
        switch (key)
        {
            case (byte)LuaEventType.OnRefreshFightGun://决斗枪，超级武器出现
                OnRefreshFightGun(data);
                break;
            case (byte)LuaEventType.OnObtainFightGun://决斗枪火箭筒，超级武器拾取
                // The first slot is the id of the player who picked the weapon up.
                int playerid = (int)data[0];
                if (FightPlayerDataManager.Inst.GetSelf() != null)
                {
                    FightTeam team = FightPlayerDataManager.Inst.GetSelf().team;
                    string nameText = string.Empty;
                    Dictionary<int, FightPlayerData> allPlayer = FightPlayerDataManager.Inst.AllPlayer;
                    foreach (FightPlayerData data1 in allPlayer.Values)
                    {
                        if (data1.playerID == playerid)
                        {
                            nameText = data1.playerName;
                        }
                    }
                }

                // The pickup object is destroyed whoever picked it up, as long as one exists.
                if (mSuperGun != null)
                {
                    if (FightPlayerDataManager.Inst.GetSelf().playerID == playerid)
                    {
                    }
                    GameObject.Destroy(mSuperGun);
                }
                break;

            default:

                base.CheckEventForLuaByte(key, data);
                break;
        }
        
    }
    #endregion

    /// <summary>
    /// The base respawn completes first. In "Wl" the jump base height is then set to 4.5 on every
    /// respawn.
    /// </summary>
    public override void PlayerSelfRebornComplete()
    {
        base.PlayerSelfRebornComplete();

        //修改跳跃高度
        if (PhotonTool.lastRoomData.gameMode == "Wl")
        {
            NewRoom.RoomManager.Inst.ctrl.controller.jumping.baseHeight = 4.5f;
        }
    }


    /// <summary>
    /// The empty override replaces the base per-frame update, so this mode does no per-frame work.
    /// </summary>
    public override void Update()
    {
    }

    //刷新超级武器
    public void OnRefreshFightGun(object[] datass)
    {
        // The order id is decremented before use, which gives each spawn its own id.
        orderid--;
        int baseId = (int)datass[0];
        // Looks up the weapon's base data by xml id. Its name feeds both the tip text and
        // mSuperGunName.
        DataItemBase baseInfor = XmlsManager.Inst._weaponsData.getDataByXmlIdToDataBaseItem(baseId);
        mSuperGunName = baseInfor.name;
        // The localized refresh tip is formatted with the weapon name and dispatched as event
        // "92".
        string tstrmessage = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_TIP_REFRESHFIGHTGUN), baseInfor.name);
        FightEventManager.Instance.DispatchEvent("92", new object[] { tstrmessage });

        // The run data is built from a positional ten-slot array: order id, base id, 0, gun id,
        // bullets, clips, position, rotation, scale and a crash flag. The slot order must match
        // what GetFightWeapon expects.
        FightRunData udata = FightWeaponManager.GetFightWeapon(
            new object[] 
			{ 
				orderid, //编号
				baseId,//基础ID
				0,//编号，和服务器其他东西重合，所有设为0
				baseId,//枪枝ID 预设体和xml里面的那个urlicon相对应的字段
				baseInfor.sclipbnum,//子弹数
				baseInfor.iniclipnum,//弹夹数
				new Vector3(-0.1f, 6.4f, -0.100f),//位置
				Quaternion.Euler(0, 180, 0),  //旋转
				Vector3.zero, //缩放
				false// 是否坠毁
			});

        // The visible pickup is created only when the floor-weapon manager exists. If it returns
        // no object, the method stops without setting mSuperGun.
        if (NewRoom.RoomManager.Inst.weaponAtFloor != null)
        {
            GameObject gameObject = NewRoom.RoomManager.Inst.weaponAtFloor.GetWponObj(udata.imageURL, udata.quality);

            if (gameObject == null)
            {
                return;
            }


            // The position is first set from the run data, then overwritten with the fixed point
            // (-0.1, 7, -0.1). Scale is forced to 1, replacing the zero scale passed in the run
            // data.
            gameObject.transform.position = udata.throwPosition;
            gameObject.transform.rotation = udata.throwRoat;
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            gameObject.transform.position = new Vector3(-0.1f, 7f, -0.1f);

            // SuperWeaponItem is attached to the spawned object.
            SuperWeaponItem lootItem = gameObject.AddComponent<SuperWeaponItem>();

            //显示冲锋枪特效
            GameObject g = Resources.Load("Prefabs/effect/danyaobuji_gun") as GameObject;
            // The effect is parented to the pickup at 0.6 below its origin, so it moves and spins
            // with it.
            GameObject tEffect = (GameObject)UnityEngine.Object.Instantiate(g.gameObject);
            tEffect.transform.parent = gameObject.transform;
            tEffect.transform.localPosition = new Vector3(0, -0.600f, 0);

            // The pickup spins a full 360 degrees around Y every 8 seconds and keeps looping.
            TweenRotation tweenRotation = gameObject.AddComponent<TweenRotation>();
            tweenRotation.from = new Vector3(0f, 0f, 0f);
            tweenRotation.to = new Vector3(0f, 360f, 0f);
            tweenRotation.duration = 8f;
            tweenRotation.style = UITweener.Style.Loop;

            mSuperGun = gameObject;
        }
    }

    /// <summary>
    /// Same death handling as the other modes. Unless the match has ended, fire and movement are
    /// locked and the ready window opens with argument 10.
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
    /// In "GAth" and "Gtrb", a false super-gun flag goes to the UI before the base opens the ready
    /// window.
    /// </summary>
    public override void OnShowReadyWin(object[] data)
    {
        if (PhotonTool.lastRoomData.gameMode == "GAth" || PhotonTool.lastRoomData.gameMode == "Gtrb")
        {
            //准备倒计时开始,超级武器Boss刷新特效暂时关闭
            EventNotify.Broadcastmsg(Message.UI_PVP_GAME_SuperGun, false);
        }

        base.OnShowReadyWin(data);
    }

    /// <summary>
    /// The first close runs the base start path. Later closes respawn the player and unlock fire
    /// and movement. The round wait timer starts only while Playing.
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
    /// 切换本地玩家队伍
    /// </summary>
    /// <param name="data"></param>
    public override void OnSetTeam(object[] data)
    {
        // The payload holds the local id, a switch flag, a state byte, the round time and the two
        // team counts. It is applied only for the local player.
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

            // FirstKill is true only when both team counts are zero, e.g. 0 and 0, but not 2 and
            // 0.
            PhotonTool.round.FirstKill = (team1Num > 0 || team2Num > 0 ? false : true);

            // When the round is already Playing, the countdown starts and the ready window opens
            // at once. OnShowReadyWin above adds the super-gun notice for "GAth" and "Gtrb".
            if (PhotonTool.roundState == RoundState.Playing)
            {
                StartCountDownRoundTime(roundTime);
                OnShowReadyWin(new object[] { 10 });//进入准备界面
            }

            EventNotify.Broadcastmsg(Message.UI_PVP_Swich_Team);

            //拉取游戏回放
            Send_GetRpcCache();
        }
    }

    public override void OnRoundEnd(object[] data)
    {
        // Bits 16–23 hold the winner, bits 8–15 team 1 and bits 0–7 team 2. For example, 0x020105
        // gives winner 2 with counts 1 and 5.
        int allTeamCount = (int)data[0];
        int team1Num = (allTeamCount >> 8) & 0xff;
        int team2Num = allTeamCount & 0xff;
        int winTeam = (allTeamCount >> 16) & 0xff;

        PhotonTool.round.aTeamNum = team1Num;
        PhotonTool.round.bTeamNum = team2Num;
        PhotonTool.round.winTeam = (FightTeam)(byte)winTeam;

        //显示比分和胜利的队伍
        isReceiveGameStart = false;
        // isReceiveGameStart is cleared before RoundEnd shows the score and winning team.
        RoundEnd();
    }

    /// <summary>
    /// The base handler runs first, then the UI receives the raw data and GameStaticData.PVPIsWin.
    /// </summary>
    public override void OnTotalRoundEnd(object[] data)
    {
        base.OnTotalRoundEnd(data);
        EventNotify.Broadcastmsg(Message.UI_PVP_GAME_TotalEnd, data, GameStaticData.PVPIsWin);
    }
}
