// Stand-in for the game server's other accounts: the few players besides the test account that the game server answers
// for, one list every part reads (profiles, leaderboards, friends, chat, guild, rooms).
using System.Collections.Generic;

namespace Servers
{
	// Another account on the server.
	public sealed class OtherAccount
	{
		public int Id;
		public string Name;
		public int Icon = 1;
		// The skin it wears (skin.xml): the one every new account has (Account.Equips).
		public int Skin = 5010101;
		public int Level;
		public int Vip;
		public bool Online = true;
		public int CountryId;
		public bool AcceptsFriends = true;
		// It has asked the test account to be friends.
		public bool AsksTester;
		// PVP: head shots, kills, deaths, wins, fights, escapes; qualifying: rank, head shots, kills, deaths, wins, fights.
		public int[] Pvp = new int[6];
		public int[] Rank = new int[6];
		// The weekly records by match type: kills, deaths, head shots (none: not in the leaderboards).
		public Dictionary<int, int[]> Records = new Dictionary<int, int[]>();
	}

	public sealed partial class Account
	{
		public readonly List<OtherAccount> Others = new List<OtherAccount>
		{
			new OtherAccount { Id = 100, Name = "Customer Service", Level = 1, AcceptsFriends = false },
			new OtherAccount { Id = 10012, Name = "Alice", Level = 12, Vip = 1 },
			new OtherAccount { Id = 10013, Name = "Bob", Level = 8, AsksTester = true, Pvp = new[] { 2, 18, 9, 6, 10, 0 }, Rank = new[] { 2, 1, 7, 5, 3, 6 } },
			new OtherAccount { Id = 10014, Name = "Carol", Level = 20, Online = false, AcceptsFriends = false },
			new OtherAccount { Id = 10002, Name = "Alpha", Level = 12, CountryId = 1, Pvp = new[] { 9, 40, 16, 11, 20, 1 }, Rank = new[] { 3, 2, 8, 4, 3, 6 },
				Records = new Dictionary<int, int[]> { { 201, new[] { 30, 10, 9 } }, { 601, new[] { 12, 4, 1 } } } },
			new OtherAccount { Id = 10003, Name = "Bravo", Level = 8, CountryId = 2, Records = new Dictionary<int, int[]> { { 201, new[] { 4, 1, 3 } } } },
			new OtherAccount { Id = 10004, Name = "Charlie", Level = 5, CountryId = 1, Records = new Dictionary<int, int[]> { { 201, new[] { 15, 15, 0 } } } },
			new OtherAccount { Id = 20001, Name = "Ann", Level = 14 },
			new OtherAccount { Id = 20002, Name = "Ben", Level = 9 },
			new OtherAccount { Id = 20003, Name = "Cid", Level = 11 },
			new OtherAccount { Id = 20004, Name = "Dan", Level = 6 },
		};

		public OtherAccount Other(int id)
		{
			return Others.Find(delegate(OtherAccount p) { return p.Id == id; });
		}
	}
}
