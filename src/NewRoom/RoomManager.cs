/*
 * Runs the local player's side of a networked match scene. Start collects scene references, team
 * spawn points, revive points and supply points, pools bullets and effects, opens the fight HUD
 * and initialises the game mode. Death and respawn pass through it: onSelfDie hands the camera to
 * the watch view and asks the mode to wait, and event "51" calls onSelfReborn, which places or
 * creates the player object through PlayerBorn and SetSelfRebornPosition. It also shows or hides
 * supply points, opens and closes fight windows, and builds per-player fight results from
 * FightPlayerDataManager for ranking.
 */
using ExitGames.Client.Photon;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Fighting;
using static Utility;
using FighterController = Fighting.FightController;
using CSUI.Core;
using CSUI;

namespace NewRoom
{
    public partial class RoomManager : Photon.MonoBehaviour
    {
        private static RoomManager mInst;
        public static RoomManager Inst
        {
            // Looks up the component on the object tagged Network on demand; while none exists it
            // returns null and searches again on the next access. OnDestroy clears the cache so a
            // later scene finds its own instance.
            get
            {
                if (mInst == null)
                {
                    GameObject room = GameObject.FindGameObjectWithTag("Network");

                    if (room != null)
                    {
                        mInst = room.GetComponent<RoomManager>();
                    }
                }

                return mInst;
            }
        }

        /// <summary>
        /// Static, so it outlives this component; OnDestroy clears it.
        /// </summary>
        public static PlayerList players = new PlayerList();

        // 玩家自己的Unit
        public GameObject playerPre;
        /// <summary>
        /// Null until PlayerBorn first spawns the network player object; later respawns reuse this
        /// object and only move it.
        /// </summary>
        public GameObject selfObje;

        [System.NonSerialized]
        public ModelManager gameMode;                  // 玩法控制器
        [System.NonSerialized]
        public FightTriggerEvent uiModeControler;      // 玩家自己事件控制
        [System.NonSerialized]
        public GameFightUiManager uiManager;
        [System.NonSerialized]
        public WinFightUIManager uifight;
        [System.NonSerialized]
        public FighterController ctrl;
        [System.NonSerialized]
        public WatchView watch;


        public SwapPoint selfPoint;
        private AudioManager maudiolst;
        /// <summary>
        /// Start fills maudiolst directly; this property searches for the AudioListener tag again
        /// only while the field is null.
        /// </summary>
        public AudioManager audiolst { get { if (maudiolst == null) { GameObject obj = GameObject.FindGameObjectWithTag("AudioListener"); if (obj != null) { maudiolst = obj.GetComponent<AudioManager>(); } } return maudiolst; } }
        private List<SwapPoint> teamAPoint;
        private List<SwapPoint> teamBPoint;
        private List<SupplyPoint> supplyPointList;
        private List<SwapPoint> bioRevivePoint;
        private List<SwapPoint> raidRevivePoints;

        public WeaponAtFloorManager weaponAtFloor;

        private string startTime;

        void Start()
        {
            // The player data list is cleared before anything else in the scene is set up.
            FightPlayerDataManager.Inst.ClearPlayerList();
           
            // OnDestroy releases the same event id and handler pair, so both places must stay in
            // step.
            FightEventManager.Instance.AddListener("51", onSelfReborn);

            // Start expects an object tagged AudioListener carrying an AudioManager to be present.
            maudiolst = GameObject.FindGameObjectWithTag("AudioListener").GetComponent<AudioManager>();

            GameObject[] watchObjectes = GameObject.FindGameObjectsWithTag("Watch");
            // Takes the first Watch-tagged object that has a WatchView; the loop assigns on every
            // pass, so if none has one, watch ends up null.
            for (int i = 0; i < watchObjectes.Length; i++)
            {
                watch = watchObjectes[i].GetComponent<WatchView>();
                if (watch != null)
                {
                    break;
                }
            }

            GameObject weaponsForPickUp = GameObject.Find("WeaponsForPickUp");
            if (weaponsForPickUp != null)
            {
                weaponAtFloor = weaponsForPickUp.transform.GetComponent<WeaponAtFloorManager>();
            }

            // The spawn root named by BattleNormalConst.RoomSpawnPointsMother must exist; each
            // BattleSpawnPoint under it goes to team A when marked A, and to team B otherwise.
            GameObject mot =  GameObject.Find(BattleNormalConst.RoomSpawnPointsMother);

            teamAPoint = new List<SwapPoint>();
            teamBPoint = new List<SwapPoint>();

            BattleSpawnPoint[] bspss = mot.GetComponentsInChildren<BattleSpawnPoint>();

            for (int i = 0; i < bspss.Length; i++)
            {
                if (bspss[i].targetTeam == BattleSpawnPoint.Team.A)
                {
                    teamAPoint.Add(new SwapPoint(bspss[i].transform));
                }
                else
                {
                    teamBPoint.Add(new SwapPoint(bspss[i].transform));
                }
            }

            // When no objects carry the revive tags, these lists stay empty.
            bioRevivePoint = new List<SwapPoint>();
            GameObject[] revivePointList = GameObject.FindGameObjectsWithTag("BioRevivePoint");

            if (revivePointList != null)
            {
                for (int i = 0; i < revivePointList.Length; i++)
                {
                    bioRevivePoint.Add(new SwapPoint(revivePointList[i].transform));
                }
            }



            raidRevivePoints = new List<SwapPoint>();
            GameObject[] raidRevivePointList = GameObject.FindGameObjectsWithTag("RaidRevivePoint");
            if (raidRevivePointList != null)
            {
                for (int i = 0; i < raidRevivePointList.Length; i++)
                {
                    raidRevivePoints.Add(new SwapPoint(raidRevivePointList[i].transform));
                }
            }



            GameObject supply = GameObject.Find(BattleNormalConst.SupplyPointName);
            if (supply != null)
            {
                // Inactive children are included and every point is then deactivated, so all
                // supply points start hidden and are shown one at a time through SetSupplyState.
                // supplyPointList stays null when the supply root is missing, and the supply
                // methods check for that.
                SupplyPoint[] tempPoints = supply.GetComponentsInChildren<SupplyPoint>(true);
                supplyPointList = new List<SupplyPoint>();
                for (int i = 0; i < tempPoints.Length; i++)
                {
                    supplyPointList.Add(tempPoints[i]);
                    tempPoints[i].gameObject.SetActive(false);
                }
            }

            // The experience and level from before the fight are stored on the player record.
            GameProData.Inst().player.me.fightBeforeExp = GameProData.Inst().player.me.exp;
            GameProData.Inst().player.me.fightBeforeLv = GameProData.Inst().player.me.level;
            DataJubaoManager.Inst.Clear();
            InitPool();


             HudManager.Instance.OpenHud(HudType.winFightUIManage, HudLoadType.Loader, true);

             // The game mode comes from this same GameObject, and the trigger-event controller is
             // created and initialised before gameMode.Init runs.
             gameMode = GetComponent<ModelManager>();
             uiModeControler = new FightTriggerEvent();
             uiModeControler.InitEvent();
             gameMode.Init();

             
        }

        void OnDestroy()
        {
            players.Clear();
            FightEventManager.Instance.ReleaseListener("51", onSelfReborn);
            mInst = null;
        }

        public void OnConnectionFail(DisconnectCause cause)
        {
            Debug.Log("OnConnectionFail-->>>> " + this);

            // The audio listener is unparented here, as in OnLeftRoom and onSelfDie, so it no
            // longer sits under the player object.
            if (audiolst != null) audiolst.transform.parent = null;

            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.FIGHT_TIP_SERVER_TIMEOUT) });
            LeaveRoom();
        }

        public void OnLeftRoom()
        {
            if (audiolst != null) audiolst.transform.parent = null;
            Log(" 玩家离开房间// -> ");

            // This only logs: leaving while the round state is neither RoundEnd nor Logout is
            // logged as a mid-round drop.
            if (PhotonTool.roundState != RoundState.RoundEnd && PhotonTool.roundState != RoundState.Logout)
            {
                Log(" 玩家中途掉线 离开房间// -----------------------------> ");
            }
        }

        public static void LeftRoom()
        {
        }

        public void onSelfDie(bool gameover, int atkerId = -1)
        {
            // Dispatches "57", parks the audio listener at the world origin and ends the player's
            // trigger events before the camera changes. The watch view is pointed at the local
            // player and, in Normal mode only, then at the attacker given by atkerId, which
            // defaults to -1. When gameover is false, WaitSelfDie gets 4 in Normal mode and 1.5
            // otherwise.
            FightEventManager.Instance.DispatchEvent("57");
            audiolst.transform.parent = null;
            audiolst.transform.position = Vector3.zero;

            uiModeControler.Die();
            uiModeControler.Clear();

            if (VRManager._Mode == EVRMode.Normal)
            {
                watch.ForceLook(PhotonNetwork.player.ID, 1.5f, -1f, EWatchStyle.SelfDie);
                watch.pause = false;
                watch.ForceLook(atkerId, 2.5f, 1.5f, EWatchStyle.Killer);
                PlayerHpManager.Inst.allHide = true;
                if (!gameover)
                {
                    gameMode.model.WaitSelfDie(4f);
                }
            }
            else
            {
                watch.ForceLook(PhotonNetwork.player.ID, 1.5f, -1f, EWatchStyle.SelfDie);
                watch.pause = false;
                PlayerHpManager.Inst.allHide = true;
                if (!gameover)
                {
                    gameMode.model.WaitSelfDie(1.5f);
                }
            }
        }

        public void onSelfReborn(object[] data)
        {
            // A null payload spawns the player as non-PvE and any other payload as PvE. After
            // PlayerBorn the watch is paused, the listener is reparented, trigger events are
            // reset, and "52" is dispatched last, after the player is placed.
            PlayerHpManager.Inst.allHide = false;

            if (data == null)
            {
                PlayerBorn(false);
            }
            else 
            {
                PlayerBorn(true);
            }
            
            if (ctrl != null && ctrl.view != null && ctrl.view.owner != null)
            {
                FightPlayerDataManager.Inst.GetHp(ctrl.view.ownerId);
            }
            if (watch != null)
            {
                watch.pause = true;
            }
            if (audiolst != null)
            {
                // ctrl was just set or reused by PlayerBorn, so the listener follows the current
                // player object 1.7 units up.
                audiolst.transform.parent = ctrl.transform;
                audiolst.transform.localPosition = Vector3.up * 1.7f;
            }
            if (uiModeControler != null)
            {
                uiModeControler.Clear();
                uiModeControler.Reborn();
            }
            FightEventManager.Instance.DispatchEvent("52");
        }

        public void PlayerBorn(bool isPve = false)
        {
            // PlayerBorn picks a spawn point, resets the local FightPlayerData, then either
            // creates the network player object on the first call or moves the existing one on
            // later calls.
            int team = 0;
            SwapPoint swapPoint = null;

            FightPlayerData data = FightPlayerDataManager.Inst.GetSelf(); // 得到自己信息


            // A non-PvE HumanNormal player on TeamA or TeamB spawns at a team point, and any other
            // team spawns at a random bio revive point. The player gets 1000 max and current hp
            // and 0 ac.
            if (data.InfType == EInfType.HumanNormal)            // 正常人类玩家（非pve）
            {

                if (swapPoint == null && !isPve)
                {
                    if (data.team == FightTeam.TeamA || data.team == FightTeam.TeamB)
                    {
                        SetSelfRebornPosition(data.team);
                        swapPoint = selfPoint;
                    }
                    else
                    {
                        int index = UnityEngine.Random.Range(0, bioRevivePoint.Count - 1);
                        swapPoint = bioRevivePoint[index];
                    }
                }
                data.maxHp = 1000;
                data.curHp = data.maxHp;
                data.ac = 0;
                data.position = swapPoint.point;
            }
            else
            {
                // A monster spawns at a random bio revive point and plays the appear sound there
                // when the clip loads.
                if (data.IsMonster())
                {
                    int index = UnityEngine.Random.Range(0, bioRevivePoint.Count - 1);
                    swapPoint = bioRevivePoint[index];

                    AudioClip ac = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "bio_appear_1") as AudioClip;
                    if (ac != null)
                    {
                        if (swapPoint == null)
                        {
                            SetSelfRebornPosition(data.team);
                            swapPoint = selfPoint;
                        }
                        SimpleAudioManager.PlaySound(ac, swapPoint.point, false, false, "_BioAppera");
                    }
                }
            }

            // A spawn point is required before the player object can be created or moved; without
            // one this throws with CSDebug.lr's text.
            if (swapPoint == null)
            {
                throw new NullReferenceException(CSDebug.lr.ToString());
            }

            if (selfObje == null)
            {
                // Each VR mode loads its own prefab path and sets the LookCamera field of view to
                // GameConstData.VR_FOV; Normal mode instantiates by the playerPre prefab's name.
                if (VRManager._Mode == EVRMode.VRCardboard)
                {
                    selfObje = PhotonNetwork.Instantiate("VR/FPSRoleCardBoard", swapPoint.point, Quaternion.identity, 0);
                    Camera cam = selfObje.GetComponentInChildByPath<Camera>("LookCamera");
                    cam.fieldOfView = GameConstData.VR_FOV;
                }
                else if (VRManager._Mode == EVRMode.VRGear)
                {
                    selfObje = PhotonNetwork.Instantiate("VR/FPSRoleGear", swapPoint.point, Quaternion.identity, 0);
                    Camera cam = selfObje.GetComponentInChildByPath<Camera>("LookCamera");
                    cam.fieldOfView = GameConstData.VR_FOV;
                }
                else if (VRManager._Mode == EVRMode.NibiruVR)
                {
                    selfObje = PhotonNetwork.Instantiate("VR/FPSRoleNibiru", swapPoint.point, Quaternion.identity, 0);
                    Camera cam = selfObje.GetComponentInChildByPath<Camera>("LookCamera");
                    cam.fieldOfView = GameConstData.VR_FOV;
                }
                else if (VRManager._Mode == EVRMode.Normal)
                {
                    selfObje = PhotonNetwork.Instantiate(playerPre.name, swapPoint.point, Quaternion.identity, 0);
                }
                // The object is named after the local Photon player id, which is the same id
                // SetSelfRebornPosition uses to choose a spawn slot.
                selfObje.name = PhotonNetwork.player.ID.ToString();
                ctrl = selfObje.GetComponent<FighterController>();
                // The controller is handed to the trigger-event controller before ctrl.Initialize
                // runs.
                uiModeControler.SetPlayer(ctrl);
                ctrl.Initialize(null);
                // Normal mode rotates the lookat transform and the VR modes rotate the controller
                // transform; on first spawn _RotationX receives the point's yaw.
                if (VRManager._Mode == EVRMode.Normal)
                {
                    ctrl.lookat.transform.rotation = swapPoint.rotation;
                }
                else
                {
                    ctrl.transform.rotation = swapPoint.rotation;
                }
                ctrl.lookat._RotationX = swapPoint.rotation.eulerAngles.y;
                audiolst.FollowObj = ctrl.lookat.transform;
            }
            else
            {
                selfObje.transform.position = swapPoint.point;
                if (VRManager._Mode == EVRMode.Normal)
                {
                    ctrl.lookat.transform.rotation = swapPoint.rotation;
                }
                else
                {
                    ctrl.transform.rotation = swapPoint.rotation;
                }
                // On respawn _RotationX is reset to 0 and the yaw goes to _RotationY instead, and
                // only then does ctrl.OnReborn run.
                ctrl.lookat._RotationX = 0;
                ctrl.lookat._RotationY = swapPoint.rotation.eulerAngles.y;
                ctrl.OnReborn();
            }
            
            return;
        }

        private int PhotonViewID
        {
            get
            {
                // Returns the local Photon player id.
                return PhotonNetwork.player.ID;
            }
        }
        

        private void ToolsDataRefresh()
        {
        }

        // UI逻辑相关
        /// <summary>
        /// 打开界面
        /// </summary>
        /// <param name="type"></param>
        public void OpenWinByName(HudType type)       // 打开部分UI（都是界面上点击按钮那些）
        {
            // When uifight is null, only the HUD is opened.
            if (uifight != null)
            {
                uifight.pvp.OnOpenOtherWin();
            }
            HudManager.Instance.OpenHud(type, HudLoadType.Loader, true);
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="type"></param>
        public void CloseWinByName(HudType type)       // 关闭部分UI（都是界面上点击按钮那些）
        {
            // This mirrors OpenWinByName: it notifies uifight.pvp first, then closes the HUD.
            uifight.pvp.OnCloseOtherWin();
            HudManager.Instance.CloseHud(type, true);
        }

        /// <summary>
        /// 设置角落号码的显示与隐藏
        /// </summary>
        /// <param name="index"></param>
        /// <param name="isShow"></param>
        public void SetSupplyState(int index, bool isShow)
        {
            if (supplyPointList == null || supplyPointList.Count == 0) return;

            // Indexes follow the child order collected in Start; an index at or past the count is
            // ignored.
            if (index < supplyPointList.Count)
            {
                SupplyPoint supply = supplyPointList[index];
                supply.SetShow(isShow);
            }
        }

        /// <summary>
        /// 隐藏所有角落补给
        /// </summary>
        public void SetSupplyLoistByHide()
        {
            if (supplyPointList == null || supplyPointList.Count == 0) return;

            SupplyPoint supply = null;

            for (int i = 0; i < supplyPointList.Count; i++)
            {
                supply = supplyPointList[i];
                supply.SetShow(false);
            }
        }


        public int GetMPlayerUsedSkinHuman()
        {
            return GameProData.Inst().player.me.modelId;
        }

        public int GetMPlayerUsedSkinBio()
        {
            // Returns the base id of the currently clicked equip item in the BIO_5020201 category,
            // and falls back to the fixed id 5020101 when there is none.
            DataItemForEquip weapons = GameProData.Inst().ItemsDataManager.GetCurClickEquipDataByBaseId((int)ItemCategory.BIO_5020201);
            if (weapons != null)
            {
                return weapons.baseItemData.baseID;
            }
            return 5020101;
        }

        public void SetSelfRebornPosition(FightTeam team)
        {
            // The slot is the local player id modulo the team's point count; for example, id 7
            // with 3 team-A points gives slot 1. A negative remainder is clamped to 0, and any
            // team other than TeamA uses the team B points.
            int r = 0;
            if (team == FightTeam.TeamA)
            {
                r = PhotonViewID % teamAPoint.Count;
                if (r < 0)
                {
                    r = 0;
                }
                if (teamAPoint != null && r >= 0 && r < teamAPoint.Count)
                {
                    selfPoint = teamAPoint[r];
                }
            }
            else
            {
                r = PhotonViewID % teamBPoint.Count;
                if (r < 0)
                {
                    r = 0;
                }
                if (teamBPoint != null && r >= 0 && r < teamBPoint.Count)
                {
                    selfPoint = teamBPoint[r];
                }
            }
            // 更新位置
            if (selfPoint != null)
            {
                FightPlayerDataManager.Inst.GetSelf().position = selfPoint.point;
            }
        }

        public void InitPool()
        {
            // Creates 20 each of bullet1, penxue_red_new and smoke_hit at (2000, 2000, 2000)
            // through Pool at scene start.
            Vector3 pos = Vector3.one * 2000f;
            for (int i = 0; i < 20; i++)
            {
                Pool.Inst.Instantiatego(Pool.PrefabType.BULLET, "bullet1", pos, Quaternion.identity);
            }

            for (int i = 0; i < 20; i++)
            {
                Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "penxue_red_new", pos, Quaternion.identity);
            }

            for (int i = 0; i < 20; i++)
            {
                Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "smoke_hit", pos, Quaternion.identity);
            }
        }

        #region 
        public DataFightInfo GetACEFightData(object[] data)
        {
            DataFightInfo ACEPlayerInfo = null;
            List<DataFightInfo> listInfo = new List<DataFightInfo>();
            // Each non-null Hashtable gives one entry with Kills, Score, UserName and TeamName,
            // and a missing key falls back to 0 or an empty string. An empty array falls back to
            // the local data instead.
            if (data.Length > 0)
            {
                Hashtable userFightDataArray = null;
                for (int i = 0; i < data.Length; i++)
                {
                    userFightDataArray = (Hashtable)data[i];
                    if (userFightDataArray == null)
                    {
                        continue;
                    }

                    DataFightInfo userInfo = new DataFightInfo();
                    userInfo.Kills = userFightDataArray.ContainsKey(NormalConstCustom.Kills) ? (Int32)userFightDataArray[NormalConstCustom.Kills] : 0;
                    userInfo.Score = userFightDataArray.ContainsKey(NormalConstCustom.Score) ? (Int32)userFightDataArray[NormalConstCustom.Score] : 0;
                    userInfo.PlayerName = userFightDataArray.ContainsKey(NormalConstCustom.UserName) ? (String)userFightDataArray[NormalConstCustom.UserName] : string.Empty;
                    // TeamName arrives as a byte and is cast to FightTeam, and it is 0 when
                    // absent.
                    userInfo.TeamName = (FightTeam)(userFightDataArray.ContainsKey(NormalConstCustom.TeamName) ? (Byte)userFightDataArray[NormalConstCustom.TeamName] : 0);

                    listInfo.Add(userInfo);
                }
            }
            else
            {
                listInfo = GetGameFightResultFromLocal();
            }

            // The list is sorted with CompareACE and its first entry is returned as the result.
            listInfo.Sort(new CompareACE());
            ACEPlayerInfo = listInfo[0];
            return ACEPlayerInfo;
        }

        /// <summary>
        /// 得到排序后的战斗信息
        /// </summary>
        /// <returns></returns>
        public List<DataFightInfo> GetSortedFightInfoFromLocal()
        {
            List<DataFightInfo> listInfo = GetGameFightResultFromLocal();
            listInfo.Sort(new CompareACE());
            return listInfo;
        }


        public int GetPlayerACERank()
        {
            //0 第一 1 第二
            List<DataFightInfo> d = Inst.GetSortedFightInfoFromLocal();
            // Stays -1 when no entry's ownerID equals the local Photon player id; if the id
            // appears twice, the last match wins.
            int rank = -1;
            for (int i = 0; i < d.Count; i++)
            {
                if (d[i].ownerID == PhotonNetwork.player.ID)
                {
                    rank = i;
                }
            }

            return rank;
        }

        /// <summary>
        /// 获得战斗详情（从本地数据）
        /// </summary>
        /// <returns></returns>
        public List<DataFightInfo> GetGameFightResultFromLocal()
        {
            // Builds one entry per player in AllPlayer; Assists is always 0.
            List<DataFightInfo> listInfo = new List<DataFightInfo>();
            Dictionary<int, FightPlayerData> dicRoom = FightPlayerDataManager.Inst.AllPlayer;

            DataFightInfo userInfo;
            int iSumCountTeamA = 0;
            int iSumCountTeamB = 0;
            foreach (FightPlayerData playerData in dicRoom.Values)
            {
                userInfo = new DataFightInfo();
                userInfo.Assists = 0;		// 助攻

                userInfo.Deaths = playerData.deaths;	// 死亡数

                userInfo.survive = playerData.survive;		// 存活时间


                userInfo.Kills = playerData.killNum;	// 杀死的囚犯数
                userInfo.infKills = playerData.infKill;	// 杀死的感染者数
                userInfo.ownerID = playerData.ownerID;
                userInfo.PlayerId = playerData.playerID;
                userInfo.PlayerName = playerData.playerName;
                userInfo.RankLevel = playerData.rank;
                userInfo.Score = playerData.score;
                userInfo.TeamName = playerData.team;
                userInfo.wponId = playerData.wponID;      // 武器ID
                userInfo.icon = playerData.icon;

                // Rank is a running count per team in dictionary enumeration order: TeamA uses one
                // counter and every other team shares the second. For example, players enumerated
                // as A, B, A get 1, 1, 2.
                if (userInfo.TeamName == FightTeam.TeamA)
                {
                    iSumCountTeamA++;
                    userInfo.Rank = iSumCountTeamA;
                }
                else
                {
                    iSumCountTeamB++;
                    userInfo.Rank = iSumCountTeamB;
                }
                listInfo.Add(userInfo);
            }
            return listInfo;
        }
        #endregion
    }
}
