// Stand-in for the game's TCP game server, the lobby's part: another player's profile (7667 -> 7668) from the other
// accounts (OtherAccount.cs; those with no fights yet show no records), a change of the player's name (7013 -> 7014:
// refused, 3, where another account has the name), buying a portrait (7207 -> 7208, the portrait 7206 and the gold or
// diamonds left, 7110 or 7108; refused when the price is not there), the country flag (7877 -> 7878: the first choice is free, each later
// change costs diamonds), the gift codes (7451 -> 7452: a code the server holds gives its items once, into the bag
// (7222); any other is refused), the activation code (7843 -> 7844: refused, since the check it stands in for stays in force) and the
// settings the server keeps: friend privacy (4101 -> 4102) and the shooting and sensitivity settings (7857); at the login,
// the qualifying season (5300) and the account's qualifying score (5308) that the profile's records show, and the gift
// codes' exchange open (7454).
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		public int CountryId;
		public int CountryChanges;
		public readonly HashSet<string> UsedGiftCodes = new HashSet<string>();
		// Friend privacy: others may ask to be friends, send messages, invite to rooms.
		public bool AcceptsFriends = true;
		public bool AcceptsMessages = true;
		public bool AcceptsInvites = true;
		// The qualifying season's score of each of its four stages.
		public int[] StageScores = new int[4];
		// Shoot button mode, then the sniper, X and Y sensitivities.
		public int ShootMode;
		public float[] Sensitivity = new float[3];
	}

	public sealed partial class GameServer
	{
		// Diamonds a change of the country flag costs after the first choice.
		public const int CountryChangePrice = 50;

		// The portraits on sale: id -> currency (1 gold, 2 diamonds), price.
		public readonly Dictionary<int, int[]> Portraits = new Dictionary<int, int[]>
		{
			{ 1, new[] { Gold, 1 } },
			{ 2, new[] { Gold, 1 } },
			{ 7001, new[] { Gold, 5000 } },
			{ 7002, new[] { Gold, 300 } },
		};

		// The gift codes the server holds: code -> item id, count.
		public readonly Dictionary<string, int[]> GiftCodes = new Dictionary<string, int[]>
		{
			{ "WELCOME2026", new[] { 8000001, 2 } },
			{ "FRAGMENTS", new[] { 6000001, 5 } },
		};

		// The season (its number, the stage, open from 9:00 to 12:00 and from 14:00 to 22:00), then the account's score.
		[AtLogin]
		void QualifyingSeason(NetworkStream stream)
		{
			Send(stream, new FrameWriter(5300).Int(1).Int(3).Int(1).Int(1).Int(0).Int(9).Int(0).Int(12).Int(0).Int(14).Int(0).Int(22).Int(0)
				.String("Season 1"));
			int kills = 0, heads = 0, deaths = 0, wins = 0, escapes = 0, fights = 0;
			foreach (int[] r in Account.QualifyingRecords)
			{
				kills += r[1];
				heads += r[2];
				deaths += r[3];
				wins += r[4];
				escapes += r[5];
				fights += r[6];
			}
			FrameWriter score = new FrameWriter(5308).Int(1);
			foreach (int stage in Account.StageScores)
				score.Int(stage);
			for (int i = 0; i < 3; i++)
				score.Int(0);
			Send(stream, score.Int(fights).Int(kills).Int(heads).Int(deaths).Int(wins).Int(escapes).Int(kills / Math.Max(deaths, 1)));
		}

		[Answers(7667)]
		void OtherPlayerInfo(NetworkStream stream, FrameReader frame)
		{
			int me = frame.Int();
			int id = frame.Int();
			OtherAccount p = Account.Other(id);
			if (p == null)
			{
				Say("7667 player " + id + ": unknown");
				return;
			}
			FrameWriter w = new FrameWriter(7668).Int(me).Int(p.Id).Int(p.Level).Int(p.Vip).Int(p.Online ? 1 : 0).FixString(p.Name, 32);
			for (int i = 0; i < 14; i++)
				w.Int(0);                  // weapons, bodies, UAV and its level, guild, sex, avatar
			foreach (int v in p.Rank)
				w.Int(v);
			foreach (int v in p.Pvp)
				w.Int(v);
			Send(stream, w.Int(1).Int(p.CountryId).Int(0));
		}

		[Answers(7013)]
		void ChangeName(NetworkStream stream, FrameReader frame)
		{
			string name = frame.FixString(32);
			int result = Account.Others.Exists(delegate(OtherAccount p) { return p.Name == name; }) ? 3 : 0;
			if (result == 0)
				Account.Name = name;
			Say("7013 name '" + name + "': " + (result == 0 ? "changed" : "taken"));
			Send(stream, new FrameWriter(7014).Int(Account.UserId).Int(result).FixString(Account.Name, 32));
		}

		[Answers(7207)]
		void BuyPortrait(NetworkStream stream, FrameReader frame)
		{
			int me = frame.Int();
			int id = frame.Int();
			int[] price;
			int error = 0;
			if (!Portraits.TryGetValue(id, out price))
				error = 2;
			else if (Account.Equips.Exists(e => e[1] == id))
				error = 1;
			else if ((price[0] == Gold ? Account.Gold : Account.Diamonds) < price[1])
				error = price[0] == Gold ? 4 : 3;
			Say("7207 portrait " + id + ": " + (error == 0 ? "bought" : "refused (" + error + ")"));
			Send(stream, new FrameWriter(7208).Int(me).Int(error));
			if (error != 0)
				return;
			AddEquip(stream, id);
			if (price[0] == Gold)
			{
				Account.Gold -= price[1];
				Send(stream, new FrameWriter(7110).Int(me).Int(Account.Gold).Int(0));
			}
			else
			{
				Account.Diamonds -= price[1];
				Send(stream, new FrameWriter(7108).Int(me).Int(Account.Diamonds).Int(0));
			}
		}

		[Answers(7877)]
		void CountryFlag(NetworkStream stream, FrameReader frame)
		{
			int me = frame.Int();
			int country = frame.Int();
			int price = Account.CountryChanges > 0 ? CountryChangePrice : 0;
			int result = 1;
			if (Account.Diamonds >= price)
			{
				result = 0;
				Account.Diamonds -= price;
				Account.CountryId = country;
				Account.CountryChanges++;
			}
			Say("7877 country " + country + ": " + (result == 0 ? "set for " + price + " diamonds" : "not enough diamonds"));
			Send(stream, new FrameWriter(7878).Int(me).Int(result).Int(Account.CountryId).Int(Account.CountryChanges).Int(CountryChangePrice));
			if (result == 0 && price > 0)
				Send(stream, new FrameWriter(7108).Int(me).Int(Account.Diamonds).Int(0));
		}

		// The gift codes' exchange (the settings' tab) is open while the server holds codes.
		[AtLogin]
		void GiftCodesOpen(NetworkStream stream)
		{
			Send(stream, new FrameWriter(7454).Int(Account.UserId).Int(GiftCodes.Count > 0 ? 1 : 0));
		}

		[Answers(7451)]
		void GiftCode(NetworkStream stream, FrameReader frame)
		{
			int me = frame.Int();
			frame.Int();
			string code = frame.FixString(32);
			int[] items;
			int error = !GiftCodes.TryGetValue(code, out items) ? 1 : Account.UsedGiftCodes.Contains(code) ? 2 : 0;
			Say("7451 gift code '" + code + "': " + (error == 0 ? "accepted" : error == 1 ? "unknown" : "used already"));
			FrameWriter w = new FrameWriter(7452).Int(me).Int(error).Int(0);
			for (int i = 0; i < 6; i++)
			{
				bool given = error == 0 && i == 0;
				w.Int(given ? items[0] : 0).Int(given ? items[1] : 0);
			}
			if (error == 0)
				Account.UsedGiftCodes.Add(code);
			Send(stream, w);
			if (error == 0)
				AddProp(stream, me, items[0], items[1]);
		}

		[Answers(7843)]
		void ActivationCodeVR(NetworkStream stream, FrameReader frame)
		{
			int me = frame.Int();
			string code = frame.FixString(32);
			Say("7843 activation code '" + code + "': refused");
			Send(stream, new FrameWriter(7844).Int(me).Int(1));
		}

		[Answers(4101)]
		void FriendSetting(NetworkStream stream, FrameReader frame)
		{
			int me = frame.Int();
			Account.AcceptsFriends = frame.Int() == 1;
			Account.AcceptsMessages = frame.Int() == 1;
			Account.AcceptsInvites = frame.Int() == 1;
			Say("4101 friend privacy: friends " + Account.AcceptsFriends + ", messages " + Account.AcceptsMessages + ", invites " + Account.AcceptsInvites);
			Send(stream, new FrameWriter(4102).Int(me).Int(0).Int(Account.AcceptsFriends ? 1 : 0).Int(Account.AcceptsMessages ? 1 : 0).Int(Account.AcceptsInvites ? 1 : 0));
		}

		[Answers(7857)]
		void PlayerSetting(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			Account.ShootMode = frame.Int();
			for (int i = 0; i < 3; i++)
				Account.Sensitivity[i] = frame.Float();
			Say("7857 settings: shoot mode " + Account.ShootMode + ", sensitivity " + string.Join("/", Account.Sensitivity));
		}
	}
}
