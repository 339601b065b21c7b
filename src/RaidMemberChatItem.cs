/*
 * Renders one line of the raid member chat from a MsgReceiveRaidChatTeam. It shows a rank icon and
 * an optional rank name from the sender's level, a sender name tinted by whether it is the local
 * player, the message text and an optional head sprite.
 */
using UnityEngine;

public class RaidMemberChatItem : MonoBehaviour
{
    MsgReceiveRaidChatTeam _data;

    public UILabel MilitaryRankLbl;
    public UISprite MilitaryRankSprite;
    public UILabel PlayerNameLbl;
    public UILabel ContentLbl;
    public UISprite headSp;

    public void UpdateUI(MsgReceiveRaidChatTeam data)
    {
        _data = data;
        // A level of 0 or below is looked up as level 1.
        Levelup level = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(data.level > 0 ? data.level : 1);
        if (MilitaryRankLbl != null)
        {
            MilitaryRankLbl.text = level.name;
        }
        MilitaryRankSprite.spriteName = level.icon;
        UIAtlas atlas = UITools.UpdateAtlas(MilitaryRankSprite.spriteName);
        MilitaryRankSprite.atlas = atlas;
        // The local player's name is shown in pure green; other senders get a cyan tint.
        if (_data.UserId == GameProData.Inst().player.me.playerID)
        {
            PlayerNameLbl.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        }
        else
        {
            PlayerNameLbl.color = new Color(0, 0.99215686f, 0.8627451f, 1);
        }
        PlayerNameLbl.text = "[" + data.name + "]:";
        ContentLbl.text = _data.Content;
        if (headSp != null)
        {
            UITools.SetHeadPortrait(headSp, data.icon);
        }
    }
}
