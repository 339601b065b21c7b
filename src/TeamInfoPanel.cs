/*
 * Shows the player's own team: icon, name, id, level sprite, member count and experience progress.
 * Init must be called once first; it makes the icon clone that Refresh fills and wires the three
 * buttons to their sub-panels. UpdateData stores the data and redraws only when the team id is
 * nonzero. The expansion and declaration panels are opened from here with the stored data.
 */
using UnityEngine;
using CSUI.Core;

public class TeamInfoPanel : MonoBehaviour
{
	public GuildIconItem GuildIconPfb;
    public GameObject IconArchor;
    private GuildIconItem GuildIcon;
    public UILabel GuildName;
    public UILabel GuildId;
    public UILabel GuildMemberCount;
    public UIProgressBar GuildLevelProgressSprite; 
    public UILabel GuildLevelProgressLbl; 
    public UISprite SprGuildLevel;

	public UIButton BtnExpansion;                           //扩充容量
	public UIButton BtnPropaganda;                          //帮会宣言
	public ChangeTeamMemberLengthPanel TeamMemberLengthPanel;   //扩充容量界面
	public WinGuildPropagandaPanel GuildPropaganda;          //帮会宣言界面

	public UIButton BtnQuestion;                          //说明文字
	
	private GuildData _guildData;

    public void Init()
    {
        TeamMemberLengthPanel.ClosePanel();
        // The icon is cloned under the anchor at runtime, so GuildIcon stays null until Init runs.
        Transform go1 = GTool.CreateCloneItem(IconArchor.transform, GuildIconPfb.transform);
        GuildIcon = go1.GetComponent<GuildIconItem>();
        GuildIcon.gameObject.SetActive(true);
		
		UIEventListener.Get(BtnExpansion.gameObject).onClick = OnClickAddMember;
		UIEventListener.Get(BtnPropaganda.gameObject).onClick = OnClickPropaganda;

		UIEventListener.Get(BtnQuestion.gameObject).onClick = OnClickQuestion;
    }

    public void UpdateData(GuildData guildData)
    {
        _guildData = guildData;
        // A zero GuildId leaves the labels as they were instead of clearing them.
        if (_guildData.GuildId != 0)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        Corpsinfo info = XmlsManager.Inst.corpsinfo.GetGuildLevelData(_guildData.Level);
        GuildIcon.Init(_guildData.IconId);
        GuildName.text = _guildData.Name.ToString();
        SprGuildLevel.spriteName = ProxyGuild.GetSprLevel(_guildData.Level);
        SprGuildLevel.MakePixelPerfect();
        GuildId.text = _guildData.GuildId.ToString();
        GuildMemberCount.text = _guildData.CurrentCount.ToString() + "/" + _guildData.MaxCount.ToString();
        GuildLevelProgressLbl.text = _guildData.TeamExp.ToString() + "/" + _guildData.NeedTeamExp.ToString() ;
        // The cast makes this a float division, so 30/120 gives 0.25; a NeedTeamExp of 0 gives
        // infinity or NaN rather than an exception.
        GuildLevelProgressSprite.value = (float)_guildData.TeamExp/_guildData.NeedTeamExp;
    }
    
	private void OnClickAddMember(GameObject clickObj)
	{
		TeamMemberLengthPanel.OpenPanel();
	}

	private void OnClickPropaganda(GameObject clickObj)
	{
		// The declaration panel receives the data stored by the last UpdateData.
		GuildPropaganda.OpendPanel(_guildData);
	}

	void OnClickQuestion(GameObject clickObj)
	{
		CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinGuildExplain);
	}
}
