/*
 * Shows one room invite with inviter, room number, mode, map and age, and joins that room when its
 * accept button is clicked. The click path checks the mode's weapon type against the player's
 * equipment, enters the invite's Photon lobby, drops the invite from the pending list and sends
 * the join request.
 */
using UnityEngine;
using System.Collections.Generic;

public class InviteItem : MonoBehaviour
{
    public UILabel playerNameLabel;
    public UILabel roomInfoLabel;
    public UILabel timeLabel;
    public GameObject acceptBtn;
    public Callback OnClose;
    private RoomData _data;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(acceptBtn).onClick = OnClick;

    }

    public void SetData(RoomData data)
    {
        this._data = data;
        // The room number is wrapped in NGUI colour markup, from [ffa500] to [-].
        playerNameLabel.text = GameStaticData.GetNormalName(data.invitePlayerName) + "  [ffa500]"+LanguageManager.GetText("FIGHT_LABEL_ROOMNO")+"" + data.id + "[-]";

        // Default texts stay when the mode or map id is not in the tables.
        string modeMsg = LanguageManager.GetText("FIGHT_LABEL_ROOMMODE");
        Modes mode = XmlsManager.Inst.modes.getDataById(data.gameModeId.ToString());
        if (mode != null)
        {
            modeMsg = mode.modeMsg;
        }
        string mapName = LanguageManager.GetText("FIGHT_LABEL_ROOMMAPNAME");
        var map = XmlsManager.Inst.xmlMap.getDataById(data.mapId.ToString());
        if (map != null)
        {
            mapName = map.msg;
        }
        roomInfoLabel.text = modeMsg + "  " + mapName;
        int time = (GTool.GetCurTimeStamp() - data.inviteTime) / 60 + 1;
        timeLabel.text = string.Format(LanguageManager.GetText("WINGUILD_TEAMMEMBERITEM_STATE_MINUTES"), time);//时间前缀

    }

    private void OnClick(GameObject gameObj)
    {
        // Nothing happens without an OnClose handler. The invite is stored as the current one
        // before the mode check, so it stays set even when the mode is unknown and the click
        // returns.
        if (OnClose != null)
        {
            GameProData.Inst().inviteData = _data;

            Modes mode = XmlsManager.Inst.modes.getDataById(_data.gameModeId.ToString());
            if (mode == null)
            {
                return;
            }
            int weaponTypeId = mode.weapons;

            // 玩家装备
            var dictionary_player = GameProData.Inst().equipList.CheckCondition(new int[] { weaponTypeId }, false);
            // A null result from the equipment check shows the room-error tip; otherwise an
            // unknown channel id falls back to the test-channel name for the lobby.
            if (dictionary_player != null)
            {
                Channel channelData =
                        XmlsManager.Inst.channel.GetChannelXDataById(
                            _data.channelId);
                var channel = new TypedLobby(channelData != null ? channelData.name : LanguageManager.GetText(LanguageKey.GAME_TIP_TESTCHANNEL), LobbyType.Default);
                GameStaticData.typedLobby = channel;
                PhotonNetwork.JoinLobby(channel);
                GameProData.Inst().inviteDataList.Remove(GameProData.Inst().inviteData);

                ReceiveNotify.AddMessage(19);

                // 计算当前上阵的最大载具数
                var data = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0, false);
                var currCount = UavTool.GetCurrentMaxUavFight(data);
                new NetSendJoinRoom(_data.id, _data.password, currCount);
                OnClose();


            }
            else
            {
                string errorTip = LanguageManager.GetText("FIGHT_TIP_ROOM_ERROR");
                InfoQueue.I.Enqueue(errorTip);
                return;
            }
        }
    }

}
