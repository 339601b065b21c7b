// Stand-in for the game's TCP game server, more of the shop part: the coin exchange (7415, an offer of the diamondchange
// table): its price in diamonds (7108) or gold goes down, its items (gold 7110, the others into the bag, 7222) are given,
// and 7416 tells the result (0 exchanged, 1 no such offer, 4 not enough to pay) with what was given. The month cards: the switch that shows
// their button (7918, switch 26) and the cards held (7038: seconds left of the month and half-year cards, the lifetime
// card) at the login; a card's payment, confirmed by the payment side (only on a test's call), adds its time (7038).
// The armory draw (luck draw): its catalog (7894) and the 12 prizes of its pool with the price of a draw (7896) at the
// login; a draw (7897) takes the gold (7110) and gives a prize drawn with a random number (7110, 7108 or 7222; 7898:
// 0 and the prize, 3 when the gold is short). The weapons draw: its gold and diamond pools (7890) at the login; one
// draw or ten (7891) take the price (7110 or 7108) and give prizes drawn with a random number, ten draws also their
// bonus (7222; 7892: 0 and the prizes, 2 or 3 when the diamonds or gold are short). The black market's second offer
// (market row 1's rmbwepon, a weapon for rmbweponnum seconds), claimed once when the diamonds recharged reach its money
// (7061: 7206, 7062, 7060). Equipment held for a time keeps its end; its 7206 tells the seconds left.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// When the month and half-year cards end; the lifetime card is held.
		public DateTime MonthCardUntil, HalfYearCardUntil;
		public bool LifetimeCard;
		// The black market's second offer is claimed.
		public bool MarketClaimed;
		// When each piece of equipment held for a time ends, by server id.
		public readonly Dictionary<int, DateTime> EquipUntil = new Dictionary<int, DateTime>();
	}

	public sealed partial class GameServer
	{
		[Answers(7415)]
		void CoinExchange(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int offerId = frame.Int();
			// The offer's diamondchange row: its price (number) in gold (currencytype 1) or diamonds (2), and two items.
			Dictionary<string, string> offer = Tables.Row("diamondchange", "id", offerId);
			int price = offer == null ? 0 : Tables.Int(offer, "number");
			bool gold = offer != null && Tables.Int(offer, "currencytype") == Gold;
			int result = offer == null ? 1 : (gold ? Account.Gold : Account.Diamonds) < price ? 4 : 0;
			Say("7415 exchange " + offerId + ": result " + result);
			if (result != 0)
			{
				Send(stream, new FrameWriter(7416).Int(userId).Int(result).Int(offerId).Int(0).Int(0).Int(0).Int(0));
				return;
			}
			if (gold)
				Account.Gold -= price;
			else
				Account.Diamonds -= price;
			Send(stream, new FrameWriter(7108).Int(userId).Int(Account.Diamonds).Int(ShopOut));
			FrameWriter reply = new FrameWriter(7416).Int(userId).Int(0).Int(offerId);
			for (int i = 1; i <= 2; i++)
			{
				int item = Tables.Int(offer, "itemid" + i), count = Tables.Int(offer, "num" + i);
				if (item == GoldItem)
					Account.Gold += count;
				else
					AddProp(stream, userId, item, count);
				reply.Int(item).Int(count);
			}
			Send(stream, new FrameWriter(7110).Int(userId).Int(Account.Gold).Int(ShopOut));
			Send(stream, reply);
		}

		const int MonthCardSwitch = 26;
		// The cards' pay ids and days (pay 1001-1003).
		static readonly Dictionary<int, int> CardDays = new Dictionary<int, int> { { 1001, 30 }, { 1002, 180 }, { 1003, 0 } };

		static int SecondsLeft(DateTime until)
		{
			return (int)Math.Ceiling(Math.Max(0, (until - DateTime.UtcNow).TotalSeconds));
		}

		FrameWriter Cards()
		{
			return new FrameWriter(7038).Int(Account.UserId).Int(SecondsLeft(Account.MonthCardUntil)).Int(SecondsLeft(Account.HalfYearCardUntil))
				.Int(Account.LifetimeCard ? 1 : 0);
		}

		[AtLogin]
		void MonthCards(NetworkStream stream)
		{
			Send(stream, new FrameWriter(7918).Int(Account.UserId).Int(MonthCardSwitch).Int(1));
			Send(stream, Cards());
		}

		// A card's payment: its days are added from now or from its end; false for a pay id that is no card.
		bool BuyCard(int payId)
		{
			int days;
			if (!CardDays.TryGetValue(payId, out days))
				return false;
			if (payId == 1003)
				Account.LifetimeCard = true;
			else if (payId == 1001)
				Account.MonthCardUntil = (Account.MonthCardUntil > DateTime.UtcNow ? Account.MonthCardUntil : DateTime.UtcNow).AddDays(days);
			else
				Account.HalfYearCardUntil = (Account.HalfYearCardUntil > DateTime.UtcNow ? Account.HalfYearCardUntil : DateTime.UtcNow).AddDays(days);
			Say("card " + payId + " paid");
			Push(Cards());
			return true;
		}

		// The armory draw's pool (type 1): a draw costs gold; the prizes, item and count, 12 different items.
		const int ArmoryType = 1, ArmoryPrice = 200, DiamondItem = 2;
		// The pool's name, padded with spaces: the client shows all 32 bytes it reads.
		const string ArmoryName = "Armory";
		static readonly int[][] ArmoryPrizes =
		{
			new[] { 8000001, 1 }, new[] { 6000001, 3 }, new[] { GoldItem, 500 }, new[] { DiamondItem, 20 }, new[] { 8009001, 1 }, new[] { 8009002, 5 },
			new[] { 8008002, 1 }, new[] { 8009011, 1 }, new[] { 8009012, 1 }, new[] { 2001, 2 }, new[] { 8008001, 1 }, new[] { 8501, 1 },
		};

		[AtLogin]
		void ArmoryDraw(NetworkStream stream)
		{
			Send(stream, new FrameWriter(7894).Int(Account.UserId).UShort(1).Int(ArmoryType).Int(0).FixString(ArmoryName.PadRight(32), 32));
			FrameWriter pool = new FrameWriter(7896).Int(Account.UserId).Int(ArmoryType).Int(GoldItem).Int(ArmoryPrice);
			foreach (int[] prize in ArmoryPrizes)
				pool.Int(prize[0]).Int(prize[1]).Int(0);
			Send(stream, pool);
		}

		[Answers(7897)]
		void ArmoryDrawn(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int type = frame.Int();
			if (type != ArmoryType || Account.Gold < ArmoryPrice)
			{
				Say("7897 armory draw: gold short");
				Send(stream, new FrameWriter(7898).Int(userId).Int(3).Int(0).Int(0));
				return;
			}
			int[] prize = ArmoryPrizes[m_Random.Next(ArmoryPrizes.Length)];
			Say("7897 armory draw: " + prize[1] + " of " + prize[0]);
			Account.Gold -= ArmoryPrice;
			if (prize[0] == GoldItem)
				Account.Gold += prize[1];
			Send(stream, new FrameWriter(7110).Int(userId).Int(Account.Gold).Int(ShopOut));
			if (prize[0] == DiamondItem)
			{
				Account.Diamonds += prize[1];
				Send(stream, new FrameWriter(7108).Int(userId).Int(Account.Diamonds).Int(ShopOut));
			}
			else if (prize[0] != GoldItem)
				AddProp(stream, userId, prize[0], prize[1]);
			Send(stream, new FrameWriter(7898).Int(userId).Int(0).Int(prize[0]).Int(prize[1]));
		}

		// Gives an item: gold, diamonds, a prop (an item row) or as many pieces of equipment, each with a server id of its own;
		// returns the last piece's server id (0 for no equipment).
		int Give(NetworkStream stream, int userId, int item, int count)
		{
			int serverId = 0;
			if (item == GoldItem)
			{
				Account.Gold += count;
				Send(stream, new FrameWriter(7110).Int(userId).Int(Account.Gold).Int(ShopOut));
			}
			else if (item == DiamondItem)
			{
				Account.Diamonds += count;
				Send(stream, new FrameWriter(7108).Int(userId).Int(Account.Diamonds).Int(ShopOut));
			}
			else if (!IsEquipment(item))
				AddProp(stream, userId, item, count);
			else
			{
				for (int i = 0; i < count; i++)
					serverId = AddEquip(stream, item);
			}
			return serverId;
		}

		// Equipment: an item that is neither gold, diamonds nor a prop (an item row).
		static bool IsEquipment(int item)
		{
			return item != GoldItem && item != DiamondItem && Tables.Row("item", "id", item) == null;
		}

		// An offer's item and number: equipment is one piece for the number as its time in seconds (0 for ever), a prop as many.
		void GiveOffer(NetworkStream stream, int userId, int item, int number)
		{
			if (IsEquipment(item))
				AddEquip(stream, item, number);
			else
				Give(stream, userId, item, number);
		}

		// Adds a piece of equipment with a server id past the account's others, for the seconds (0 for ever), sends it (7206)
		// and returns its server id.
		int AddEquip(NetworkStream stream, int item, int seconds = 0)
		{
			int serverId = 1;
			foreach (int[] e in Account.Equips)
				serverId = Math.Max(serverId, e[0] + 1);
			Account.Equips.Add(new[] { serverId, item });
			if (seconds > 0)
				Account.EquipUntil[serverId] = DateTime.UtcNow.AddSeconds(seconds);
			Send(stream, EquipFrame(serverId, item));
			return serverId;
		}

		[Answers(7061)]
		void MarketClaim(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			Dictionary<string, string> offer = Tables.Row("market", "id", MarketId);
			int result = Account.MarketClaimed ? 1 : Account.VipExp / 100 < Tables.Int(offer, "money") / 100 ? 2 : 0;
			Say("7061 black market claim: result " + result);
			if (result == 0)
			{
				Account.MarketClaimed = true;
				GiveOffer(stream, userId, Tables.Int(offer, "rmbwepon"), Tables.Int(offer, "rmbweponnum"));
			}
			Send(stream, new FrameWriter(7062).Int(userId).Int(result));
			SendMarket(stream);
		}

		// The weapons draw's pools (1 gold, 2 diamonds): the price of one draw and of ten, the ten draws' bonus, the prizes.
		static readonly int[][] WeaponPoolPrices = { null, new[] { GoldItem, 100, 1000, 8000001, 1 }, new[] { DiamondItem, 10, 100, 8501, 1 } };
		static readonly int[][][] WeaponPoolPrizes =
		{
			null,
			new[] { new[] { 6000001, 1 }, new[] { 8000001, 1 }, new[] { 8009011, 1 } },
			new[] { new[] { 6000001, 5 }, new[] { 8009012, 1 }, new[] { 8501, 1 } },
		};

		[AtLogin]
		void WeaponPools(NetworkStream stream)
		{
			for (int type = 1; type <= 2; type++)
			{
				int[] p = WeaponPoolPrices[type];
				// no free draws; one draw, ten draws, the ten's bonus; no discount (the ten's price again)
				Send(stream, new FrameWriter(7890).Int(Account.UserId).Int(type).Int(0).UShort(0).UShort(0)
					.Int(p[0]).Int(p[1]).Int(p[0]).Int(p[2]).Int(p[3]).Int(p[4]).Int(0).Int(0).Int(p[1]).Int(p[2]));
			}
		}

		[Answers(7891)]
		void WeaponDraw(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int type = frame.Int();
			int ten = frame.Short();
			if (type != 1 && type != 2)
				return;
			int[] p = WeaponPoolPrices[type];
			int price = ten != 0 ? p[2] : p[1], draws = ten != 0 ? 10 : 1;
			if ((type == 1 ? Account.Gold : Account.Diamonds) < price)
			{
				Say("7891 weapons draw: " + (type == 1 ? "gold" : "diamonds") + " short");
				Send(stream, new FrameWriter(7892).Int(userId).Int(type == 1 ? 3 : 2).Int(type).Int(0).Int(0).Int(0).Int(0).Int(0).UShort(0));
				return;
			}
			Give(stream, userId, p[0], -price);
			FrameWriter result = new FrameWriter(7892).Int(userId).Int(0).Int(type).Int(ten != 0 ? 1 : 0)
				.Int(ten != 0 ? p[3] : 0).Int(ten != 0 ? p[4] : 0).Int(0).Int(0).UShort((ushort)draws);
			for (int i = 0; i < draws; i++)
			{
				int[] prize = WeaponPoolPrizes[type][m_Random.Next(WeaponPoolPrizes[type].Length)];
				Give(stream, userId, prize[0], prize[1]);
				result.Int(prize[0]).Int(prize[1]);
			}
			if (ten != 0)
				Give(stream, userId, p[3], p[4]);
			Say("7891 weapons draw " + type + ": " + draws + " prizes");
			Send(stream, result);
		}
	}
}
