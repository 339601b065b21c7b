/*
 * Runs the tutorial locally on top of CombatModeTRB. Send_EnterBattle builds the enter-battle
 * array itself instead of receiving one, and EnterBattleInitPlayerData fills the player record
 * from it. That method then feeds a locally built game-state array into
 * OnGameStateAndGameProgerss, which calls RoundStart to mark the round as playing and broadcast
 * the guide-part-end message. The first player spawns only in Laser judge mode, at the guide
 * point, and bomb planting is still sent as a network event.
 */
using UnityEngine;
using Combat.Controller;
using Combat.Data;
using static Combat.Other.PlayerPoint;
using Broadcast;
using Combat;
using Combat.Enum;
using Fighting;

namespace Combat.Game
{
    /// <summary>
    /// 教学模式
    /// </summary>
    public class CombatModeGuide : CombatModeTRB
    {
        public override void InitFirstPlayerData()
        {
            GameProData.Inst().equipList.weaponCache.OnGuideWponPackeChange();
            PlayerWponPackge.InitializeWeapon();
            // For the local entry built in Send_EnterBattle, EnterBattleInitPlayerData later sets
            // selfTeam again from slot 1 of that array.
            PhotonTool.round.selfTeam = FightTeam.TeamB;
        }

        public override void Send_EnterBattle()
        {
            int id = PhotonNetwork.player.ID;
            // The slot layout matches EnterBattleInitPlayerData: 0 is the viewer flag, 1 the team,
            // 2 the name, 3 the player id, and so on. Slot 9 must be a boxed byte because it is
            // unboxed with a byte cast; the other slots are boxed ints.
            object[] arry = new object[] { 0, 2, 0, 0, 0, 0, 0, 0, 0, (byte)0, 0, 0, 0, 0, 0 };
            int index = 0;

            Debug.Log("Send_EnterBattle >>> ");
            EnterBattleInitPlayerData(id, arry, ref index);
        }

        protected override bool EnterBattleInitPlayerData(int ownerID, object[] data, ref int index)
        {
            FightPlayerData playerData = FightPlayerDataManager.Inst.GetPlayer(ownerID);
            playerData.ownerID = ownerID;

            int startIndex = 0;
            // Each null slot falls back to a default: 0 for numbers, an empty name, and -1 for
            // playerID.
            playerData.team = (FightTeam)(byte)(data[startIndex + 1] != null ? (int)data[startIndex + 1] : 0);
            playerData.playerName = data[startIndex + 2] != null ? data[startIndex + 2].ToString() : string.Empty;
            playerData.playerID = data[startIndex + 3] == null ? -1 : (int)data[startIndex + 3];
            playerData.killNum = data[startIndex + 4] != null ? (int)data[startIndex + 4] : 0;
            playerData.deaths = data[startIndex + 5] != null ? (int)data[startIndex + 5] : 0;
            playerData.score = data[startIndex + 6] != null ? (int)data[startIndex + 6] : 0;
            playerData.curHp = data[startIndex + 7] != null ? (int)data[startIndex + 7] : 0;
            playerData.rank = data[startIndex + 8] != null ? (int)data[startIndex + 8] : 0;
            // Any non-zero byte selects VRCardboard.
            playerData.vrmode = (data[startIndex + 9] != null ? (byte)data[startIndex + 9] : (byte)0) > 0 ? EVRMode.VRCardboard : EVRMode.Normal;
            playerData.icon = data[startIndex + 10] != null ? (int)data[startIndex + 10] : 0;
            playerData.HeadShot = data[startIndex + 11] != null ? (int)data[startIndex + 11] : 0;
            int lbytes = data[startIndex + 12] != null ? (int)data[startIndex + 12] : 0;
            playerData.countryflag = data[startIndex + 13] != null ? (int)data[startIndex + 13] : 0;
            // The judge slot is read as an int and narrowed to byte before the enum cast, so 258
            // becomes 2.
            playerData.judgeMode = (Judge)(byte)lbytes;
            playerData.isViewer = data[startIndex] != null ? (int)data[startIndex] == 1 : false;

            //是否是玩家自已,这将是玩家重生和自动选中重生点依据
            if (playerData.ownerID == PhotonNetwork.player.ID)
                PhotonTool.round.serverReborn = playerData.isViewer;

            FightPlayerDataManager.Inst.AddPlayerData(playerData);
            if (ownerID == PhotonNetwork.player.ID)
                PhotonTool.round.selfTeam = playerData.team;

            // The game-state array is built here with fixed values rather than coming from the
            // server, so the round starts without a network round-trip.
            object[] lTemp = new object[] { ownerID, false, (byte)1, 99999, 0, 0, 0 };

            this.OnGameStateAndGameProgerss(lTemp);


            // Always returns false once setup is done.
            return false;
        }

        protected override void OnGameStateAndGameProgerss(object[] data)
        {
            base.OnGameStateAndGameProgerss(data);
            object[] objs = new object[] { 99999 };
            RoundStart(objs);
        }

        protected override void RoundStart(object[] data)
        {
            // The state is set to Playing before base.RoundStart runs, so the base handler already
            // sees the playing state.
            PhotonTool.roundState = RoundState.Playing;
            base.RoundStart(data);

            BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
        }

        /// <summary>
        /// This empty override means the base god-time handling does not run in this mode.
        /// </summary>
        protected override void SetGodTimeState(bool active)
        {

        }

        protected override BasicController InstantiateFirstPlayer(int ownerID, FightTeam team, Point point)
        {
            if (Combat.Data.JudgePlayer.Inst.mode != Combat.Enum.Judge.Laser)
                return null;

            var ctrl = BasicController.Get(ownerID);
            // The passed point is ignored; the player always spawns at the advanced guide point.
            point = new Point(GameProData.Inst().advancedGuidePoint);

            GameObject go = null;
            int fov = 60;

            // An existing controller for this owner is reused; the FPSOffline prefab is
            // instantiated only when there is none.
            if (ctrl == null)
            {
                GameObject resource = Resources.Load("FPSOffline", typeof(GameObject)) as GameObject;
                go = Object.Instantiate(resource, point.point, point.rotation) as GameObject;
            }

            if (go != null)
                ctrl = go.GetComponent<BasicController>();

            var params_camera = ctrl.notify.broadcastFun<LookParameter>((ushort)NotifyEvent.SetLookParam);
            params_camera.scenecamera.fieldOfView = fov;

            ctrl.transform.position = point.point;
            ctrl.transform.rotation = point.rotation;

            //设置控制器的第一视角显示.
            ModeNotify.Broadcastmsg<Camera>(ModeEvent.SetFPSDisplay, params_camera.scenecamera);
            return ctrl;
        }

        protected override void SendBombInstall()
        {
            base.SendBombInstall();
            // Nothing is sent without a controller. Otherwise the event carries the position, the
            // recoil target rotation and whether the C4 is inside the area.
            if (ctrl == null)
                return;

            var p = ctrl.self.position;
            var r = ctrl.recoil.rotate.targQua;
            PhotonEventCall.onEventCall(
                (byte)PhotonNetR.BombPlant,
                new object[] { (byte)1, p, r, PhotonTool.round.C4IsInArea }
                );
        }

        public override void Clear()
        {
            base.Clear();

        }
    }
}
