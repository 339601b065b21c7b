// The gate server's replies that TcpReceiveMulit routes.
namespace CS.Net
{
    /// <summary>
    /// Ids of the gate's replies, as MessageIdentifiers names them: 1038 NET_RECEIVE_LOGINSERVER (read by
    /// NetReceiveLoginServer), 7802 NET_RECEIVE_COUNTRY (NetReceiveGetCountry), 7066
    /// NET_RECEVIE_RANDOM_PLAYERNAME (the answer to NetSendGetRandomPlayerName's 7065).
    /// </summary>
    public enum ServerCommand : ushort
    {
        NET_MSG_GATE_TO_UTL_LGS_CHECK_ACCOUNT_RET = 1038,
        NET_MSG_GATE_TO_CLIENT_GET_COUNTRY_LIST_RET = 7802,
        NET_MSG_GATE_TO_CLIENT_GET_RANDOM_NAME_RET = 7066,
    }
}
