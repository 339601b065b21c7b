/*
 * Handles the create player reply by reading one error code: 0 logs failure and returns, while any
 * other value logs success and closes PhotonTool.clinet.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 0x1002 4098 创建玩家
/// 客户端在未创建玩家的时候，打开界面，输入菊姓，发送此请求，如果创建成功，服务器转登录返回
/// </summary>
public class NetReceive_1002 {

    public NetReceive_1002(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        //错误号
        int Error = bs.ReadInt();
        switch (Error)
        {
            case 0:
                Debug.Log("创建失败");
                return;
            default:
                Debug.Log("333成功");
                break;
        }
        PhotonTool.clinet.Close();
    }
}
