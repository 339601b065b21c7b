/*
 * Marks the end of the player data transfer. It reads one int result, then sets hasRole to 1 and
 * moves the app state to GameServerReceiveFinish whatever that result is.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePlayerInfoComplete {

    public NetReceivePlayerInfoComplete(NetPacket pack)
    {
        Debug.Log("\t玩家数据发送完成时，后端返回的信息");
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);

        int res = bs.ReadInt();
        GameProData.Inst().player.hasRole = 1;
        AppStart.AppStartManager.Inst.state = AppStart.AppState.GameServerReceiveFinish;

    }

}
