/*
 * Sends opcode 7877 with the local player id and the chosen CountryId.
 */
using CS.Net;

public class NetSendCountryFlagId
{
	public NetSendCountryFlagId(int CountryId)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7877);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(CountryId);		
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
