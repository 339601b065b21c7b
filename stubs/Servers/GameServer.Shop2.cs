// Stand-in for the game's TCP game server, more of the shop part: the coin exchange (7415, the diamondchange rows of the
// diamonds): the diamonds go down (7108), the gold up (7110), the item into the bag (7222), and 7416 tells the result
// (0 exchanged, 1 no such offer, 4 not enough diamonds) with what was given.
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class GameServer
	{
		// The exchange offers (diamondchange 8501, 8502): diamonds, gold, item, count.
		static readonly Dictionary<int, int[]> Exchanges = new Dictionary<int, int[]>
		{
			{ 8501, new[] { 10, 1000, 8000001, 1 } },
			{ 8502, new[] { 50, 6000, 6000001, 2 } },
		};

		[Answers(7415)]
		void CoinExchange(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int offerId = frame.Int();
			int[] offer;
			int result = !Exchanges.TryGetValue(offerId, out offer) ? 1 : Account.Diamonds < offer[0] ? 4 : 0;
			Say("7415 exchange " + offerId + ": result " + result);
			if (result != 0)
			{
				Send(stream, new FrameWriter(7416).Int(userId).Int(result).Int(offerId).Int(0).Int(0).Int(0).Int(0));
				return;
			}
			Account.Diamonds -= offer[0];
			Account.Gold += offer[1];
			Send(stream, new FrameWriter(7108).Int(userId).Int(Account.Diamonds).Int(ShopOut));
			Send(stream, new FrameWriter(7110).Int(userId).Int(Account.Gold).Int(ShopOut));
			AddProp(stream, userId, offer[2], offer[3]);
			Send(stream, new FrameWriter(7416).Int(userId).Int(0).Int(offerId).Int(GoldItem).Int(offer[1]).Int(offer[2]).Int(offer[3]));
		}
	}
}
