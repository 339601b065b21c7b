/*
 * Drives one player row in a room roster that belongs to a RoomTeamMemberPanel: Init stores the
 * panel, and UpdateUI stores the PlayerData and then calls RefreshUI to redraw the row. When the
 * row is the local player's own, UpdateUI also writes that player's team name to their Photon
 * custom properties. RefreshUI fills in the name, portrait, host marker, rank, state text and one
 * of four background objects. UpdateSelectDisplay switches the highlight sprites and the text
 * colors, and Invoke_Select hands a click to the panel's Manager.
 */
using UnityEngine;

public class PlayerItem2 : MonoBehaviour
{
	private bool _isSelect;

	private PlayerData _data;

	private RoomTeamMemberPanel _manager;

	public UILabel IndexLbl;

	public UISprite MasterSprite;

	public UILabel PlayerNameLbl;

	public UISprite RankSprite;

	public UILabel RankLbl;

	public GameObject SelectSprite;

	public GameObject UnSelectSprite;

	public UIToggle Toggle;

	public UILabel StateLbl;

	public GameObject BlueBac;

	public GameObject RedBac;

	public GameObject OwnBlueBac;

	public GameObject OwnRedBac;

	public UISprite faceSprite;

	public UITexture faceTexture;

	public bool IsSelect
	{
		get
		{
			return _isSelect;
		}
	}

	public PlayerData Data
	{
		get
		{
			return _data;
		}
	}

	public void Init(RoomTeamMemberPanel manager)
	{
		_manager = manager;
	}

	public void UpdateUI(PlayerData data)
	{
		_data = data;
		string text = string.Empty;
		// troops 2 maps to TeamAName and troops 1 to TeamBName. Any other value publishes an empty
		// team name.
		if (data.troops == 2)
		{
			text = RoomMultiplayerMenuStrs.TeamAName;
		}
		else if (data.troops == 1)
		{
			text = RoomMultiplayerMenuStrs.TeamBName;
		}
		ExitGames.Client.Photon.Hashtable hashtable;
		ExitGames.Client.Photon.Hashtable hashtable2 = new ExitGames.Client.Photon.Hashtable();
		hashtable2.Add(NormalConstCustom.TeamName, text);
		hashtable = hashtable2;
		// Only the local player's row writes to the local player's properties.
		if (data.id == GameProData.Inst().player.me.playerID)
		{
			PhotonNetwork.player.SetCustomProperties(hashtable);
		}
		RefreshUI();
	}

	public void RefreshUI()
	{
		// If UpdateUI has never run, there is nothing to draw, so the row keeps whatever it showed
		// before.
		if (_data == null)
		{
			return;
		}
		PlayerNameLbl.text = _data.name;
		UITools.SetHeadPortrait(faceSprite, _data.icon);
		if (Data.isHomeowners == 1)
		{
            MasterSprite.gameObject.SetActive(true);
		}
		else
		{
            MasterSprite.gameObject.SetActive(false);
		}
		// A level of zero or below is read as level 1, so a player with lv 0 still gets a rank
		// name and icon from the level-1 honor entry.
		Levelup honorLvDataByLevel = XmlsManager.Inst.levelup.GetHonorLvDataByLevel((_data.lv <= 0) ? 1 : _data.lv);
		RankLbl.text = honorLvDataByLevel.name;
		// The atlas is looked up from the icon name before the sprite name is set, so the sprite
		// resolves inside the matching atlas.
		UIAtlas uIAtlas = UITools.UpdateAtlas(honorLvDataByLevel.icon);
		RankSprite.atlas = uIAtlas;
		RankSprite.spriteName = honorLvDataByLevel.icon;
		RankSprite.SetDimensions(30, 30);
		// The state text is written in both branches, but the label is hidden for the room host.
		// States 0, 1 and 2 each get a colored text, and any other value leaves the previous text
		// in place.
		if (_data.isHomeowners == 1)
		{
			StateLbl.gameObject.SetActive(false);
			if (_data.state == 0)
			{
				StateLbl.text = "[ff0000]" + LanguageManager.GetText("USER_STATE_4");
			}
			else if (_data.state == 1)
			{
				StateLbl.text = "[0cff00]" + LanguageManager.GetText("USER_STATE_2");
			}
			else if (_data.state == 2)
			{
				StateLbl.text = "[0cff00]" + LanguageManager.GetText("USER_STATE_3");
			}
		}
		else
		{
			StateLbl.gameObject.SetActive(true);
			if (_data.state == 0)
			{
				StateLbl.text = "[ff0000]" + LanguageManager.GetText("USER_STATE_4");
			}
			else if (_data.state == 1)
			{
				StateLbl.text = "[0cff00]" + LanguageManager.GetText("USER_STATE_2");
			}
			else if (_data.state == 2)
			{
				StateLbl.text = "[0cff00]" + LanguageManager.GetText("USER_STATE_3");
			}
		}
		// The local player's row uses the Own backgrounds. The blue variant is chosen when the
		// panel's BacColor is "Blue", or when FightMatchMode is 0 and the room is not balanced.
		// Otherwise red is used.
		if (_data.id == GameProData.Inst().player.me.playerID)
		{
			if (_manager.BacColor == "Blue" || (GameProData.Inst().FightMatchMode == 0 && GameProData.Inst().curSelectRoom.isBalance == 0))
			{
                OwnBlueBac.gameObject.SetActive(true);
				OwnRedBac.gameObject.SetActive(false);
				BlueBac.gameObject.SetActive(false);
				RedBac.gameObject.SetActive(false);
			}
			else
			{
                OwnBlueBac.gameObject.SetActive(false);
				OwnRedBac.gameObject.SetActive(true);
			}
		}
		else
		{
            OwnBlueBac.gameObject.SetActive(false);
			OwnRedBac.gameObject.SetActive(false);
			if (_manager.BacColor == "Blue" || (GameProData.Inst().FightMatchMode == 0 && GameProData.Inst().curSelectRoom.isBalance == 0))
			{
				BlueBac.gameObject.SetActive(true);
				RedBac.gameObject.SetActive(false);
			}
			else
			{
				BlueBac.gameObject.SetActive(false);
				RedBac.gameObject.SetActive(true);
			}
		}
	}

	public void UpdateSelectDisplay(bool isSelect)
	{
		_isSelect = isSelect;
		// When selected, the index, name and rank labels turn black over the select sprite. When
		// not selected, they turn white over the unselected sprite.
		if (_isSelect)
		{
			SelectSprite.gameObject.SetActive(true);
			UnSelectSprite.gameObject.SetActive(false);
            Color color = new Color(0f, 0f, 0f, 1f);
			IndexLbl.color = color;
			PlayerNameLbl.color = color;
			RankLbl.color = color;
		}
		else
		{
            SelectSprite.gameObject.SetActive(false);
			UnSelectSprite.gameObject.SetActive(true);
			Color color2 = new Color(1f, 1f, 1f, 1f);
			IndexLbl.color = color2;
			PlayerNameLbl.color = color2;
			RankLbl.color = color2;
		}
	}

	public void Invoke_Select()
	{
		// Before Init has run there is no panel to forward to, so the click is dropped.
		if (_manager != null)
		{
			_manager.Manager.Select();
		}
	}
}
