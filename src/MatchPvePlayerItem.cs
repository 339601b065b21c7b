/*
 * Fills one player slot in the PVE matching panel. UpdateUI stores the PlayerData and redraws text
 * and icons through RefreshUI. It then shows the UAV object and passes the player's UAV config and
 * level to WinUAV. ClearUI turns the slot into an empty placeholder with a question mark, blank
 * labels and a hidden UAV. It leaves the stored data alone, so Data still returns the last player
 * given. RefreshUI does nothing while the data is null.
 */
using UnityEngine;
using UIFight.Part;

public class MatchPvePlayerItem : MonoBehaviour
{

    public UISprite ItemBGSprite;
    public GameObject UavObj;
    public UISprite countryFlag;

    public GuildIconItem GuildIcon;
    public UILabel PlayerNameLbl;
    public UILabel NameLbl;
    public UISprite RankSprite;
    public UILabel LevelLbl;
    public UISprite vipSprite;
    public GameObject questionObj;
    public UITexture skinTexture;

    public PartPlayerUavItem uav = new PartPlayerUavItem();
    Transform uavroot;

    PlayerData _data;
    public PlayerData Data { get { return _data; } }

    Vector3 oriPos;
    public void ClearData()
    {
        _data = null;
    }

    void Awake()
    {
        oriPos = transform.localPosition;

    }

    public void UpdateUI(PlayerData data)
    {
        _data = data;
        RefreshUI();


        this.UavObj.SetActive(true);
        var con = UavTool.GetUavUIByConId(data.uavid);
        WinUAV.Inst.SetUAV(this.UavObj, con, data.uavLv);
    }



    public void RefreshUI()
    {
        if (_data == null)
            return;

        vipSprite.spriteName = UITools.GetVipIcon(_data.vipLv);
        vipSprite.gameObject.SetActive(true);

        BasePlayerInfo player = GameProData.Inst().player.me;
        // The local player's slot gets its own background sprite. Every other player, and every
        // placeholder from ClearUI, uses the blue-camp one.
        if (_data.id == player.playerID)
        {
            ItemBGSprite.spriteName = "comm_1_board_role_self";
        }
        else
        {
            ItemBGSprite.spriteName = "comm_1_board_role_bluecamp";
        }

        // 皮肤data
        int skinId = _data.skinid;
        // A skin found for skinid shows its square texture, loaded through AssetCache, and its
        // name coloured by quality. With none found, the question-mark object replaces the texture
        // and the name is blanked.
        Skin skin = Fighting.FightSkinManager.CheckWeaponWithSkin(skinId);
        if (skin != null)
        {
            string path = skin.squareid;
            NameLbl.text = UITools.ChangeLblTextRGB(skin.quality, skin.name);
            skinTexture.mainTexture = AssetCache.Inst.LoadAsset(AssetType.MATERIAL, path) as Texture;
            skinTexture.alpha = 1;
            skinTexture.gameObject.SetActive(true);
            questionObj.SetActive(false);
        }
        else
        {
            NameLbl.text = string.Empty;
            questionObj.SetActive(true);
            skinTexture.gameObject.SetActive(false);
        }

        // name
        PlayerNameLbl.text = _data.name;
        LevelLbl.text = UITools.GetLevelStr(_data.lv);

        // 国家
        if (GameStaticData.IsShowCountryIcon)
        {
            Country country = Combat.VirtualData.Inst.country.GetDataByID(_data.CountryId);
            if (country != null)
            {
                countryFlag.spriteName = country.flge;
                countryFlag.atlas = UITools.UpdateAtlas(country.flge);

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

        // 帮会icon
        if (GuildIcon != null)
        {
            if (GameStaticData.IsShowGuildIcon)
            {
                // The guild icon is shown only when GuildIcon is assigned, the global switch is on
                // and GuildIconId is positive.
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

        //荣耀等级
        var DataSource = XmlsManager.Inst.levelup;

        // Levels of 0 or below fall back to level 1's honor data; here the rank icon is sized
        // 30x30.
        int playerLevel = _data.lv > 0 ? _data.lv : 1;
        Levelup levelXData = DataSource.GetHonorLvDataByLevel(playerLevel);

        UIAtlas faceiconAtlas = UITools.UpdateAtlas(levelXData.icon);
        RankSprite.atlas = faceiconAtlas;
        RankSprite.spriteName = levelXData.icon;
        RankSprite.SetDimensions(30, 30);
    }

    /// <summary>
    /// The VIP, skin, guild and UAV objects are hidden. The rank sprite and flag stay active with
    /// their sprite names blanked, and the background returns to the blue-camp sprite.
    /// </summary>
    public void ClearUI()
    {
        questionObj.SetActive(true);
        skinTexture.gameObject.SetActive(false);

        vipSprite.gameObject.SetActive(false);

        if (GuildIcon != null)
        {
            GuildIcon.gameObject.SetActive(false);
        }
        NameLbl.text = string.Empty;

        PlayerNameLbl.text = string.Empty;
        LevelLbl.text = string.Empty;

        RankSprite.spriteName = string.Empty;

        countryFlag.spriteName = string.Empty;

        UavObj.SetActive(false);
        ItemBGSprite.spriteName = "comm_1_board_role_bluecamp";
    }
}
