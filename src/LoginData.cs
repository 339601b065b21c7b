/*
 * One row in the server list: it shows the server's name and a load-state icon and reports clicks
 * with the server id. The callback is optional; a row set up with the one-argument Init ignores
 * clicks.
 */
using UnityEngine;

public class LoginData : MonoBehaviour {


    public UISprite Icon;
    public UISprite Mark;
    public UILabel serverName;

    int _serverId;
    private Callback<int, LoginData> onClick;

    public void Init(ServerData vData, Callback<int,LoginData> onClick)
    {
        this.onClick = onClick;
        this.Init(vData);
    }

    public void Init(ServerData vData){

        serverName.text = vData.GameServerName;
        _serverId = vData.id;
        SetLoginData(vData);
    }

    /// <summary>
    /// The icon is chosen in order: a GameServerISLand of 0 means maintenance, then fewer than 1000
    /// players means smooth, fewer than 2000 means busy, otherwise full. Example: 1500 players
    /// gives busy. A null entry destroys the row.
    /// </summary>
    void SetLoginData(ServerData data)
    {
        if (data == null)
        {
            Destroy(gameObject);
        }
        else
        {
            if (data.GameServerISLand == 0)
            {
                Mark.spriteName = "comm_1_icon_state_maintence";
            }
            else if (data.GameServerPlayCount < 1000)
            {
                Mark.spriteName = "comm_1_icon_state_fluency";
            }
            else if (data.GameServerPlayCount < 2000)
            {
                Mark.spriteName = "comm_1_icon_state_busy";
            }
            else
            {
                Mark.spriteName = "comm_1_icon_state_full";
            }

            serverName.text = data.GameServerName;
            // The row's GameObject is renamed to the server id.
            gameObject.name = _serverId.ToString();
        }
    }

    /// <summary>
    /// NGUI sends OnClick to the object that was clicked; the row passes itself along with the id.
    /// </summary>
    void OnClick()
    {
        if (this.onClick != null)
        {
            this.onClick(_serverId, this);
        }
    }

}
