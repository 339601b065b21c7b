/*
 * Shows one player slot in a GvG room team list and keeps its visuals in step with a PlayerData
 * record. The owning GvGRoomTeamMemberPanel calls Init first, since ClearUI and RefreshUI read its
 * BacColor to choose the row background. ClearUI resets the slot to its empty look. UpdateUI
 * stores the record, may publish a team name to Photon, and then calls RefreshUI to fill the
 * labels, icons, ready state and drone display. RefreshUI can also be called on its own to redraw
 * from the stored record, UpdateSelectDisplay swaps the selected frame and text color, and
 * Invoke_Select passes a selection on to the room manager.
 */
using System;
using UnityEngine;
using ExitGames.Client.Photon;
public class GvGPlayerItem : MonoBehaviour
{
    public UILabel IndexLbl;   //序号
    public UISprite ItemBGSprite;  // 底框
    public UISprite vipSprite; // VIP

    public UISprite countryFlag; // 阵营

    public GuildIconItem GuildIcon;//公会图标

    public UITexture HeadIconTexture; //头像

    public GameObject MasterSprite;//房主

    public UILabel PlayerNameLbl; //玩家名
    public UILabel TeamNameLbl; //兵团名
    public UISprite RankSprite; //等级用图标
    public UILabel RankLbl; //等级文本

    public GameObject SelectSprite; // 选中
    public GameObject UnSelectSprite; // 未选中

    public UIToggle Toggle; // Toggle

    public UILabel StateLbl; // 流程按钮文本
    public UISprite HasReadyFlag; // 已准备标识

    public UILabel SkinLbl; //角色皮肤等级

    public GameObject UnDataPart;
    public GameObject UavObj;//无人机

    public GameObject PlayerNoState;  // 无玩家时状态

    public UILabel HasReadyFlagText;


    //管理器
    private GvGRoomTeamMemberPanel _manager;
    /// <summary>
    /// Zero means the slot is empty; the team panel reads this value to decide whether a click on
    /// the row can target a player for kicking.
    /// </summary>
    public Int32 mPlayerId;

    /// <summary>
    /// Stays null until UpdateUI runs and is reset to null by ClearUI; RefreshUI returns early
    /// while it is null.
    /// </summary>
    private PlayerData _data;
    public PlayerData Data
    {
        get { return _data; }
    }

    private bool _isSelect;

    public bool IsSelect
    {
        get { return _isSelect; }
    }

    /// <summary>
    /// Must run before ClearUI or RefreshUI, because both read _manager.BacColor.
    /// </summary>
    public void Init(GvGRoomTeamMemberPanel manager)
    {
        _manager = manager;
    }

    /// <summary>
    /// Returns the slot to its empty state: it clears the stored id and record, blanks text and
    /// icons, shows UnDataPart, and picks the camp background from the panel color, where any value
    /// other than an exact "Blue" gives the red board.
    /// </summary>
    public void ClearUI()
    {
        mPlayerId = 0;
        _data = null;
        PlayerNameLbl.text = string.Empty;
        RankLbl.text = string.Empty;
        RankSprite.spriteName = string.Empty;
        countryFlag.spriteName = string.Empty;
        SkinLbl.text = string.Empty;
        UnDataPart.SetActive(true);
        PlayerNoState.SetActive(false);
        UavObj.SetActive(false);
        vipSprite.gameObject.SetActive(false);
        HeadIconTexture.gameObject.SetActive(false);
        HasReadyFlag.gameObject.SetActive(false);
        MasterSprite.SetActive(false);
        if (_manager.BacColor == "Blue")
        {
            ItemBGSprite.spriteName = "comm_1_board_role_bluecamp";
        }
        else
        {
            ItemBGSprite.spriteName = "comm_1_board_role_redcamp";
        }
    }

    /// <summary>
    /// Besides filling the row, this writes the local Photon player's TeamName property when the
    /// row is the local player's.
    /// </summary>
    public void UpdateUI(PlayerData data)
    {
        _data = data;
        mPlayerId = _data.id;

        // A troops value of 2 maps to TeamAName and 1 maps to TeamBName; any other value leaves
        // the name empty, and that empty string is still published.
        string enemy = string.Empty;
        if (data.troops == 2)
        {
            enemy = RoomMultiplayerMenuStrs.TeamAName;
        }
        else if (data.troops == 1)
        {
            enemy = RoomMultiplayerMenuStrs.TeamBName;
        }

        Hashtable ht = new Hashtable()
             {
                 {NormalConstCustom.TeamName,enemy}
             };
        // Only the local player's own row sets the property, so each client publishes a value only
        // for itself even though every row builds the table.
        if (data.id == GameProData.Inst().player.me.playerID)
        {
            PhotonNetwork.player.SetCustomProperties(ht);
        }

        RefreshUI();
    }

    public void RefreshUI()
    {
        if (_data == null)
            return;

        UnDataPart.SetActive(false);
        vipSprite.gameObject.SetActive(true);
        HeadIconTexture.gameObject.SetActive(true);

        PlayerNameLbl.text = _data.name;

        RankLbl.text = UITools.GetLevelStr(_data.lv);

        UITools.GetPlayerFaceIcon(HeadIconTexture, SkinLbl, _data.skinid);

        // The country flag is shown only when the global switch is on and the CountryId lookup
        // finds a row; in every other case it is hidden.
        if (GameStaticData.IsShowCountryIcon)
        {
            Country ccp = Combat.VirtualData.Inst.country.GetDataByID(_data.CountryId);
            if (ccp != null)
            {
                countryFlag.spriteName = ccp.flge;
                countryFlag.atlas = UITools.UpdateAtlas(ccp.flge);
                countryFlag.gameObject.SetActive(true);
            }
            else
            {
                countryFlag.gameObject.SetActive(false);
            }
        }
        else
        {
            countryFlag.gameObject.SetActive(false);
        }

        // GuildIcon may be unassigned. When it is present, it is shown only if the switch is on
        // and the guild icon id is above zero.
        if (GuildIcon != null)
        {
            if (GameStaticData.IsShowGuildIcon)
            {
                if (_data.GuildIconId > 0)
                {
                    GuildIcon.gameObject.SetActive(true);
                    GuildIcon.Init(_data.GuildIconId);
                }
                else
                {
                    GuildIcon.gameObject.SetActive(false);
                }
            }
            else
            {
                GuildIcon.gameObject.SetActive(false);
            }
        }

        UavObj.SetActive(true);
        Uavui uUI = UavTool.GetUavUIByConId(_data.uavid);
        WinUAV.Inst.SetUAV(UavObj, uUI, _data.uavLv);

        // A GuildId of 0 on the returned team counts as no team and blanks the label.
        GuildData team = ProxyGuild.Instance.FindTeamData(_data.teamId);
        if (team.GuildId != 0)
        {
            TeamNameLbl.text = team.Name;
        }
        else
        {
            TeamNameLbl.text = string.Empty;
        }

        //设置序号
        IndexLbl.text = "" + _data.postion;

        if (Data.isHomeowners == 1)
        {
            MasterSprite.SetActive(true);
        }
        else
        {
            MasterSprite.SetActive(false);
        }

        LevelupXToData XToData = XmlsManager.Inst.levelup;
        int num;
        // Levels of zero or below are looked up as level 1, so a record with lv 0 still gets the
        // level-1 rank icon.
        if (_data.lv > 0)
        {
            num = _data.lv;
        }
        else
        {
            num = 1;
        }

        Levelup data = XToData.GetHonorLvDataByLevel(num);
        UIAtlas newAtlas = UITools.UpdateAtlas(data.icon);

        RankSprite.atlas = newAtlas;
        RankSprite.spriteName = data.icon;

        // The room owner's row hides the state label, and every other row shows it.
        if (_data.isHomeowners == 1)
        {
            StateLbl.gameObject.SetActive(false);
        }
        else
        {
            StateLbl.gameObject.SetActive(true);
        }

        // Ready also shows the ready flag and Normal hides it, while Playing changes only the text
        // and leaves the flag as it was; any other state value leaves both unchanged.
        if (_data.state == (int)PlayerGVGState.Normal)
        {
            StateLbl.text = LanguageManager.GetText("WINGVG_BTN_STATE_ADJUST");

            HasReadyFlag.gameObject.SetActive(false);
        }
        else if (_data.state == (int)PlayerGVGState.Ready)
        {
            StateLbl.text = LanguageManager.GetText("WINGVG_BTN_STATE_READY");

            HasReadyFlag.gameObject.SetActive(true);
        }
        else if (_data.state == (int)PlayerGVGState.Playing)
        {
            StateLbl.text = LanguageManager.GetText("WINGVG_BTN_STATE_PLAYING");
        }

        // The local player's row always uses the self board, which takes priority over the camp
        // color.
        if (_data.id == GameProData.Inst().player.me.playerID)
        {
            ItemBGSprite.spriteName = "comm_1_board_role_self";
        }
        else if (_manager.BacColor == "Blue")
        {
            ItemBGSprite.spriteName = "comm_1_board_role_bluecamp";
        }
        else
        {
            ItemBGSprite.spriteName = "comm_1_board_role_redcamp";
        }
    }

    /// <summary>
    /// A selected row gets the selected frame and black text, and an unselected row gets white
    /// text; only the four labels listed here change color.
    /// </summary>
    public void UpdateSelectDisplay(bool isSelect)
    {
        _isSelect = isSelect;

        if (_isSelect)
        {
            SelectSprite.gameObject.SetActive(true);
            UnSelectSprite.gameObject.SetActive(false);

            Color color = new Color(0f, 0f, 0f, 1f);
            IndexLbl.color = color;
            PlayerNameLbl.color = color;
            TeamNameLbl.color = color;
            RankLbl.color = color;
        }
        else
        {
            SelectSprite.gameObject.SetActive(false);
            UnSelectSprite.gameObject.SetActive(true);

            Color color = new Color(1f, 1f, 1f, 1f);
            IndexLbl.color = color;
            PlayerNameLbl.color = color;
            TeamNameLbl.color = color;
            RankLbl.color = color;
        }
    }

    /// <summary>
    /// Does nothing before Init; otherwise it calls Select on the panel's room manager rather than
    /// on this row.
    /// </summary>
    public void Invoke_Select()
    {
        if (_manager != null)
        {
            _manager.Manager.Select();
        }
    }
}
