/*
 * Fills one team-qualifying chat row. The message carries only the sender's id, text and icon, so
 * the sender's name and level come from the team member data held by ProxyQualifyingTeam.
 */
using UnityEngine;

public class TQRoomMemberChatItem : MonoBehaviour
{
    private MsgReceiveTeamQualifyingChatTeam _data;

    public UILabel MilitaryRankLbl;
    public UISprite MilitaryRankSprite;
    public UILabel PlayerNameLbl;
    public UILabel ContentLbl;
    public UISprite headSp;

    public void UpdateUI(MsgReceiveTeamQualifyingChatTeam data)
    {
        _data = data;

        // If the sender is not in the team member data, the method stops after storing the
        // message, and the row keeps whatever labels it had before.
        QualifyTeamMemberData memberData = ProxyQualifyingTeam.Instance.FindTeamMemberData(_data.UserId);
        if (memberData == null)
            return;

        Levelup junxian = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(memberData.Level > 0 ? memberData.Level : 1);
        if (MilitaryRankLbl != null)
        {
            MilitaryRankLbl.text = junxian.name;
        }
        MilitaryRankSprite.spriteName = junxian.icon;
        MilitaryRankSprite.atlas = UITools.UpdateAtlas(MilitaryRankSprite.spriteName);

        if (_data.UserId == GameProData.Inst().player.me.playerID)
        {
            PlayerNameLbl.color = new Color(0, 255f / 255f, 0, 255f / 255f);
        }
        else
        {
            PlayerNameLbl.color = new Color(0f / 255f, 253f / 255f, 220f / 255f, 255f / 255f);
        }
        PlayerNameLbl.text = "[" + memberData.MemberName + "]:";
        ContentLbl.text = _data.Content;
        if (headSp != null)
            UITools.SetHeadPortrait(headSp, _data.icon);
    }
}
