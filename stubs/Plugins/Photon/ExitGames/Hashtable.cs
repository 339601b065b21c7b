// Replaces Photon PUN: ExitGames.Client.Photon.Hashtable, the property table of rooms and players.
namespace ExitGames.Client.Photon
{
	/// <summary>
	/// A hashtable whose indexer gives null for a missing key.
	/// </summary>
	public class Hashtable : System.Collections.Hashtable
	{
	}
}
