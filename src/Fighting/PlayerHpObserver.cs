/*
 * Tracks one other player's on-screen health bar, refreshed each frame by OnUpdate with that
 * player's owner id and transform. OnUpdate borrows a PlayerHp view from PlayerHpManager the first
 * time it runs, projects a point two units above the player into screen space, colours the bar
 * green for teammates and red otherwise, and decides whether to show it. Teammates stay visible
 * while alive. Enemies are shown for about two seconds after ShowHitHp reports a hit with a clear
 * line of sight, or while PlayerHpManager.Inst.ownerid matches them. Hide and Clear both reset the
 * hit state, and Clear also releases the borrowed view by setting its used flag to false.
 */
using UnityEngine;

namespace Fighting
{
    public class PlayerHpObserver : Interface.IClear
    {
        private int preHp = 0;
        /// <summary>
        /// Seconds since the last ShowHitHp call. Hide sets it to 1000 so that an old hit counts as
        /// expired.
        /// </summary>
        private float timer = 0f;
        private string playerName;
        private FightTeam playerTeam;
        private FightTeam masterTeamName;
        private bool isTeammate = false;
        /// <summary>
        /// Set by ShowHitHp when the hit player is in plain view and cleared by Hide; while it is
        /// set, enemy bars run the two-second timer.
        /// </summary>
        private bool NotTeammateShow = false;

        private PlayerHp hpview = null;

        /// <summary>
        /// Transform cached by the last OnUpdate. ShowHitHp returns early until OnUpdate has run at
        /// least once.
        /// </summary>
        private Transform trans = null;

        /// <summary>
        /// If the player has no data yet, playerName stays null and the bar is labelled with null.
        /// </summary>
        public PlayerHpObserver(FightController ctrl)
        {
            FightPlayerData data = FightPlayerDataManager.Inst.GetPlayer(ctrl.view.ownerId);
            if (data != null)
                playerName = data.playerName;
        }
        public PlayerHpObserver(int ownerid)
        {
            FightPlayerData data = FightPlayerDataManager.Inst.GetPlayer(ownerid);
            if (data != null)
                playerName = data.playerName;
        }

        public void OnUpdate(int ownerid, Transform trans)
        {
            this.trans = trans;

            if (PlayerHpManager.Inst == null)
                return;

            // The local player never gets a view. When _ShowVRMark is set, the manager is asked
            // for a view keyed by owner id; otherwise any free view is taken.
            if (hpview == null && ownerid != PhotonNetwork.player.ID)
            {
                if (VRManager._ShowVRMark)
                {
                    hpview = PlayerHpManager.Inst.GetPlayerHp(ownerid);
                    hpview.ownerid = ownerid;
                }
                else
                {
                    hpview = PlayerHpManager.Inst.GetPlayerHp();
                    hpview.ownerid = ownerid;
                }
            }

            // Without a local controller there is no camera to project with, so the bar is hidden.
            if (NewRoom.RoomManager.Inst.ctrl == null)
            {
                Hide();
                return;
            }

            Camera cam = NewRoom.RoomManager.Inst.ctrl.lookat.Camera;
            // Bars are drawn only in Normal VR mode and only when a camera exists; every other
            // case hides the bar.
            if (cam && VRManager._Mode == EVRMode.Normal)
            {
                FightPlayerData data = FightPlayerDataManager.Inst.GetPlayer(ownerid);
                FightPlayerData selfData = FightPlayerDataManager.Inst.GetPlayer(PhotonNetwork.player.ID);
                if (data == null || selfData == null)
                {
                    Hide();
                    return;
                }

                Vector3 targetPos = trans.position + Vector3.up * 2;
                float hp = data.curHp;

                bool allHide = PlayerHpManager.Inst.allHide;
                if (hp <= 0 || allHide)
                {
                    Hide();
                    return;
                }

                isTeammate = data.team == selfData.team;
                // In game modes whose name contains "Person" or "Path", everyone counts as an
                // enemy whatever their team.
                if (PhotonTool.lastRoomData.gameMode.Contains("Person") || PhotonTool.lastRoomData.gameMode.Contains("Path"))
                {
                    isTeammate = false;
                }

                if (hpview != null)
                    hpview.SetColor(isTeammate ? Color.green : Color.red);
                int curGoalid = PhotonTool.round.c4Owner;


                Vector3 pos = cam.WorldToScreenPoint(targetPos);
                // The health percentage is truncated to an integer before it becomes the ratio.
                // For example, hp 75 of 100 gives 75 and a ratio of 0.74, and hp 1 of 3 gives 33
                // and 0.32. Full health yields 0.99.
                int curHp = (int)(hp / data.maxHp * 100f);
                float ratio = curHp * 1f / 100f - 0.01f;
                if (!isTeammate)
                {
                    // The timer grows each frame after a hit; once it passes 2 seconds the bar
                    // hides until the next visible hit.
                    if (NotTeammateShow)
                    {
                        timer += Time.deltaTime;
                        if (timer > 2)
                        {
                            Hide();
                        }
                        else
                        {
                            ShowLookEnemyHp(pos, 1, -1, ratio);
                        }
                    }
                    else
                    {
                        Hide();
                    }

                    // This runs after the hide-or-show choice above, so it can show the bar again
                    // in the same frame. The slider and label arguments are swapped compared with
                    // the hit display.
                    if (PlayerHpManager.Inst.ownerid == ownerid)
                    {
                        ShowLookEnemyHp(pos, -1, 1, ratio);
                    }
                }
                else
                {
                    // Icon 1 marks the teammate whose owner id equals PhotonTool.round.c4Owner;
                    // other teammates get icon 0.
                    ShowTeammateHp(pos, curGoalid == ownerid ? 1 : 0, ratio);
                }

                preHp = curHp;
            }
            else
            {
                Hide();
            }
        }

        public void Hide()
        {
            NotTeammateShow = false;
            timer = 1000;

            if (hpview != null)
                hpview.Hide();
        }

        public void Clear()
        {
            if (hpview != null)
            {
                hpview.used = false;
                Hide();
            }
        }

        /// <summary>
        /// 显示击中敌人
        /// </summary>
        public void ShowHitHp(int currentHp)
        {
            // The timer restarts on every hit, but NotTeammateShow is only set when the linecast
            // is clear.
            timer = 0f;

            if (trans == null)
                return;

            Camera cam = NewRoom.RoomManager.Inst.ctrl.lookat.Camera;
            Vector3 target = trans.position + Vector3.up;

            // The ray runs from the camera to one unit above the player and is tested against
            // layer mask 256. A hit on that mask leaves the enemy bar hidden.
            if (!Physics.Linecast(cam.transform.position, target, 256))
            {
                NotTeammateShow = true;
            }
        }

        private void ShowTeammateHp(Vector3 screenPos, float icon, float ratio)
        {
            if (hpview != null)
            {
                // A screen z below 0.05 means the point is behind or almost at the camera, so the
                // view is hidden rather than placed.
                if (screenPos.z < 0.05f)
                {
                    hpview.Hide();
                    return;
                }

                hpview.show(icon, 1, 1);
                hpview.SetData(screenPos, ratio, playerName);
            }
        }

        private void ShowLookEnemyHp(Vector3 screenPos, float slider, float lable, float ratio)
        {
            if (hpview != null)
            {
                if (screenPos.z < 0.05f)
                {
                    hpview.Hide();
                    return;
                }

                // The show arguments are icon 0, then label, then slider, the reverse of this
                // method's parameter order.
                hpview.show(0, lable, slider);
                hpview.SetData(screenPos, ratio, playerName);
            }
        }
    }
}
