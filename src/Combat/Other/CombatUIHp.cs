/*
 * Drives one head-top health bar for one player. The constructor takes a PlayerHp view from
 * PlayerHpManager. OnUpdate, given an attackFocus owner id, projects a point two units above the
 * player into screen space and shows a green teammate bar or a red enemy bar. An enemy bar shows
 * only while that enemy is the focus, or for two seconds after ShowHitHp records a hit with a
 * clear line of sight. Hide and Clear put the view away.
 */
using UnityEngine;

namespace Combat.Other
{
    public class CombatUIHp : Interface.IClear
    {
        /// <summary>
        /// Stays -2 when no player is given. The view is still fetched, but OnUpdate then does
        /// nothing.
        /// </summary>
        public int          ownerID = -2;
        private int         preHp;
        /// <summary>
        /// Seconds since the last visible hit. Hide sets it to 1000, which closes the two-second
        /// window.
        /// </summary>
        private float       timer;
        private string      playerName;
        private FightTeam   playerTeam;
        private FightTeam   masterTeamName;
        private bool        isTeammate;
        private bool        NotTeammateShow;
        Fighting.FightPlayerData _player;
        PlayerHp            _hpview;
        Transform           _trans;

        public CombatUIHp(Fighting.FightPlayerData player, Camera camera)
        {
            if(player != null)
            {
                ownerID = player.ownerID;
                _player = player;
                playerName = _player.playerName;
            }
            if (VRManager._ShowVRMark)
            {
                _hpview = PlayerHpManager.Inst.GetPlayerHp(ownerID);
                _hpview.ownerid = ownerID;
            }
            else
            {
                _hpview = PlayerHpManager.Inst.GetPlayerHp();
                _hpview.ownerid = ownerID;
            }
        }

        private Camera _camera { get { return HpUIManager.firstCamera; } }

        public void OnUpdate(int attackFocus)
        {
            if (_hpview == null || _player == null)
                return;
            Controller.BasicController bc = Controller.BasicController.Get(ownerID);
            if (bc == null || bc.self == null)
            {
                return;
            }
            playerName = _player.playerName;
            _trans = bc.self;
            // An attackFocus of -2 suppresses the bar. On the TeamA side in Gost mode, it is
            // forced to -2.
            if (PhotonTool.lastRoomData.gameMode == "Gost" && PhotonTool.round.selfTeam == FightTeam.TeamA)
                attackFocus = -2;
            if (_camera && VRManager._Mode == EVRMode.Normal && attackFocus != -2)
            {
                //update player data
                _player = Fighting.FightPlayerDataManager.Inst.GetPlayer(ownerID);

                Vector3 screenPos = _trans.position + Vector3.up * 2.0f;
                float curHp = _player.curHp;
                // A player at zero or lower health has the bar hidden.
                if (curHp <= 0)
                {
                    Hide();
                    return;
                }
                bool isFirst = false;
                // In third-person view, teams are compared against the local first controller; in
                // first-person view, against the spectated target. A player in team NONE always
                // counts as an enemy. Any other view type hides the bar.
                if (Controller.CombatViewerManager.Instance.ViewType == Enum.ViewerType.Third)
                {
                    Controller.BasicController target = CombatTool.first;
                    if (target != null)
                    {
                        isFirst = true;
                        Controller.FightController fightController = target as Controller.FightController;
                        isTeammate = _player.team == fightController.player.team;
                        if (_player.team == FightTeam.NONE)
                        {
                            isTeammate = false;
                        }
                    }
                }
                else if(Controller.CombatViewerManager.Instance.ViewType == Enum.ViewerType.First)
                {
                    if (Controller.CombatViewerManager.Instance.targert != null)
                    {
                        isFirst = true;
                        Controller.FightController fightController = Controller.CombatViewerManager.Instance.targert as Controller.FightController;
                        isTeammate = _player.team == fightController.player.team;
                        if (_player.team == FightTeam.NONE)
                        {
                            isTeammate = false;
                        }
                    }
                }

                if (isFirst)
                {
                    // The health percent is truncated, then turned into a fill ratio 0.01 below
                    // it. For example, 75 of 120 HP gives 62 and a ratio of 0.61; full health
                    // gives 0.99.
                    curHp = (int)((curHp / _player.maxHp) * 100);
                    float ratio = (((int)((float)curHp ))* 1.0f) / 100.0f-0.01f;
                    Vector3 camearPos = _camera.WorldToScreenPoint(screenPos);

                    _hpview.SetColor(isTeammate ? Color.green : Color.red);
                    if (!isTeammate)
                    {
                        // A hit within the last two seconds shows the enemy bar; after that, or
                        // with no hit, the bar is hidden. The focus check below can still show it
                        // again in the same frame.
                        if (NotTeammateShow)
                        {
                            timer += Time.deltaTime;
                            if (timer > 2f)
                            {
                                Hide();
                            }
                            else
                            {
                                ShowLookEnemyHp(camearPos, 1, -1 , ratio);
                            }
                        }
                        else
                        {
                            Hide();
                        }
                        // A focused enemy always shows, with the slider and label arguments
                        // swapped compared with the hit-window call.
                        if (attackFocus == ownerID)
                        {
                            ShowLookEnemyHp(camearPos, -1, 1f, ratio);
                        }
                    }
                    else
                    {
                        // The teammate carrying the C4 gets icon 1; everyone else gets 0.
                        ShowTeammateHp(camearPos, PhotonTool.round.c4Owner == ownerID ? 1 : 0, ratio);
                    }
                }
                else
                {
                    Hide();
                }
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
            _hpview.Hide();
        }

        public void Clear()
        {
            if (_hpview != null)
            {
                _hpview.used = false;
                Hide();
            }
        }

        /// <summary>
        /// Resets the window timer even when visibility cannot be checked. The bar becomes eligible
        /// only if no collider on layers 8 or 27 blocks the line from the camera to one unit above
        /// the player.
        /// </summary>
        public void ShowHitHp(int currentHp = 0)
        {
            timer = 0;
            if (_trans == null || _camera == null)
            {
                return;
            }
            Vector3 targetPosition = _trans.position + Vector3.up;
            if (!Physics.Linecast(_camera.transform.position, targetPosition, (1 << 8) | (1 << 27)))
            {
                NotTeammateShow = true;
            }
        }

        void ShowTeammateHp(Vector3 screenPos, float icon, float ratio)
        {
            if (_hpview != null)
            {
                // A screen z below 0.05 means the point is behind the camera or almost at it, so
                // the bar is hidden.
                if (screenPos.z < 0.05f)
                {
                    _hpview.Hide();
                }
                else
                {
                    _hpview.show(icon, 1f, 1f);
                    _hpview.SetData(screenPos, ratio, playerName);
                }
            }
        }

        void ShowLookEnemyHp(Vector3 screenPos, float slider, float lable, float ratio)
        {
            if (_hpview != null)
            {
                if (screenPos.z < 0.05f)
                {
                    _hpview.Hide();
                }
                else
                {
                    _hpview.show(0, lable, slider);
                    _hpview.SetData(screenPos, ratio, playerName);
                }
            }
        }
    }
}
