/*
 * Shows one joinable GvG team in a team list and offers a join button. UpdateUI only stores the
 * team data and raises a flag, and the next Update applies it through RefreshUI, so several
 * updates in one frame lead to a single redraw using the last data. RefreshUI fills the face,
 * rank, country flag, level and member count, and uses the team state to decide whether the join
 * button is visible. Clicking the button checks the VR mode and the player's level before building
 * the enter-team request for mTeamId.
 */
using System;
using UnityEngine;
using ExitGames.Client.Photon;
using Object = UnityEngine.Object;
using Combat.Data;

/// <summary>
/// GvG Item
/// </summary>
public class GvGTeamItem : MonoBehaviour
{
    public UISprite faceSprite;
    public UISprite rankSprite;
    public UISprite countryFlag; // 阵营

    public UILabel rankLabel;

    public UILabel nameLabel;

    public UILabel membercount;

    public UILabel stateLabel;

    public UILabel levelLabel;

    public GameObject btnJionTeam;


    /// <summary>
    /// mTeamId is copied from the data only inside RefreshUI, so a click between UpdateUI and the
    /// next frame uses the previous team id.
    /// </summary>
    public MsgGetGvGTeamInfoData mTeamInfo;
    public int mTeamId;
    private bool isRefresh;

    void Start()
    {
        // The join button starts hidden until RefreshUI has evaluated the team state.
        btnJionTeam.SetActive(false);
        UIEventListener.Get(btnJionTeam).onClick = ItemButtonClick;
    }

    void ItemButtonClick(GameObject button)
    {
        // Any VR mode other than Normal blocks joining with a tip, and no request is built.
        if (VRManager._Mode != EVRMode.Normal)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINGVG_TIPS_8"));
            return;
        }

        int openLvl = GameProData.Inst().GvGOpenLevel;
        int lvl = GameProData.Inst().player.me.level;
        // Below the open level, the tip shows the required level; for example, an open level of 20
        // with a player level of 15 shows 20.
        if (lvl < openLvl)
        {
            InfoQueue.I.Enqueue(string.Format(LanguageManager.GetText("WINGVG_TIPS_9"), openLvl));
            return;
        }

        // Building the request object is the last step, and the instance is not kept.
        NetSendGVGEnterTeam sendGVGEnterTeam = new NetSendGVGEnterTeam(mTeamId);
    }

    void Update()
    {
        if (isRefresh)
        {
            isRefresh = false;
            RefreshUI(mTeamInfo);
        }
    }

    public void UpdateUI(MsgGetGvGTeamInfoData mData)
    {
        mTeamInfo = mData;
        isRefresh = true;
    }

    public void RefreshUI(MsgGetGvGTeamInfoData mData)
    {
        mTeamId = mData.TeamId;

        UITools.SetHeadPortrait(faceSprite, mData.Icon);

        // Levels of zero or below use the level-1 rank row.
        Levelup data = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(mData.Level > 0 ? mData.Level : 1);
        if (data != null)
        {
            UISprite RankUISprite = rankSprite.GetComponent<UISprite>();
            if (RankUISprite != null)
            {
                RankUISprite.atlas = UITools.UpdateAtlas(data.icon);
                RankUISprite.spriteName = data.icon;
            }
        }

        // The flag is left unchanged when no country row is found.
        if (countryFlag != null)
        {
            Country ccp = Combat.VirtualData.Inst.country.GetDataByID(mData.CountryId);
            if (ccp != null)
            {
                countryFlag.spriteName = ccp.flge;
                countryFlag.atlas = UITools.UpdateAtlas(ccp.flge);
            }
        }

        nameLabel.text = mData.PlayerName;
        // Reads data.name only when the lookup found a row, like the sprite block above.
        rankLabel.text = data != null ? data.name : string.Empty;

        membercount.text = mData.CurrNum + "/" + mData.MaxNum;

        levelLabel.text = UITools.GetLevelStr(mData.Level);

        // In the initial state, a full team (CurrNum equal to MaxNum) shows the full text and
        // hides the button; otherwise the state text is blank and the button is shown. Ready and
        // Battle show the battle text and hide the button, and any other state leaves both as they
        // were.
        if (mData.TeamState == (int)TeamState.Initial)
        {
            if (mData.MaxNum == mData.CurrNum)
            {
                stateLabel.text = LanguageManager.GetText("WINGVG_STATE_FULL");
                btnJionTeam.SetActive(false);
            }
            else
            {
                stateLabel.text = string.Empty;
                btnJionTeam.SetActive(true);
            }
        }
        else if (mData.TeamState == (int)TeamState.Ready || mData.TeamState == (int)TeamState.Battle)
        {
            stateLabel.text = LanguageManager.GetText("WINGVG_STATE_BATTLE");
            btnJionTeam.SetActive(false);
        }
    }
}
