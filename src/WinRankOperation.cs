/*
 * Popup for a rank row. It offers player actions (view details, add friend) or a join-guild
 * action, and a single stored id serves every button. ShowPlayer or ShowGuild stores the id, shows
 * the popup, switches to the matching panel and places it beside the clicked widget. Each button
 * sends its request with that id and hides the popup, and clicking Box closes it.
 */
using UnityEngine;

public class WinRankOperation : MonoBehaviour {

    [SerializeField]
    private GameObject Box;
    [SerializeField]
    private GameObject Player;
    [SerializeField]
    private GameObject BtnCheckDetale;
    [SerializeField]
    private GameObject BtnAddFrienf;
    [SerializeField]
    private GameObject Guild;
    [SerializeField]
    private GameObject BtnAddGuild;
    private int id;
    void Start()
    {
        UIEventListener.Get(Box).onClick = OnCloseClick;
        UIEventListener.Get(BtnCheckDetale).onClick = OnCheckDetaleClick;
        UIEventListener.Get(BtnAddFrienf).onClick = OnAddFrienfClick;
        UIEventListener.Get(BtnAddGuild).onClick = OnAddGuildClick;
    }
    private void OnCloseClick(GameObject obj)
    {
        this.gameObject.SetActive(false);
    }
    private void OnCheckDetaleClick(GameObject obj)
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.OtherPlayerInfo);
        // The info window is opened before the request is sent, using the stored player id.
        new NetSendGetOtherPlayerDataForRankList(id);
        Hide();
    }
    private void OnAddFrienfClick(GameObject obj)
    {
        new NeSendApplyAddFriendOther(id.ToString(), string.Empty, string.Empty, true);
        Hide();
    }

    private void OnAddGuildClick(GameObject obj)
    {
        // The join request pairs the local player's id with the stored guild id.
        new NetSendTeamJoinTeam(new ReqTeamJoinTeam() {UserId = GameProData.Inst().player.me.playerID, TeamId = id });
        Hide();
    }
    void Show()
    {
        this.gameObject.SetActive(true);
    }
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void ShowPlayer(int playerId,GameObject obj)
    {
        // The local player's own id opens nothing.
        if(playerId == GameProData.Inst().player.me.playerID)
        {
            return;
        }
        id = playerId;
        Show();
        Guild.SetActive(false);
        Player.SetActive(true);
        // The panel is parented to the clicked widget so the offset is measured in that widget's
        // space, then moved back under this object; Unity keeps the world position when the parent
        // changes, so the panel stays 115 units to the widget's right.
        Player.transform.parent = obj.transform;
        Player.transform.localPosition = new Vector3(115,0);
        Player.transform.parent = this.transform;
    }
    public void ShowGuild(int guildId, GameObject obj)
    {
        // The player's own guild opens nothing.
        if (ProxyGuild.Instance.MyGuildData.GuildId == guildId)
        {
            return;
        }
        id = guildId;
        Show();
        Player.SetActive(false);
        Guild.SetActive(true);
        Guild.transform.parent = obj.transform;
        Guild.transform.localPosition = new Vector3(115, 0);
        Guild.transform.parent = this.transform;
    }
}
