// Stand-in for the game's TCP game server, the drones' remodel and skills. Remodel (the operation's special tab): a
// drone's attribute slot is rolled again (7133) for diamonds (the drone's quality squared times 10, parameter 134)
// when the drone's class unlocks that slot (parameter 132): the diamonds go out (7108) and 7134 tells the result and
// the attribute rolled, drawn at random from the itemparameter rows (0 done, 1 no such drone or slot locked, 2 diamonds
// short); replacing (7135) puts the last attribute rolled into its slot (7206) and 7136 tells it (0 done, 1 nothing
// rolled). Skills: a Shield Stone in the
// props at the first login (7222); a skill slot unlocked (7235) for diamonds (parameter 130 the first, 131 the
// second: 7108, 7206; 7236: 0 done, 1 all open, 3 diamonds short); a skill stone set into an open slot or taken off
// (7237, stone 0): the slot's stone goes back into the props, the new one comes out of them (7222), the drone is sent
// again (7206) and 7238 tells the result (0 done, 1 slot not open, 2 no such stone in the props).
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// The drones' slots by server id: three attributes, three skill stones, the skill slots unlocked.
		public readonly Dictionary<int, int[]> UavSlots = new Dictionary<int, int[]>();

		// The last attribute rolled: drone, slot, attribute (null when none waits to replace).
		public int[] UavRolled;

		// The Shield Stone has been put into the props (at the first login).
		public bool UavStoneGiven;
	}

	public sealed partial class GameServer
	{
		const int ShieldStone = 8009013, SpecialPrice = 10;
		// The drones' quality and class (uavui), the classes that unlock the attribute slots and the prices of the skill
		// slots unlocked.
		static readonly Dictionary<int, int[]> UavKinds = new Dictionary<int, int[]>
			{ { Guard, new[] { 1, 1 } }, { Scout, new[] { 2, 1 } }, { Hawk, new[] { 1, 1 } }, { HawkII, new[] { 1, 2 } } };
		static readonly int[] SpecialClasses = { 1, 2, 3 };
		static readonly int[] SkillSlotPrices = { 50, 100 };

		[AtLogin]
		void UavStone(NetworkStream stream)
		{
			if (!Account.UavStoneGiven)
			{
				Account.UavStoneGiven = true;
				Account.Props[ShieldStone] = 1;
			}
			SendProp(stream, ShieldStone);
		}

		int[] UavSlots(int serverId)
		{
			int[] slots;
			if (!Account.UavSlots.TryGetValue(serverId, out slots))
				Account.UavSlots[serverId] = slots = new int[7];
			return slots;
		}

		[Answers(7133)]
		void UavSpecialRefresh(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int serverId = frame.Int();
			int index = frame.Int();
			int[] kind;
			int error = 0, price = 0, rolled = 0;
			if (!UavKinds.TryGetValue(Owned(serverId), out kind) || index < 0 || index >= SpecialClasses.Length
				|| kind[1] < SpecialClasses[index])
				error = 1;
			else if (Account.Diamonds < (price = kind[0] * kind[0] * SpecialPrice))
				error = 2;
			if (error == 0)
			{
				List<Dictionary<string, string>> attributes = Tables.Rows("itemparameter");
				rolled = Tables.Int(attributes[m_Random.Next(attributes.Count)], "id");
				Account.UavRolled = new[] { serverId, index, rolled };
				Account.Diamonds -= price;
				Send(stream, new FrameWriter(7108).Int(Account.UserId).Int(Account.Diamonds).Int(0));
			}
			Say(string.Format("7133 roll slot {0} of drone {1} for {2} diamonds: {3}, attribute {4}", index, serverId, price, error, rolled));
			Send(stream, new FrameWriter(7134).Int(Account.UserId).Int(error).Int(serverId).Int(index).Int(rolled));
		}

		[Answers(7135)]
		void UavSpecialReplace(NetworkStream stream, FrameReader frame)
		{
			int[] rolled = Account.UavRolled;
			Account.UavRolled = null;
			if (rolled == null || Owned(rolled[0]) == 0)
			{
				Send(stream, new FrameWriter(7136).Int(Account.UserId).Int(1).Int(0).Int(0).Int(0));
				return;
			}
			UavSlots(rolled[0])[rolled[1]] = rolled[2];
			Say(string.Format("7135 drone {0} slot {1} takes attribute {2}", rolled[0], rolled[1], rolled[2]));
			Send(stream, EquipFrame(rolled[0], Owned(rolled[0])));
			Send(stream, new FrameWriter(7136).Int(Account.UserId).Int(0).Int(rolled[0]).Int(rolled[1]).Int(rolled[2]));
		}

		[Answers(7235)]
		void UavSkillUnlock(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int serverId = frame.Int();
			int[] slots = UavSlots(serverId);
			int error = 0;
			if (!UavKinds.ContainsKey(Owned(serverId)) || slots[6] >= SkillSlotPrices.Length)
				error = 1;
			else if (Account.Diamonds < SkillSlotPrices[slots[6]])
				error = 3;
			Say(string.Format("7235 unlock a skill slot of drone {0}: {1}", serverId, error));
			if (error == 0)
			{
				Account.Diamonds -= SkillSlotPrices[slots[6]];
				slots[6]++;
				Send(stream, new FrameWriter(7108).Int(Account.UserId).Int(Account.Diamonds).Int(0));
				Send(stream, EquipFrame(serverId, Owned(serverId)));
			}
			Send(stream, new FrameWriter(7236).Int(Account.UserId).Int(error).Int(serverId));
		}

		[Answers(7237)]
		void UavSkillSetting(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int serverId = frame.Int();
			int index = frame.Int();
			int stone = frame.Int();
			int[] slots = UavSlots(serverId);
			int error = 0;
			if (!UavKinds.ContainsKey(Owned(serverId)) || index < 0 || index > 2 || index > slots[6])
				error = 1;
			else if (stone != 0 && PropCount(stone) < 1)
				error = 2;
			Say(string.Format("7237 drone {0} skill slot {1} takes stone {2}: {3}", serverId, index, stone, error));
			if (error == 0)
			{
				if (slots[3 + index] != 0)
					AddProp(stream, Account.UserId, slots[3 + index], 1);
				if (stone != 0)
					AddProp(stream, Account.UserId, stone, -1);
				slots[3 + index] = stone;
				Send(stream, EquipFrame(serverId, Owned(serverId)));
			}
			Send(stream, new FrameWriter(7238).Int(Account.UserId).Int(error).Int(serverId).Int(index).Int(stone));
		}
	}
}
