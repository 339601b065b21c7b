/*
 * Fills one room chat row from a received chat message: the sender's rank name and icon, a name
 * label colored by whether the sender is the local player, the message text and an optional head
 * portrait.
 */
using UnityEngine;

public class RoomMemberChatItem : MonoBehaviour
{
    private MsgReceiveQualifyingChatTeam _data;

    public UILabel MilitaryRankLbl;
    public UISprite MilitaryRankSprite;
    public UILabel PlayerNameLbl;
    public UILabel ContentLbl;
    public UISprite headSp;

    public void UpdateUI(MsgReceiveQualifyingChatTeam data)
    {
        _data = data;
        // A level of zero or less is looked up as level 1, so a sender with playerLV 0 still gets
        // the first rank's name and icon.
        Levelup junxian = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.MemberData.playerLV > 0 ? _data.MemberData.playerLV : 1);
        if (MilitaryRankLbl != null)
        {
            MilitaryRankLbl.text = junxian.name;
        }
        MilitaryRankSprite.spriteName = junxian.icon;
        MilitaryRankSprite.atlas = UITools.UpdateAtlas(MilitaryRankSprite.spriteName);

        // The local player's name is drawn pure green; every other sender gets the teal color
        // below.
        if (_data.MemberData.PlayerId == GameProData.Inst().player.me.playerID)
        {
            PlayerNameLbl.color = new Color(0, 255f / 255f, 0, 255f / 255f);
        }
        else
        {
            PlayerNameLbl.color = new Color(0f / 255f, 253f / 255f, 220f / 255f, 255f / 255f);
        }
        PlayerNameLbl.text = "[" + _data.MemberData.PlayerName + "]:";
        ContentLbl.text = _data.ChatMsg;
        if (headSp != null)
            UITools.SetHeadPortrait(headSp, _data.MemberData.icon);
    }
}
