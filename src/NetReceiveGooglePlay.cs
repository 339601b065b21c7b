/*
 * Stores the Google Play verification error code on GameRunningData so other code can read the
 * outcome, and skips the user id.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 谷歌验证成功
/// </summary>
public class NetReceiveGooglePlay
{
    public NetReceiveGooglePlay(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(packet);

        int userId = bs.ReadInt();
        int errorCode = bs.ReadInt();

        GameRunningData.Instance.GooglePlay = errorCode;

    }
}
