// Stand-in for the game's TCP game server, the fight's items. The consumables of a fight (the item table's class 8,
// subclass 5): three body armors in the bag at the first login (7222); one bought (7223: its gold price, 7110, into the
// bag, 7222, and 7224 with the client's success code, or 1 with the gold short); one taken into the fight (7227, how
// many: out of the bag, 7222, and 7228 with 0 and the count left, or 1 when the bag holds fewer). A raid's med kit (two at
// the first login) used in its fight (7227) is answered the same way by 7230, the use with what it gives (ten empty
// slots: it gives nothing into the bag). The chests after a raid. The raid's fight reported ended
// with its grade (at the raid's end, GameServer.Pve.cs), the server
// sends the chests' prices (16204: the grade, five prices in diamonds, the first chest free, and the VIP levels they
// ask, none); a chest opened (16201, how many) takes the next chests' prices in diamonds (7108)
// and gives a prize each, drawn with a random number from the chests' pool, into the bag (7222), and 16202 tells the
// prizes (result 0), or 2 with none when the diamonds are short.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// The chests of the last raid's fight: their prices, and how many are opened.
		public int[] RaidChestPrices = new int[0];
		public int RaidChestsOpened;
		public bool FightItemsGiven;
	}

	public sealed partial class GameServer
	{
		// The consumables' gold prices (the item table's buyprice); the one given at the first login; the client's EC_Success.
		static readonly Dictionary<int, int> FightItemPrices = new Dictionary<int, int> { { BodyArmor, 100 }, { 8050201, 100000 } };
		const int BodyArmor = 8050101, BuyDone = 30400, RaidMedKit = 8050801;

		[AtLogin]
		void FightItems(NetworkStream stream)
		{
			if (Account.FightItemsGiven)
				return;
			Account.FightItemsGiven = true;
			AddProp(stream, Account.UserId, BodyArmor, 3);
			AddProp(stream, Account.UserId, RaidMedKit, 2);
		}

		[Answers(7223)]
		void FightItemBuy(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int(), item = frame.Int(), count = frame.Int();
			int price;
			int cost = FightItemPrices.TryGetValue(item, out price) && count > 0 ? price * count : -1;
			int had;
			Account.Props.TryGetValue(item, out had);
			if (cost < 0 || cost > Account.Gold)
			{
				Say("7223 fight item " + item + " x" + count + ": refused, gold " + Account.Gold);
				Send(stream, new FrameWriter(7224).Int(userId).Int(1).Int(item).Int(had));
				return;
			}
			Account.Gold -= cost;
			Send(stream, new FrameWriter(7110).Int(userId).Int(Account.Gold).Int(ShopOut));
			AddProp(stream, userId, item, count);
			Say("7223 fight item " + item + " x" + count + " bought for " + cost);
			Send(stream, new FrameWriter(7224).Int(userId).Int(BuyDone).Int(item).Int(Account.Props[item]));
		}

		[Answers(7227)]
		void FightItemUse(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int(), item = frame.Int(), count = frame.Int();
			int had;
			Account.Props.TryGetValue(item, out had);
			ushort answer = item == RaidMedKit ? (ushort)7230 : (ushort)7228;
			FrameWriter used = new FrameWriter(answer).Int(userId);
			if (count <= 0 || had < count)
				used.Int(1).Int(item).Int(had);
			else
			{
				AddProp(stream, userId, item, -count);
				used.Int(0).Int(item).Int(Account.Props[item]);
			}
			if (answer == 7230)
				for (int i = 0; i < 10; i++)
					used.Int(0).Int(0);
			Say("7227 fight item " + item + " x" + count + ": " + (count > 0 && had >= count ? "used" : "refused, held " + had));
			Send(stream, used);
		}

		static readonly int[] RaidChestPriceSteps = { 0, 10, 20, 40, 80 };
		static readonly int[][] RaidChestPrizes = { new[] { 8000001, 1 }, new[] { 2201, 1 } };
		readonly Random m_ChestDraw = new Random();

		// The raid's fight reported ended with its grade (1 C to 5 SS): its chests, none opened, and their prices.
		void RaidFightReported(int grade)
		{
			Account.RaidChestPrices = (int[])RaidChestPriceSteps.Clone();
			Account.RaidChestsOpened = 0;
			FrameWriter prices = new FrameWriter(16204).Int(0).Int(grade);
			foreach (int price in Account.RaidChestPrices)
				prices.Int(price);
			foreach (int price in Account.RaidChestPrices)
				prices.Int(0);
			Say("raid fight reported, grade " + grade + ": the chests' prices (16204)");
			Push(prices);
		}

		[Answers(16201)]
		void RaidChestsOpen(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int count = Math.Max(0, Math.Min(frame.Int(), Account.RaidChestPrices.Length - Account.RaidChestsOpened));
			int cost = 0;
			for (int i = 0; i < count; i++)
				cost += Account.RaidChestPrices[Account.RaidChestsOpened + i];
			FrameWriter answer = new FrameWriter(16202).Int(0);
			if (count == 0 || cost > Account.Diamonds)
			{
				Say("16201 raid chests " + count + ": refused, cost " + cost);
				Send(stream, answer.Int(count == 0 ? 1 : 2).Int(0));
				return;
			}
			Account.Diamonds -= cost;
			Account.RaidChestsOpened += count;
			Send(stream, new FrameWriter(7108).Int(userId).Int(Account.Diamonds).Int(0));
			answer.Int(0).Int(count);
			for (int i = 0; i < count; i++)
			{
				int[] prize = RaidChestPrizes[m_ChestDraw.Next(RaidChestPrizes.Length)];
				AddProp(stream, userId, prize[0], prize[1]);
				answer.Int(prize[0]).Int(prize[1]);
			}
			Say("16201 raid chests " + count + " opened for " + cost + " diamonds");
			Send(stream, answer);
		}
	}
}
