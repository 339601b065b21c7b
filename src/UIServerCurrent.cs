/*
 * Shows the current server's name and a status label and icon, with a placeholder when no server
 * is set. Start wires the button to the onClick callback. Status comes from the maintenance flag
 * and then the online player count.
 */
using UnityEngine;

public class UIServerCurrent : MonoBehaviour
{
    public UILabel _lname;
    public UISprite state;
    public UILabel lstate;

    public GameObject btn;

    public Callback onClick;
    private void Start()
    {
        // Replaces any click handler already on the button instead of adding to it.
        UIEventListener.Get(btn).onClick = OnClick;
    }
    public void OnRefresh(ServerData data)
    {
        // With no server, a placeholder name and status text are shown with the fluency icon.
        if (data == null)
        {
            _lname.text = LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_0);
            lstate.text = LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_13);
            state.spriteName = "comm_1_icon_state_fluency";
            return;
        }
        _lname.text = data.GameServerName;
        string[] stateArr = GetStateByServer(data);
        lstate.text = stateArr[0]; state.spriteName = stateArr[1];
    }

    private void OnClick(GameObject go)
    {
        if (onClick != null) onClick();
    }

    // 历史遗留的
    // GameServerISLand  为当前服务器状态  是否在维护
    // GameServerPlayCount  在线人数量
    private string[] GetStateByServer(ServerData data)
    {
        // A count of 1500 with the flag non-zero gives STATE2 and the busy icon, and 2000 or more
        // gives the full icon. A flag of 0 always shows maintenance, whatever the count.
        string[] stateArr = new string[2];
        // 当前是否维护中
        if (data.GameServerISLand == 0)
        {
            stateArr[0] = LanguageManager.GetText(LanguageKey.APPSTART_SERVER_STATE0);
            //"维护中";
            stateArr[1] = "comm_1_icon_state_maintence";
        }
        else
        {
            // 当前在线人数量
            if (data.GameServerPlayCount < 1000)
            {
                stateArr[0] = LanguageManager.GetText(LanguageKey.APPSTART_SERVER_STATE1);
                //"流畅";
                stateArr[1] = "comm_1_icon_state_fluency";
            }
            else if (data.GameServerPlayCount < 2000)
            {
                stateArr[0] = LanguageManager.GetText(LanguageKey.APPSTART_SERVER_STATE2);
                //"繁忙";
                stateArr[1] = "comm_1_icon_state_busy";
            }
            else
            {
                stateArr[0] = LanguageManager.GetText(LanguageKey.APPSTART_SERVER_STATE3);
                //"火爆";
                stateArr[1] = "comm_1_icon_state_full";
            }

        }
        return stateArr;
    }
}
