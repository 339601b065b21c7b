/*
 * Displays one member slot of a raid room. UpdateUI fills it from a PlayerData and the current
 * level details, ClearUI turns it into an empty slot, and RemoveInviteFriendOnClick asks for the
 * shown player to be kicked. mPlayerId links these: it holds the shown player's id, or 0 when the
 * slot is empty.
 */
using System;
using UIFight.Part;
using UnityEngine;

public class RaidInviteFriendItem : MonoBehaviour
{
    public UISprite ItemBGSprite;
    public UITexture HeadIconTexture;
    public UISprite vipSprite;
    public UISprite MilitaryRankSprite;
    public UILabel PlayerName;
    public UILabel PlayerLevel;
    public UISprite countryFlag;
    public GameObject MasterFlag;
    public UISprite HasReadyFlag;
    public UILabel SkinLbl;
    public GameObject UnDataPart;
    public PartPlayerUavItem uav = new PartPlayerUavItem();
    public GameObject UavObj;
    public GameObject PlayerNoState;
    public UILabel HasReadyFlagText;
    /// <summary>
    /// Public so the panel can check which player a clicked slot shows.
    /// </summary>
    public int mPlayerId;

    void Start()
    {
    }

    void UpdateHeadIconDisplay()
    {
    }

    public void UpdateUI(PlayerData player, RaidLevelDetails leveldetail)
    {
        // Turns back on the parts that ClearUI hides.
        UnDataPart.SetActive(false);
        vipSprite.gameObject.SetActive(true);
        HeadIconTexture.gameObject.SetActive(true);
        mPlayerId = player.id;
        vipSprite.spriteName = UITools.GetVipIcon(player.vipLv);
        PlayerName.text = player.name;
        PlayerLevel.text = UITools.GetLevelStr(player.lv);
        // The master flag shows only when isHomeowners is exactly 1.
        if (player.isHomeowners == 1)
        {
            MasterFlag.SetActive(true);
        }
        else
        {
            MasterFlag.SetActive(false);
        }
        HasReadyFlag.gameObject.SetActive(true);
        // Status text: islock 0 gives the WIN_TEAM_RAID_ROOM_1 text, and a uavfight below the
        // level's fighting value gives WIN_TEAM_RAID_ROOM_2, which wins when both hold because it
        // runs second. A null leveldetail skips the fight check.
        PlayerNoState.SetActive(false);
        if (player.islock == 0)
        {
            PlayerNoState.SetActive(true);
            HasReadyFlagText.text = LanguageManager.GetText("WIN_TEAM_RAID_ROOM_1");
        }
        if (leveldetail != null && player.uavfight < leveldetail.fighting)
        {
            PlayerNoState.SetActive(true);
            HasReadyFlagText.text = LanguageManager.GetText("WIN_TEAM_RAID_ROOM_2");
        }
        // A ready value of 0 hides the ready flag that was shown just above.
        if (player.ready == 0)
        {
            HasReadyFlag.gameObject.SetActive(false);
        }
        UITools.GetPlayerFaceIcon(HeadIconTexture, SkinLbl, player.skinid);
        if (countryFlag != null)
        {
            Country country = Combat.VirtualData.Inst.country.GetDataByID(player.CountryId);
            if (country != null)
            {
                countryFlag.spriteName = country.flge;
                countryFlag.atlas = UITools.UpdateAtlas(country.flge);
            }
        }
        string image = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(player.lv).icon;
        MilitaryRankSprite.spriteName = image;
        MilitaryRankSprite.atlas = UITools.UpdateAtlas(image);
        Uavui UavData = UavTool.GetUavUIByConId(player.uavid);
        if (UavData != null)
        {
            UavObj.SetActive(true);
            WinUAV.Inst.SetUAV(UavObj, UavData, player.uavLv);
        }
        else
        {
            UavObj.SetActive(false);
        }
        // The local player's slot gets the self board sprite; every other player gets the blue
        // one.
        if (player.id == GameProData.Inst().player.me.playerID)
        {
            ItemBGSprite.spriteName = "comm_1_board_role_self";
        }
        else
        {
            ItemBGSprite.spriteName = "comm_1_board_role_bluecamp";
        }
    }

    /// <summary>
    /// This hides the VIP and head icons; UpdateUI turns them back on.
    /// </summary>
    public void ClearUI()
    {
        mPlayerId = 0;
        PlayerName.text = string.Empty;
        PlayerLevel.text = string.Empty;
        MilitaryRankSprite.spriteName = string.Empty;
        countryFlag.spriteName = string.Empty;
        SkinLbl.text = String.Empty;
        UnDataPart.SetActive(true);
        PlayerNoState.SetActive(false);
        UavObj.SetActive(false);
        vipSprite.gameObject.SetActive(false);
        HeadIconTexture.gameObject.SetActive(false);
        HasReadyFlag.gameObject.SetActive(false);
        MasterFlag.SetActive(false);
        ItemBGSprite.spriteName = "comm_1_board_role_bluecamp";
    }

    public void UpdateStateDisplay()
    {
    }

    public void UpdatePrepareStateDisplay()
    {
    }

    public void RemoveInviteFriendOnClick()
    {
        // Empty slots hold 0, so clicking them does nothing.
        if (mPlayerId > 0)
        {
            int myId = GameProData.Inst().player.me.playerID;
            // Only the room owner, the player whose id equals playerIdRaidHome, builds the kick
            // request; anyone else gets a permission message.
            if (GameProData.Inst().playerIdRaidHome == myId)
            {
                new NetSendRaidKicking(mPlayerId);
            }
            else
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINGUILD_AGREE_MEMBER_QUANXIAN));
            }
        }
    }

    public void Invoke_RemoveFriend()
    {
    }
}
