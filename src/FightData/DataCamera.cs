/*
 * Tracks which players can be watched through the spectator camera and which target is on screen.
 * Two parallel lists hold the registry, one with owner IDs and one with the matching entries.
 * ShowCamera walks the entries through CheckCamere, which filters by team, death and game mode.
 * The entry it accepts becomes lastCamera, and BattleFightManager parents the view to that entry's
 * object. Join, death, revival and position calls keep separate ID lists and a position map.
 * OnPlayerDie reads those lists and the last team filter to move off a target that has just died.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FightData
{
    /// <summary>
    /// One spectator target: the owner's ID, display name and team, plus the GameObject the
    /// spectator view is parented to when this entry is shown.
    /// </summary>
    public class DataCameraPlayer
    {
        public string playerName;
        public int playerID;
        public string teamName;
        public GameObject CameraObj;

    }

    public class DataCamera
    {

        ////发生摄像位置的玩家
        private Dictionary<int, Vector3> PlayerPositionList;
        ////游戏中的玩家ID有重
		private List<int> InGamePlayerIDList;
        ////游戏中死亡的玩家ID
        private List<int> DeadPlayerIdList;
        //游戏中死亡的怪
        private List<int> DeadMonsterIDList;
        /// <summary>
        /// InCameraID and playerList are parallel, so index i in one describes the same owner as
        /// index i in the other; every add and remove must touch both at the same position.
        /// </summary>
        private List<int> InCameraID;
        private List<DataCameraPlayer> playerList;
        /// <summary>
        /// Entry currently on screen, compared by CameraObj to tell whether a removed owner was the
        /// one being watched.
        /// </summary>
        private DataCameraPlayer lastCamera;
        /// <summary>
        /// Cursor into playerList kept between calls, so the paging overload of ShowCamera steps on
        /// from the last shown entry.
        /// </summary>
        private int curShowCameraIndex;

        /// <summary>
        /// Scratch slot written by CheckCamere; ShowCamera reads the accepted entry's name from it
        /// after the check returns.
        /// </summary>
        private DataCameraPlayer checkItem;
        public bool isShowCamera;
		/// <summary>
		/// Team passed to the last ShowCamera call, reused by OnPlayerDie to pick a new target with
		/// the same filter.
		/// </summary>
		private string lastTeamName = string.Empty;
        public DataCamera()
        {
            InCameraID = new List<int>();
            playerList = new List<DataCameraPlayer>();
            DeadPlayerIdList = new List<int>();
			InGamePlayerIDList = new List<int>();
            PlayerPositionList = new Dictionary<int, Vector3>();

            DeadMonsterIDList = new List<int>();
        }

        /// <summary>
        /// Updates the team of the first entry with this ID, then records the ID in
        /// DeadPlayerIdList whether or not an entry matched, without checking for an existing copy.
        /// </summary>
        public void ChangePlayerTeam(int playerId, string teamName)
        {
            for (int i = 0; i < playerList.Count; i++)
            {
                if (playerList[i] == null)
                {
                    continue;
                }
                if (playerList[i].playerID == playerId)
                {
                    playerList[i].teamName = teamName;
                    break;
                }
            }
            DeadPlayerIdList.Add(playerId);
        }

        public void ChangeTotalPlayerToTeam(string teamName)
        {
            for (int i = 0; i < playerList.Count; i++)
            {
                if (playerList[i] == null)
                {
                    continue;
                }
                playerList[i].teamName = teamName;
            }
        }

        /// <summary>
        /// Re-adding an existing owner removes its old pair first and appends the new one at the
        /// end, so each ID appears once and its paging position moves to the last slot.
        /// </summary>
        public void AddPlayerCamera(int ownerID, string playerName, string teamName, GameObject player)
        {
            int index = 0;
            if (InCameraID.Contains(ownerID))
            {
                index = InCameraID.IndexOf(ownerID);
                InCameraID.RemoveAt(index);
                playerList.RemoveAt(index);
            }
            InCameraID.Add(ownerID);
            checkItem = new DataCameraPlayer();
            checkItem.playerID = ownerID;
            checkItem.playerName = playerName;
            checkItem.teamName = teamName;
            checkItem.CameraObj = player;
            playerList.Add(checkItem);
        }

        /// <summary>
        /// Drops an owner from the registry and hands the camera back to mainStageCamera if that
        /// owner was on screen. Unlike RemovePlayerCamera, it keeps the stored position and returns
        /// nothing.
        /// </summary>
        public void CheckCameraForAth(int ownerID, Transform mainStageCamera)
        {
            int index = 0;
            if (InCameraID.Contains(ownerID))
            {
                index = InCameraID.IndexOf(ownerID);
                // The ID list is trimmed here and playerList after the check below, so indices in
                // the two lists stay lined up.
                InCameraID.RemoveAt(index);

                if (lastCamera != null && playerList[index].CameraObj == lastCamera.CameraObj)
                {
                    BattleFightManager.Inst.OnShowCameraWithParent(mainStageCamera);
                }

                playerList.RemoveAt(index);
            }
        }

        /// <summary>
        /// Same removal as CheckCameraForAth, but it also forgets the owner's last position.
        /// Returns true only when the removed entry was the one on screen, which means the camera
        /// was moved to mainStageCamera.
        /// </summary>
        public bool RemovePlayerCamera(int ownerID, Transform mainStageCamera)
        {
            var result = false;
            int index = 0;
            if (InCameraID.Contains(ownerID))
            {
                index = InCameraID.IndexOf(ownerID);
                InCameraID.RemoveAt(index);

                if (lastCamera != null && playerList[index].CameraObj == lastCamera.CameraObj)
                {
                    BattleFightManager.Inst.OnShowCameraWithParent(mainStageCamera);
                    result = true;
                }

                playerList.RemoveAt(index);
            }

            if (PlayerPositionList.ContainsKey(ownerID))
            {
                PlayerPositionList.Remove(ownerID);
            }
            return result;

        }

		//玩家加入房间
		public bool OnPlayerAddRoom(int ownerID)
		{
			// Returns true only on the first join of an ID; a repeated join leaves the list
			// unchanged and returns false.
			if (!InGamePlayerIDList.Contains(ownerID))
			{
				InGamePlayerIDList.Add(ownerID);
                return true;
			}
			else
			{
                return false;
			}
            
		}

        /// <summary>
        /// Takes the owner out of the in-game list and the position map. A first death adds the ID
        /// to DeadPlayerIdList; a death of an ID already there goes to DeadMonsterIDList instead,
        /// at most once.
        /// </summary>
        public void OnPlayerDie(int ownerID)
        {
			if (InGamePlayerIDList.Contains(ownerID))
			{
				InGamePlayerIDList.Remove(ownerID);
			}
            if (PlayerPositionList.ContainsKey(ownerID))
            {
                PlayerPositionList.Remove(ownerID);
            }
            if (!DeadPlayerIdList.Contains(ownerID))
            {
                DeadPlayerIdList.Add(ownerID);
                //如果是镜头人物死亡，就切换镜头
                if (isShowCamera && ownerID == lastCamera.playerID)
                {
                    // Picks the first eligible entry from the start of playerList, using the team
                    // of the last ShowCamera call.
                    ShowCamera(lastTeamName);
                }
            }
            else
            {
                if (!DeadMonsterIDList.Contains(ownerID))
                {
                    DeadMonsterIDList.Add(ownerID);
                }
            }

        }

        public void UpdatePlayerPosition(int ownerID, Vector3 position)
        {
            // Indexer assignment inserts or overwrites, so no existence check is needed.
            PlayerPositionList[ownerID] = position;
        }

        public Vector3 GetPlayerPosition(int ownerID)
        {
            if (PlayerPositionList.ContainsKey(ownerID))
            {
                return PlayerPositionList[ownerID];
            }

            // Unknown IDs, including removed or dead owners, read as the origin.
            return Vector3.zero;
        }

        /// <summary>
        /// A revived owner leaves both dead lists; if the ID was not in DeadPlayerIdList, nothing
        /// changes and the result is false.
        /// </summary>
        public bool OnPlayerReborn(int ownerID)
        {
            if (DeadPlayerIdList == null)
            {
                return false;
            }
            if (DeadPlayerIdList.Contains(ownerID))
            {
                DeadMonsterIDList.Remove(ownerID);
                DeadPlayerIdList.Remove(ownerID);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Answers from the camera registry InCameraID, not from InGamePlayerIDList.
        /// </summary>
        public bool IsPlayerInGame(int ownerID)
		{
			if (InCameraID.Contains(ownerID))
				return true;

			return false;
		}

        public bool IsPlayerInDie(int ownerID)
        {
            if (DeadPlayerIdList.Contains(ownerID))
                return true;

            return false;
        }

		/// <summary>
		/// Scans from index 0 and stops at the first entry CheckCamere accepts, leaving
		/// curShowCameraIndex there. Returns that entry's name, or empty when none qualifies, in
		/// which case isShowCamera ends false.
		/// </summary>
		public string ShowCamera(string teamName)
		{
            lastTeamName = teamName;
			for (int i = 0; i < playerList.Count; i++)
			{
				curShowCameraIndex = i;
                checkItem = playerList[i];
                isShowCamera = CheckCamere(teamName);
				if (isShowCamera)
				{
					return checkItem.playerName;
				}
			}

			return string.Empty;
		}

        /// <summary>
        /// Steps the cursor one entry at a time, forward when changePage is false and backward when
        /// true, wrapping around. For example, with 3 entries and the cursor at 0, backward gives
        /// (0 - 1 + 3) % 3 = 2. The cursor moves before the first check, so the current entry is
        /// tried last.
        /// </summary>
        public string ShowCamera(string teamName,bool changePage)
        {
            lastTeamName = teamName;
            var cameraCounts = playerList.Count;

            if(cameraCounts == 0)
            {
                return string.Empty;
            }

			int recycleIndex = 0;

			while (true)
            {

                if (!changePage)
                {
                    curShowCameraIndex = (curShowCameraIndex + 1) % cameraCounts;
                }
                else
                {
                    curShowCameraIndex = (curShowCameraIndex - 1 + cameraCounts) % cameraCounts;
                }

                isShowCamera = CheckCamere(teamName);

                if (isShowCamera)
                {
                    return checkItem.playerName;
                }
				recycleIndex++;
				// After more than twice the entry count of rejected checks it gives up and returns
				// empty; with 3 entries, that is 7 checks.
				if (recycleIndex > cameraCounts * 2)
				{
					return string.Empty;
				}
            }
        }

        /// <summary>
        /// 显示玩家死亡镜头
        /// </summary>
        /// <param name="playerID">玩家ID</param>
        public void ShowCameraForPlayer(int playerID)
        {
            // Targets the first entry with this ID that has a camera object and places
            // PlayerDieCamera 3.7 units along local Z, turned 180 degrees about Y. The cursor and
            // isShowCamera are left as they were.
            for (int i = 0; i < playerList.Count; i++)
            {
                DataCameraPlayer checkPlayer = playerList[i];
                if (checkPlayer == null || checkPlayer.CameraObj == null) continue;
                if (checkPlayer.playerID == playerID)
                {
                    lastCamera = checkPlayer;
                    lastCamera.CameraObj.SetActive(true);
                    BattleFightManager.Inst.OnShowCameraWithParent(lastCamera.CameraObj.transform);
                    BattleFightManager.Inst.PlayerDieCamera.localPosition = new Vector3(0, 0, 3.7f);
                    Quaternion lookRotation = Quaternion.Euler(new Vector3(0, -180, 0));
                    BattleFightManager.Inst.PlayerDieCamera.localRotation = lookRotation;
                    break;
                }
            }
        }

        /// <summary>
        /// Decides whether the entry at the cursor may be shown. If it may, the entry becomes the
        /// on-screen target: its camera object is activated and the view is parented to it. Every
        /// rejection leaves lastCamera unchanged.
        /// </summary>
        private bool CheckCamere(string teamName)
        {
            if (curShowCameraIndex < 0 || curShowCameraIndex > playerList.Count)
            {
                return false;
            }

            checkItem = playerList[curShowCameraIndex];
            if (checkItem == null)
            {
                return false;
            }
			// In the Inf and Vinf modes, a viewer on TeamAName sees only living teammates, while
			// any other viewer sees only entries in DeadPlayerIdList, whatever their team.
			if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
			{
                //无限火力，把在那一方是死亡的算在是反一方；
                if (teamName == RoomMultiplayerMenuStrs.TeamAName)
                {
                    if (checkItem.teamName != teamName)
                    {
                        return false;
                    }
                    if (DeadPlayerIdList.Contains(checkItem.playerID))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!DeadPlayerIdList.Contains(checkItem.playerID))
                    {
                        return false;
                    }
                }
			}
			else
			{
				// In the other modes, only living members of the viewer's team qualify.
				if (checkItem.teamName != teamName)
				{
					return false;
				}
				if (DeadPlayerIdList.Contains(checkItem.playerID))
				{
					return false;
				}
            }

			if (checkItem.CameraObj == null)
			{
                return false;
			}

            lastCamera = checkItem;
            lastCamera.CameraObj.SetActive(true);
            BattleFightManager.Inst.OnShowCameraWithParent(lastCamera.CameraObj.transform);
            return true;
        }

        public void ClearCamera()
        {
            // Resets the cursor and flag and hides PlayerDieCamera; lastCamera is kept, so the
            // removal methods still compare against the last shown entry.
            curShowCameraIndex = 0;
            isShowCamera = false;
            if (BattleFightManager.Inst.PlayerDieCamera != null)
            {
                BattleFightManager.Inst.PlayerDieCamera.gameObject.SetActive(false);
            }
        }
    }
}
