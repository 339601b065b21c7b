/*
 * Fills one server row in the list from a Remote and forwards clicks through onClick. SetData
 * shows the name, flag, state icon and a waiting indicator. Latency appears only once UpdateWifi
 * is called after the Remote's ping has been measured. AppTool maps ping and state values to
 * sprite names and colored label text.
 */
using UnityEngine;

public class AppServerItem : MonoBehaviour
{
    public Callback<AppServerItem> onClick;
    public UISprite nation;         // 国家
    public UISprite wifi;        // 延迟
    public UISprite state;          // 服务器状态图标
    public UISprite bgframe;       // 选中状态图标
    public UISprite waiting;

    public UILabel server;  // 服务器名
    public UILabel ping;       // 延迟ms
    
    //服务器数据
    private AppRemote.Remote _remote;
    public AppRemote.Remote Remote { get { return _remote; } }
    public void SetData(AppRemote.Remote data)
    {
        _remote = data;
        server.text = data.name;
        nation.atlas = UITools.UpdateAtlas(data.image);
        nation.spriteName = data.image;
        //状态（火爆、流畅、维护）
        SetState(data);
        // Latency stays hidden behind the waiting indicator until SetWifi swaps them.
        waiting.gameObject.SetActive(true);
        wifi.enabled = false;
        ping.enabled = false;

        // The row gets the selected frame when its id matches the id of the manager's current
        // remote.
        if (data.id == AppStart.AppStartManager.Inst.remote.curRemote.id)
            bgframe.spriteName = "comm_1_board_server_1";
        else
            bgframe.spriteName = "comm_1_board_server_0";
    }
    public void UpdateWifi() { SetWifi(_remote.ping); }
    private void SetWifi(int ping)
    {
        waiting.gameObject.SetActive(false);
        wifi.enabled = true;
        this.ping.enabled = true;

        // The returned array is a shared static buffer, so both entries are read immediately,
        // before any other call can overwrite them.
        string[] wf = AppTool.GetWifiState(ping);
        wifi.spriteName = wf[0];
        this.ping.text = wf[1];
    }
    private void SetState(AppRemote.Remote val)
    {
        state.spriteName = AppTool.GetServerState(val);
    }

    private void OnClick()
    { if (onClick != null) { onClick(this); } }
}

public class AppTool
{
    /// <summary>
    /// Reused by every GetWifiState call instead of allocating a new array each time.
    /// </summary>
    private static string[] wifi = new string[2];

    /// <summary>
    /// A ping of 200 gives wifi_02 and "[FFB90F]200ms[-]", and 100 gives wifi_01 in green. A
    /// negative ping matches no branch and keeps the red default set above.
    /// </summary>
    public static string[] GetWifiState(int ping)
    {
        wifi[0] = "comm_1_icon_server_wifi_03";
        wifi[1] = string.Format("[FF0000]{0}ms[-]", ping);
        if (ping > 300)
        {
            wifi[0] = "comm_1_icon_server_wifi_03";
            wifi[1] = string.Format("[FF0000]{0}ms[-]", ping);
        }
        else if (ping > 150)
        {
            wifi[0] = "comm_1_icon_server_wifi_02";
            wifi[1] = string.Format("[FFB90F]{0}ms[-]", ping);
        }
        else if (ping >= 0)
        {
            wifi[0] = "comm_1_icon_server_wifi_01";
            wifi[1] = string.Format("[32CD32]{0}ms[-]", ping);
        }
        return wifi;
    }
    /// <summary>
    /// MANT and SMOOTH get their own icons; HOT and any other value fall through to the busy icon.
    /// </summary>
    public static string GetServerState(AppRemote.Remote data)
    {
        if (data.state == AppRemote.State.MANT) return "comm_1_icon_state_maintence";
        if (data.state == AppRemote.State.SMOOTH) return "comm_1_icon_state_fluency";
        return "comm_1_icon_state_busy";
    }
}
