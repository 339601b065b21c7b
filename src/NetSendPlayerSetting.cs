using UnityEngine;
using CS.Net;

/// <summary>
/// 修改玩家设置
/// </summary>
public class NetSendPlayerSetting {

    /// <summary>
    /// Message 7857: player id, the aim-assist switch (0 or 1), then three floats, written in the
    /// server's order.
    /// </summary>
    public NetSendPlayerSetting(int Shoot, float JuJiSensitive,float XmSensitive ,float YmSensitive)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        //1.0  操作瞄准协议 ( 0x1ED1   7857 修改玩家设置 )  客户端-> 服务器端
        bs.BeginWrite(7857);
        //玩家编号
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        //瞄准便捷开关0关，1开
        bs.WriteInt(Shoot);
        //瞄准灵敏度
        bs.WriteFloat(JuJiSensitive);
        //上下
        bs.WriteFloat(XmSensitive);
        //左右
        bs.WriteFloat(YmSensitive);
        // The header is encoded after the body, once the length is known.
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }
}
