// Stand-in for the game's TCP game server, the shop part: the goods on sale, sent at the login (7806, and 7904 for each
// goods with the shop ids of its price choices, and 7420, the awakening goods bought) with the daily page's refresh
// (7426, the seconds left today), and the purchase (7401): the price is checked against the goods, the gold (7110) or
// diamonds (7108) go down, the item in the bag goes up (7222; equipment 7206), an awakening goods' count bought (7420),
// and 7402 tells the result (0 bought, 1 no such goods or coupon, 3 the awakening goods' cap bought, 4 not enough gold,
// 7 not enough diamonds, 8 a wrong price) and the server id
// of the piece of equipment bought (0 for a prop). A cash coupon the account holds
// (sent at the login as equipment, 7206) takes its value off the price once and is removed (7126). The slot machine:
// its state at the login (7446: running, one free pull a day), and the pull (7447): diamonds drawn with a random
// number (7448, 7108) and the day's pull used (7446). VIP: the account's VIP data at the login (7036, from the
// diamonds recharged); a recharge the payment side confirms (Recharge, only on a test's call: the SDK stand-in refuses
// every payment) adds the pack's diamonds (7108), VIP experience (7036) and the black market's recharged amount
// (7060); a VIP activation (7039), for VIP level 1 on, costs diamonds and adds its time (7108, 7040, 7036). The black
// market: the quiz of the day (7048), answered (7049: a wrong answer is refused with 3 (7050) and may be tried again,
// the right one is kept, 7050 and 7048) and its reward claimed once after the right answer (7051: 7222, 7052); the
// market's offer (7060, market row 1: a weapon for a time) bought with diamonds (7063: 7108, 7206, 7064, 7060; 3 when
// the diamonds are short). The capsule machine: open (7908), its pool (7440) and the tokens held (7222) at the login;
// the pool runs to the end of the week (its seconds left) and each prize has a stock, the count drawn sent (7450);
// a turn (7441) spends a token and draws a prize with stock left with a random number (7222, 7450, 7442; 1 without a
// token or stock).
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// The props in the bag: item id, count.
		public readonly Dictionary<int, int> Props = new Dictionary<int, int>();
		// The cash coupons held, by server id: 5 diamonds off a price above 10 (item 8008001, its triggerParam).
		public readonly Dictionary<int, int> Coupons = new Dictionary<int, int> { { 8101, 8008001 } };
		// The slot machine's pull of the day is used.
		public bool SlotPulled;
		// The diamonds recharged: the VIP experience.
		public int VipExp;
		// When the VIP activation bought ends.
		public DateTime VipActiveUntil;
		// The quiz of the day: the answer given (bit 0 for the first option), its reward claimed.
		public int QuizAnswer;
		public bool QuizRewardClaimed;
		// The black market's diamond offer of the day is bought.
		public bool MarketBought;
		// The capsule machine's prizes drawn from their stock: item id, count drawn.
		public readonly Dictionary<int, int> CapsulesDrawn = new Dictionary<int, int>();
		// The awakening goods bought: shop id, count bought.
		public readonly Dictionary<int, int> GoodsBought = new Dictionary<int, int>();
	}

	public sealed partial class GameServer
	{
		const int Gold = 1, Diamonds = 2;
		const int ShopOut = 3004;
		const int CouponValue = 5, CouponLowestPrice = 10;

		sealed class Goods
		{
			public int ShopId, ItemId, ItemCount, Page, BuyType, Price, LimitType, LimitParam;
			public string Choices;

			public Goods(int shopId, int itemId, int itemCount, int page, int buyType, int price, string choices, int limitType = 0, int limitParam = 0)
			{
				ShopId = shopId;
				ItemId = itemId;
				ItemCount = itemCount;
				Page = page;
				BuyType = buyType;
				Price = price;
				Choices = choices;
				LimitType = limitType;
				LimitParam = limitParam;
			}
		}

		// The goods on sale: page 1 is the shop's home page; 8002 is a second price of 8001's item and the daily page's
		// (page 0) goods; page 45 is the legendary page (two rifles); page 2 the awakening page, whose goods (limit type 6,
		// its parameter the cap, which the purchases count, 7420) are on sale to the end of the week, their time left. A
		// prop's count is how many come; equipment's is its time in seconds (0 for ever), one piece a purchase.
		readonly Goods[] m_Goods =
		{
			new Goods(8001, 8000001, 1, 1, Gold, 100, "8001|8002"),
			new Goods(8002, 8000001, 5, 0, Diamonds, 20, "8002"),
			new Goods(8003, 6000001, 1, 1, Gold, 300, "8003"),
			new Goods(8004, 6000001, 10, 1, Gold, 5000, "8004"),
			new Goods(8005, 1009002, 0, LegendPage, Gold, 800, "8005"),
			new Goods(8006, 1009001, 0, LegendPage, Gold, 600, "8006"),
			new Goods(8007, 6000001, 5, AwakenPage, Diamonds, 50, "8007", AwakenLimit, 3),
		};

		const int AwakenPage = 2, AwakenLimit = 6;

		// The seconds to the end of the week (Monday's midnight), local time.
		static int WeekEnd()
		{
			DateTime now = DateTime.Now;
			return (int)(now.Date.AddDays(7 - ((int)now.DayOfWeek + 6) % 7) - now).TotalSeconds;
		}

		// The legendary page's menus (group 45, SaleType.SuperWeapon): one tab of type 1, the goods of its page.
		const int LegendPage = 45;

		[AtLogin]
		void LegendMenus(NetworkStream stream)
		{
			Send(stream, new FrameWriter(7902).Int(Account.UserId).UShort(1).Int(LegendPage).Int(1)
				.String("").String("Legendary rifles").String("Rifles of legend, for gold").String(LegendPage.ToString()));
		}

		Goods FindGoods(int shopId)
		{
			foreach (Goods g in m_Goods)
				if (g.ShopId == shopId)
					return g;
			return null;
		}

		[AtLogin]
		void ShopGoods(NetworkStream stream)
		{
			FrameWriter list = new FrameWriter(7806).UShort((ushort)m_Goods.Length);
			foreach (Goods g in m_Goods)
			{
				list.UShort((ushort)g.ShopId).Int(g.ItemId).Int(g.ItemCount).Byte((byte)g.Page).Byte(0).Byte((byte)g.BuyType)
					.Int(g.Price).Int(g.Price).Int(0)   // price, current price, coefficient
					.Byte((byte)g.LimitType).Int(g.LimitParam) // limit type and its parameter
					.Byte(0).Byte(1).Byte(0)            // identify, can buy, hot sell
					.Int(0).Int(0).Int(0).Int(0)        // remain time, VIP discount, menu type and parameter
					.Int(g.LimitType == AwakenLimit ? WeekEnd() : 0) // time left
					.String("0");                       // source
			}
			Send(stream, list);
			// The daily page's refresh: the seconds left today.
			DateTime now = DateTime.Now;
			Send(stream, new FrameWriter(7426).Int(Account.UserId).Int((int)(now.Date.AddDays(1) - now).TotalSeconds));
			foreach (Goods g in m_Goods)
			{
				Send(stream, new FrameWriter(7904).Int(Account.UserId).Int(g.Page).Int(g.ShopId).String(g.Choices));
				if (g.LimitType == AwakenLimit)
					SendBought(stream, g);
			}
			foreach (KeyValuePair<int, int> c in Account.Coupons)
			{
				Send(stream, EquipFrame(c.Key, c.Value, 3600, 86400)); // in effect for an hour
			}
			Say("sent the goods on sale (7806, 7904, 7420), the daily page's refresh (7426) and the coupons held (7206)");
		}

		int Bought(Goods g)
		{
			int bought;
			Account.GoodsBought.TryGetValue(g.ShopId, out bought);
			return bought;
		}

		// How many of the goods are bought against their cap (7420).
		void SendBought(NetworkStream stream, Goods g)
		{
			Send(stream, new FrameWriter(7420).Int(Account.UserId).UShort((ushort)g.ShopId).Int(Bought(g)));
		}

		readonly Random m_Random = new Random();

		[AtLogin]
		void SlotMachineInfo(NetworkStream stream)
		{
			// running, pulled today, slot id, diamonds a pull costs, requirement (2: level) and its value, time left
			Send(stream, new FrameWriter(7446).Int(Account.UserId).Int(0).Int(Account.SlotPulled ? 1 : 0).Int(1).Int(0).Int(2).Int(1).Int(86400)
				.UShort(0).String("One free pull a day: up to 100 diamonds").String("10-100"));
		}

		[Answers(7447)]
		void SlotMachinePull(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			if (Account.SlotPulled)
			{
				Send(stream, new FrameWriter(7448).Int(userId).Int(1));
				return;
			}
			int drawn = m_Random.Next(10, 101);
			Account.SlotPulled = true;
			Account.Diamonds += drawn;
			Say("7447 slot machine: " + drawn + " diamonds");
			Send(stream, new FrameWriter(7108).Int(userId).Int(Account.Diamonds).Int(2003));
			Send(stream, new FrameWriter(7448).Int(userId).Int(0).Int(0).Int(drawn).Int(drawn));
			SlotMachineInfo(stream);
		}

		// The recharge packs (pay ids) and their diamonds; VIP level 1 at 100 experience.
		static readonly Dictionary<int, int> PackDiamonds = new Dictionary<int, int> { { 1, 60 }, { 2, 300 } };
		const int VipLevelExp = 100;
		const int RechargeIn = 10001;

		FrameWriter VipInfo()
		{
			int active = SecondsLeft(Account.VipActiveUntil);
			return new FrameWriter(7036).Int(Account.UserId).Int(Account.VipExp >= VipLevelExp ? 1 : 0).Int(Account.VipExp).Int(VipLevelExp).Int(active);
		}

		// The VIP activations on sale (the vipactivation rows): diamonds, seconds.
		static readonly Dictionary<int, int[]> Activations = new Dictionary<int, int[]> { { 1, new[] { 50, 604800 } }, { 2, new[] { 200, 2592000 } } };
		const int VipActivationOut = 0x426a;

		[Answers(7039)]
		void VipActivation(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int item = frame.Int();
			int[] activation;
			int result = 0;
			if (!Activations.TryGetValue(item, out activation) || Account.VipExp < VipLevelExp)
				result = 1;
			else if (Account.Diamonds < activation[0])
				result = 2;
			Say("7039 VIP activation " + item + ": result " + result);
			if (result == 0)
			{
				Account.Diamonds -= activation[0];
				DateTime from = Account.VipActiveUntil > DateTime.UtcNow ? Account.VipActiveUntil : DateTime.UtcNow;
				Account.VipActiveUntil = from.AddSeconds(activation[1]);
				Send(stream, new FrameWriter(7108).Int(userId).Int(Account.Diamonds).Int(VipActivationOut));
			}
			Send(stream, new FrameWriter(7040).Int(userId).Int(result).Int(item));
			Send(stream, VipInfo());
		}

		[AtLogin]
		void VipData(NetworkStream stream)
		{
			Send(stream, VipInfo());
		}

		// The payment of a pack, confirmed by the payment side: its diamonds are added and pushed with the VIP data.
		public void Recharge(int payId)
		{
			if (BuyCard(payId))
				return;
			int diamonds = PackDiamonds[payId];
			Account.Diamonds += diamonds;
			Account.VipExp += diamonds;
			Say("recharge of pack " + payId + ": " + diamonds + " diamonds");
			Push(new FrameWriter(7108).Int(Account.UserId).Int(Account.Diamonds).Int(RechargeIn));
			Push(VipInfo());
			Push(MarketInfo());
		}

		// The quiz of the day: the questioner, the question, the options and their replies; the first option is right.
		static readonly string[] Quiz = { "Armorer", "Which weapon holds the most rounds?", "Rifle", "Right: thirty rounds.", "Knife", "Wrong: a knife has none." };
		const int QuizReward = 8000001, QuizRewardCount = 2;

		void SendQuiz(NetworkStream stream)
		{
			FrameWriter quiz = new FrameWriter(7048).UShort(0).Int(Account.QuizAnswer).Int(Account.QuizRewardClaimed ? 1 : 0)
				.Int(Account.QuizAnswer != 0 ? 1 : 0).Int(86400)   // answered, seconds to the next quiz
				.Int(1).Int(0).Int(0).Int(0).Int(QuizReward).Int(QuizRewardCount); // id, single choice, text options, level, reward
			for (int i = 0; i < 18; i++)
			{
				string text = i < Quiz.Length ? Quiz[i] : "0";
				int length = System.Text.Encoding.UTF8.GetByteCount(text);
				quiz.Int(length).FixString(text, length);
			}
			Send(stream, quiz);
		}

		[AtLogin]
		void BlackMarket(NetworkStream stream)
		{
			SendQuiz(stream);
			SendMarket(stream);
		}

		[Answers(7049)]
		void QuizAnswerSent(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int answer = 0;
			for (int i = 0; i < 8; i++)
				answer |= frame.Int() != 0 ? 1 << i : 0;
			int result = Account.QuizAnswer != 0 ? 1 : answer == 1 ? 0 : 3;
			Say("7049 quiz answer " + answer + ": result " + result);
			if (result == 0)
				Account.QuizAnswer = answer;
			FrameWriter reply = new FrameWriter(7050).Int(userId).Int(result);
			for (int i = 0; i < 8; i++)
				reply.Int((answer >> i) & 1);
			Send(stream, reply);
			if (result == 0)
				SendQuiz(stream);
		}

		[Answers(7051)]
		void QuizRewardClaim(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int result = Account.QuizAnswer == 0 ? 2 : Account.QuizRewardClaimed ? 1 : 0;
			if (result == 0)
			{
				Account.QuizRewardClaimed = true;
				AddProp(stream, userId, QuizReward, QuizRewardCount);
			}
			Send(stream, new FrameWriter(7052).Int(userId).Int(result));
			SendQuiz(stream);
		}

		// The market's offer: market row 1, its diamond price (dimprice) and its weapon for dimerponnum seconds (dimerpon).
		const int MarketId = 1;

		FrameWriter MarketInfo()
		{
			// the diamonds recharged, the offer, its second offer claimed, its diamond offer bought
			return new FrameWriter(7060).Int(Account.VipExp).Int(MarketId).Int(Account.MarketClaimed ? 1 : 0).Int(Account.MarketBought ? 1 : 0);
		}

		void SendMarket(NetworkStream stream)
		{
			Send(stream, MarketInfo());
		}

		[Answers(7063)]
		void MarketBuy(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			Dictionary<string, string> offer = Tables.Row("market", "id", MarketId);
			int price = Tables.Int(offer, "dimprice");
			int result = Account.MarketBought ? 1 : Account.Diamonds < price ? 3 : 0;
			Say("7063 black market: result " + result);
			if (result == 0)
			{
				Account.MarketBought = true;
				Account.Diamonds -= price;
				Send(stream, new FrameWriter(7108).Int(userId).Int(Account.Diamonds).Int(ShopOut));
				GiveOffer(stream, userId, Tables.Int(offer, "dimerpon"), Tables.Int(offer, "dimerponnum"));
			}
			Send(stream, new FrameWriter(7064).Int(0).Int(result));
			SendMarket(stream);
		}

		// The bag as the account holds it, at each login (a new login's client has emptied its own).
		[AtLogin]
		void Bag(NetworkStream stream)
		{
			foreach (int item in new List<int>(Account.Props.Keys))
				SendProp(stream, item);
		}

		// The count of one prop as the account holds it (7222).
		void SendProp(NetworkStream stream, int item)
		{
			Send(stream, new FrameWriter(7222).Int(Account.UserId).Int(item).Int(Account.Props[item]));
		}

		void AddProp(NetworkStream stream, int userId, int item, int count)
		{
			int had;
			Account.Props.TryGetValue(item, out had);
			Account.Props[item] = had + count;
			Send(stream, new FrameWriter(7222).Int(userId).Int(item).Int(Account.Props[item]));
		}

		// The capsule machine's pool (type 92, blue): the token a turn costs and the prizes, item and count, each with a
		// stock of turns that draw it; the pool runs to the end of the week.
		const int CapsulePool = 9201, CapsuleToken = 8008002, CapsuleTokensAtStart = 3, CapsuleStock = 20;
		static readonly int[][] CapsulePrizes = { new[] { 8000001, 1 }, new[] { 6000001, 2 } };

		[AtLogin]
		void CapsuleMachine(NetworkStream stream)
		{
			Send(stream, new FrameWriter(7908).Int(Account.UserId).Int(1));
			FrameWriter pool = new FrameWriter(7440).Int(0).Int(0).Int(0).Int(0).Byte(0).Byte(0).Byte(0).Byte(0)
				.Int(0).Int(0).Int(0).Int(0).UShort(1).UShort(0)
				.Int(CapsulePool).Int(92).Int(1).Int(WeekEnd());
			pool.Int(CapsuleToken).Int(1);
			for (int i = 0; i < 9; i++)
				pool.Int(i < CapsulePrizes.Length ? CapsulePrizes[i][0] : 0).Int(i < CapsulePrizes.Length ? CapsuleStock : 0);
			for (int i = 0; i < 12; i++)
				pool.Int(i < CapsulePrizes.Length ? CapsulePrizes[i][0] : 0).Int(i < CapsulePrizes.Length ? CapsulePrizes[i][1] : 0);
			Send(stream, pool.String("Blue capsules").String("icon_capsule").String("Two prizes"));
			foreach (int[] prize in CapsulePrizes)
				SendCapsuleDrawn(stream, prize[0]);
			if (!Account.Props.ContainsKey(CapsuleToken))
				Account.Props[CapsuleToken] = CapsuleTokensAtStart;
			SendProp(stream, CapsuleToken);
		}

		int CapsuleDrawn(int item)
		{
			int drawn;
			Account.CapsulesDrawn.TryGetValue(item, out drawn);
			return drawn;
		}

		void SendCapsuleDrawn(NetworkStream stream, int item)
		{
			Send(stream, new FrameWriter(7450).Int(Account.UserId).Int(CapsulePool).Int(item).Int(CapsuleDrawn(item)));
		}

		[Answers(7441)]
		void CapsuleTurn(NetworkStream stream, FrameReader frame)
		{
			int pool = frame.Int();
			int turns = frame.Int();
			int tokens;
			Account.Props.TryGetValue(CapsuleToken, out tokens);
			int[][] left = Array.FindAll(CapsulePrizes, p => CapsuleDrawn(p[0]) < CapsuleStock);
			if (pool != CapsulePool || turns != 1 || tokens < 1 || left.Length == 0)
			{
				Send(stream, new FrameWriter(7442).Int(1).Int(CapsuleToken).Int(turns));
				return;
			}
			int[] prize = left[m_Random.Next(left.Length)];
			Say("7441 capsule turn: " + prize[1] + " of " + prize[0]);
			AddProp(stream, Account.UserId, CapsuleToken, -1);
			AddProp(stream, Account.UserId, prize[0], prize[1]);
			Account.CapsulesDrawn[prize[0]] = CapsuleDrawn(prize[0]) + 1;
			SendCapsuleDrawn(stream, prize[0]);
			FrameWriter result = new FrameWriter(7442).Int(0).Int(CapsuleToken).Int(turns).Int(CapsuleToken).Int(1);
			for (int i = 0; i < 10; i++)
				result.Int(i == 0 ? prize[0] : 0);
			for (int i = 0; i < 10; i++)
				result.Int(i == 0 ? prize[1] : 0);
			Send(stream, result);
		}

		[Answers(7401)]
		void ShopBuy(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int shopId = frame.Int();
			int count = frame.Int();
			int coupon = frame.Int();
			int price = frame.Int();
			Goods g = FindGoods(shopId);
			int result = 0, serverId = 0;
			int cost = g == null ? 0 : price * count;
			if (coupon != 0 && Account.Coupons.ContainsKey(coupon) && price > CouponLowestPrice)
				cost -= CouponValue;
			if (g == null || count < 1 || (coupon != 0 && cost == price * count))
				result = 1;
			else if (price != g.Price)
				result = 8;
			else if (g.LimitType == AwakenLimit && Bought(g) + count > g.LimitParam)
				result = 3;
			else if (g.BuyType == Gold && Account.Gold < cost)
				result = 4;
			else if (g.BuyType == Diamonds && Account.Diamonds < cost)
				result = 7;
			Say(string.Format("7401 buy goods {0} x{1} at {2} (coupon {3}): result {4}", shopId, count, price, coupon, result));
			if (result == 0)
			{
				if (coupon != 0)
				{
					Account.Coupons.Remove(coupon);
					Send(stream, new FrameWriter(7126).Int(userId).Int(coupon));
				}
				if (g.BuyType == Gold)
				{
					Account.Gold -= cost;
					Send(stream, new FrameWriter(7110).Int(userId).Int(Account.Gold).Int(ShopOut));
				}
				else
				{
					Account.Diamonds -= cost;
					Send(stream, new FrameWriter(7108).Int(userId).Int(Account.Diamonds).Int(ShopOut));
				}
				serverId = Give(stream, userId, g.ItemId, IsEquipment(g.ItemId) ? count : g.ItemCount * count);
				if (g.LimitType == AwakenLimit)
				{
					Account.GoodsBought[shopId] = Bought(g) + count;
					SendBought(stream, g);
				}
			}
			Send(stream, new FrameWriter(7402).Int(userId).Int(result).Int(shopId).Int(count).Int(serverId).Int(price));
		}
	}
}
