/*
 * Joins or creates an offline, single-player "Guide" room on the map named by des. It first stores
 * that map name in GameProData and GuideManager.loadedLevelName. A null config only logs an error,
 * and the step is never ended here.
 */
using UnityEngine;

public class EnterGuideScenceBehaviour : GuideBehaviourBase
{
    public EnterGuideScenceBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        if (_data != null)
        {
            QualifyingRoomData roomData = new QualifyingRoomData();
            roomData.roomID = 9999;
            roomData.roundDuration = 6000;
            roomData.isRoomMaster = 1;
            roomData.maxPlayers = 1;
            roomData.isPvp = false;
            roomData.mapName = _data.des;
            roomData.gameMode = "Guide";
            // The room name is the localized GUIDE_MODELNAME text, and the state starts as
            // Playing.
            roomData.roomName = LanguageManager.GetText("GUIDE_MODELNAME");
            roomData.state = RoundState.Playing;
            roomData.matchmode = FightMatchMode.PersonMode;
            roomData.offline = true;
            // Room number is player ID plus 200000000; for example, ID 12345 gives 200012345. The
            // same sum is passed to JoinOrCreateRoom.
            int roomnumber = GameProData.Inst().player.me.playerID + 200000000;
            GameProData.Inst().fightMapName = _data.des;
            GuideManager.Inst.loadedLevelName = _data.des;
            PhotonTool.JoinOrCreateRoom(roomData, GameProData.Inst().player.me.playerID + 200000000);
        }
        else
        {
            Debug.LogError("EnterGuideScenceBehaviour data is null");
        }
    }
}
