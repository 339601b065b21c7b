/*
 * Fills one row of a room list and shows the header for the selected room. RoomItem has two
 * InitRoomItem paths: a DataRoom row for the room list and a RoomData row for the room chat list.
 * Only the RoomData path keeps data that ChangeColor reads, and it calls ChangeColor itself.
 * RoomInviteByFriend holds the friend, channel and room ids of an invite. RoomItemListTitlePanel
 * sets its balance marks from GameProData's current selected room and the modes table.
 */
using UnityEngine;
using CSUI.Core;
using System.Timers;

public class RoomInviteByFriend
{
	public int friendId;
	public string channelId;
	public string roomId;
}

public class RoomItem : MonoBehaviour
{
	public UILabel roomIdLabel;
	public UILabel roomModeLabel;
	public UILabel playerNumLabel;

	public UILabel roomStateLabel;
	public UILabel needLevelLabel;

	public UISprite mapIconSp;
	public UISprite isPasswordSp;
	public UISprite equipIconSp;
	public UISprite memerIconSp;

	public UIToggle toggle;

    private DataRoom _dataRoom;
	private RoomData _roomData;

    public DataRoom dataRoom { get { return _dataRoom; } }
	public RoomData roomData { get { return _roomData; } }

	/// <summary>
	/// Reads _roomData, so it works only after InitRoomItem(RoomData); a toggled row gets black
	/// text and the members_1 icon.
	/// </summary>
	public void ChangeColor()
	{
		string colortool = "[ffffff]";
		if (toggle.value)
		{
			colortool = "[000000]";
			memerIconSp.spriteName = "comm_1_icon_menbers_1";
		}
		else
		{
			memerIconSp.spriteName = "comm_1_icon_menbers_0";
		}

		roomIdLabel.text = colortool + "No." + _roomData.id + "[-]";
		// An empty specialMode falls back to gameMode for the name.
		string modeId = (_roomData.specialMode == string.Empty) ? _roomData.gameMode : _roomData.specialMode;
		roomModeLabel.text = colortool + NormalConstRoom.GetModeName(modeId) + "[-]";
		playerNumLabel.text = colortool + _roomData.curNum + "/" + _roomData.maxNum + "[-]";
		// Puts the member icon left of the count by the label's width; a label 40 wide puts it at
		// x = -40.
		memerIconSp.transform.localPosition = new Vector3(-playerNumLabel.localSize.x, 0, 0);
	}

	//房间列表
    public void InitRoomItem(DataRoom data, bool isPve = false)
	{
		name = "room_" + data.id;

		roomIdLabel.text = "No." + data.id;
		string gameMode = (data.specialMode == string.Empty) ? data.roomMode : data.specialMode;
		roomModeLabel.text = NormalConstRoom.GetModeName(gameMode);
		string num = "[ffffff]";
		// A full room shows its count in red, and curCount is clamped in the passed DataRoom, so
		// 12/10 shows as 10/10.
		if (data.curCount >= data.maxCount)
		{
			num = "[ff0000]";
			data.curCount = data.maxCount;
		}
		playerNumLabel.text = num + data.curCount + "/" + data.maxCount + "[-]";

		// Here state -1 is the red ROOM_LABEL_STATE_1; in the RoomData path it is state 0.
		roomStateLabel.text = (data.roomState == -1) ? string.Format("[ff0000]{0}[-]", LanguageManager.GetText("ROOM_LABEL_STATE_1")) : string.Format("[ffc000]{0}[-]", LanguageManager.GetText("ROOM_LABEL_STATE_2"));

		string icon = string.Empty;
		// PVE rooms look the minimap up in the PVE map table; this path finds the map by scene
		// name, the other by map id.
		if (!isPve)
		{
			XmlMap mapdata = XmlsManager.Inst.xmlMap.getDataByScenceName(data.mapName);
			icon = mapdata.minimapName;
		}
		else
		{
			XmlPveMap mapdata = XmlsManager.Inst.xmlPveMap.getDataByScenceName(data.mapName);
			icon = mapdata.minimapame;
		}
		mapIconSp.spriteName = icon;
		// The atlas is picked from the sprite name, so the name must be set first.
		mapIconSp.atlas = UITools.UpdateAtlas(mapIconSp.spriteName);

		_dataRoom = data;

		isPasswordSp.gameObject.SetActive((_dataRoom.roomPassWord == string.Empty) ? false : true);
		if (data.isPvp)
		{
			equipIconSp.spriteName = NormalConstRoom.GetModeIcon(data.roomMode);
			UIWidget widget = equipIconSp.GetComponent<UIWidget>();
			widget.MakePixelPerfect();
		}
		else
		{
			equipIconSp.gameObject.SetActive(false);
		}
	}


	//房间聊天室列表
    public void InitRoomItem(RoomData data, bool isPve = false)
	{
		_roomData = data;
		name = "room_" + data.id;
		ChangeColor();

		roomStateLabel.text = (data.roomState == 0) ? string.Format("[ff0000]{0}[-]", LanguageManager.GetText("ROOM_LABEL_STATE_1")) : string.Format("[ffc000]{0}[-]", LanguageManager.GetText("ROOM_LABEL_STATE_2"));
		
		string icon = string.Empty;
		if (!isPve)
		{
			XmlMap mapdata = XmlsManager.Inst.xmlMap.getDataById(data.mapId.ToString());
			icon = mapdata.minimapName;
		}
		else
		{
			XmlPveMap mapdata = XmlsManager.Inst.xmlPveMap.getDataById(data.mapId.ToString());
			icon = mapdata.minimapame;
		}
		mapIconSp.spriteName = icon;

		mapIconSp.atlas = UITools.UpdateAtlas(mapIconSp.spriteName);

		// Any nonzero isPassword shows the lock sprite.
		isPasswordSp.gameObject.SetActive((_roomData.isPassword == 0) ? false : true);
		

		if (data.isPvp)
		{
			equipIconSp.spriteName = NormalConstRoom.GetModeIcon(data.gameMode);
		}
		else
		{
			equipIconSp.gameObject.SetActive(false);
		}
	}

}

public class RoomItemListTitlePanel : MonoBehaviour
{
    public GameObject BattleMode_Balance;

    public GameObject BattleMode_NoBalance;

    WaitRoomManager _manager;

    public void Init(WaitRoomManager manager)
    {
        _manager = manager;
        BattleMode_Balance.SetActive(false);
        BattleMode_NoBalance.SetActive(false);
    }

    public void UpdateUI()
    {
        // An isBalance of 0 shows the Balance mark; any other value shows NoBalance.
        if (GameProData.Inst().curSelectRoom.isBalance == 0)
        {
            BattleMode_Balance.SetActive(true);
            BattleMode_NoBalance.SetActive(false);
        }
        else
        {
            BattleMode_Balance.SetActive(false);
            BattleMode_NoBalance.SetActive(true);
        }

        var modes = XmlsManager.Inst.modes.getDataById(GameProData.Inst().curSelectRoom.gameModeId.ToString());
        // A mode with 0 sides shows the Balance mark whatever isBalance says.
        if (modes.sides == 0)
        {
            BattleMode_Balance.SetActive(true);
            BattleMode_NoBalance.SetActive(false);
        }

    }
}
