/*
 * Reads the header int, writes the country id straight into PhonePlatformEvent.CountryID, reads
 * the player id, and logs all three.
 */
using UnityEngine;
using CS.Net;
using Broadcast;



	class NetReceiveGetCountry
	{
		public NetReceiveGetCountry(NetPacket package)
		{
			CS.Net.NetBitStream inputStream = new CS.Net.NetBitStream();
			inputStream.BeginRead(package);

			int msdConnID = inputStream.ReadInt();
			PhonePlatformEvent.CountryID = inputStream.ReadInt();
			int playerId = inputStream.ReadInt();
			Debug.Log("NetReceiveGetCountry >> " + msdConnID + " ; " + PhonePlatformEvent.CountryID + " ; " + playerId);
		}
	}
