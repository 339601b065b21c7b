// Stand-in for the game's TCP game server, the part between the login and the main menu: the role's equipment sent
// at the login (7206 for each thing it owns, then 7302 its loadouts and 7046 the weapon groups open), the activation
// code (7011, refused: the test account needs none, and no code is valid), and the requests the main menu sends as it opens, the fight records
// (11003, each fight's end writes its mode's) and the qualifying records (11011) of the account. The login also sends
// the switches the windows read: friend privacy (4000), the share reward open (7854, while unclaimed), the first
// recharge made (7836: 1 once the account has recharged), the settings' gift code tab (7454, open), the right to mute
// a chat player (7880) and the events' picture pop-ups (7750) where an event has one.
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// What the role owns: server id, table id (a rifle, a knife, a skin, a grenade).
		public readonly List<int[]> Equips = new List<int[]> { new[] { 1, 1010101 }, new[] { 2, 2010101 }, new[] { 3, 5010101 }, new[] { 4, 3010101 } };
		// The loadouts by server id: seven weapon groups of six weapons and a drone, then the looks (the skin third).
		public readonly int[][] Loadouts =
		{
			new[] { 1, 2, 0, 4, 0, 0, 0 }, new int[7], new int[7], new int[7], new int[7], new int[7], new int[7],
			new[] { 0, 0, 3, 0, 0, 0, 0 },
		};
		// The skin the role wears (its table id; 0 for none): the looks' third.
		public int Skin { get { int[] skin = Equips.Find(e => e[0] == Loadouts[7][2]); return skin != null ? skin[1] : 0; } }
		// Fight records, one per mode: mode, kills, head shots, knife kills, throw kills, deaths, wins, fights, score.
		public readonly List<int[]> FightRecords = new List<int[]>();
		// Qualifying records, one per mode: mode, kills, head shots, deaths, wins, escapes, fights, score.
		public readonly List<int[]> QualifyingRecords = new List<int[]>();
		public bool ShareRewardClaimed;
		// May mute a player in the chat (the chat menu's mute entry).
		public int ChatProhibit = 1;
	}

	public sealed partial class GameServer
	{
		// The events' picture pop-ups: picture address, title, the window its button links to.
		public readonly List<string[]> EventPictures = new List<string[]>();

		[AtLogin]
		void Switches(NetworkStream stream)
		{
			Send(stream, new FrameWriter(4000).Int(Account.UserId).Int(Account.AcceptsFriends ? 1 : 0).Int(Account.AcceptsMessages ? 1 : 0).Int(Account.AcceptsInvites ? 1 : 0));
			Send(stream, new FrameWriter(7854).Int(Account.UserId).Int(Account.ShareRewardClaimed ? 0 : 1));
			Send(stream, new FrameWriter(7836).Int(Account.UserId).Int(Account.VipExp > 0 ? 1 : 0));
			Send(stream, new FrameWriter(7454).Int(Account.UserId).Int(1));
			Send(stream, new FrameWriter(7880).Int(Account.UserId).Int(Account.ChatProhibit));
			if (EventPictures.Count > 0)
				Send(stream, EventPicturesFrame());
			Say("sent friend privacy (4000), the share (7854), first recharge (7836), gift codes (7454), mute (7880), " + EventPictures.Count + " event pictures (7750)");
		}

		// The role's equipment, as the login sends it before 7008.
		void SendEquipment(NetworkStream stream)
		{
			foreach (int[] equip in Account.Equips)
				Send(stream, EquipFrame(equip[0], equip[1]));
			FrameWriter loadouts = new FrameWriter(7302).Int(Account.UserId);
			foreach (int[] group in Account.Loadouts)
				foreach (int serverId in group)
					loadouts.Int(serverId);
			Send(stream, loadouts);
			// The weapon groups opened past the first two (none bought: groups 3 to 7 shut, no time left on them).
			Send(stream, new FrameWriter(7046).Int(Account.UserId).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0));
		}

		[Answers(7011)]
		void ActivationCode(NetworkStream stream, FrameReader frame)
		{
			int playerId = frame.Int();
			int type = frame.Int();
			string code = frame.FixString(32);
			Say("7011 activation code '" + code + "': refused");
			Send(stream, new FrameWriter(7012).Int(playerId).Int(type).Int(1));
		}

		[Answers(11003)]
		void FightRecords(NetworkStream stream, FrameReader frame)
		{
			Send(stream, Records(new FrameWriter(11004), Account.FightRecords));
		}

		[Answers(11011)]
		void QualifyingRecords(NetworkStream stream, FrameReader frame)
		{
			int matchType = frame.Int();
			Send(stream, Records(new FrameWriter(11012).Int(Account.UserId).Int(matchType).Int(0), Account.QualifyingRecords));
		}

		// Writes a fight into the account's record of its mode, and counts it toward the tasks (GameServer.Tasks.cs).
		void RecordFight(int mode, int kills, int deaths, bool won, int score)
		{
			int[] record = Account.FightRecords.Find(r => r[0] == mode);
			if (record == null)
			{
				record = new int[9];
				record[0] = mode;
				Account.FightRecords.Add(record);
			}
			record[1] += kills;
			record[5] += deaths;
			record[6] += won ? 1 : 0;
			record[7]++;
			record[8] += score;
			CountFight(mode, kills, deaths, 0, won);
		}

		static FrameWriter Records(FrameWriter frame, List<int[]> records)
		{
			frame.UShort((ushort)records.Count);
			foreach (int[] record in records)
				foreach (int value in record)
					frame.Int(value);
			return frame;
		}
	}
}
