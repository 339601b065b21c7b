// Stand-in for the game's TCP game server, the warehouse part: three more rifles, a vest and a helmet in the bag and
// the warehouse's screening tabs (7902, menu group 101) sent at the login, and equipping (7303): the item goes into
// the slot of the role's loadouts (slot id = group * 7 + place; out of any other slot of that group; a drone's slot, 52,
// is the seventh place of every weapon group), the loadouts are sent again (7302) and 7304 tells the result (0 done,
// 3 no such slot, 5 already in that slot, 6 no such item). The
// drones: blueprints, parts and skill stones in the props (7222 at the login); making drones from a blueprint (7127):
// the blueprint and its parts go out of the props (7222), the drones come into the bag (7206) and 7128 tells the result
// (0 made, 1 no such blueprint or not enough of it, 2 not enough parts); merging skill stones (7131): the stones its
// uavskillstone row takes make one of the stone the row names (7222 for both, then 7132: 0 made, 2 no row or not enough
// stones). Strengthening a drone (7121): the
// experience items fed go out of the props (7222) and the drones fed out of the bag (7126), their experience (a drone's
// as the client reckons it, DroneExp) raises the drone's level up to its advance level (7206 with its level and
// experience), then 7122 tells the result and the levels gained (0 done, 1 at its advance level already, 2 a drone fed
// that is the drone itself, not owned or equipped, 5 nothing fed or not enough of an item). Advancing a drone (7123):
// at its advance level, the drones of the kind it needs go out of the bag (7126), the gold out of the account (7110),
// and the drone becomes the next kind (7206); 7124 tells the result (0 done, 1 no advance or below its level, 2 not the
// drones needed, 3 gold short).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// The drone blueprints and parts have been put into the props (at the first login).
		public bool UavPropsGiven;

		// The next server id of a drone made.
		public int NextUavId = 9101;

		// The drones' level and experience by server id (level 1, no experience where none is kept).
		public readonly Dictionary<int, int[]> UavLevels = new Dictionary<int, int[]>();
	}

	public sealed partial class GameServer
	{
		const int WarehouseMenuGroup = 101;
		// More in the bag: server id, table id (a second M4, an AK and a better AK to compare, a vest, a helmet).
		static readonly int[][] MoreEquips = { new[] { 9001, 1010101 }, new[] { 9002, 1009001 }, new[] { 9003, 1009002 },
			new[] { 9004, 4009001 }, new[] { 9005, 4009002 } };
		const int GuardBlueprint = 8009001, DroneParts = 8009002, Guard = 7009001;
		const int StrikeStone = 8009011;

		// The blueprints the server knows: blueprint, parts, parts needed for one drone, the drone made.
		static readonly int[][] Blueprints = { new[] { GuardBlueprint, DroneParts, 2, Guard } };

		// A drone below its advance level, given at the first login, and the experience items (50 each).
		const int Scout = 7009002, ScoutServerId = 9100, ExpChip = 8009021, ExpChipExp = 50;
		// The experience each level needs to reach the next (uavlevel), and the drones' advance levels (uavui).
		static readonly int[] LevelExp = { 100, 300 };
		static readonly Dictionary<int, int> AdvanceLevels = new Dictionary<int, int>
			{ { Guard, 1 }, { Scout, 3 }, { Hawk, 1 } };
		// Three drones at their advance level, given at the first login, and the advances the server knows (uavevolution):
		// the drone, the drones of a kind it takes and how many, the gold, the drone it becomes.
		const int Hawk = 7009003, HawkII = 7009004;
		static readonly int[] Hawks = { 9097, 9098, 9099 };
		static readonly int[][] Advances = { new[] { Hawk, Hawk, 1, 100, HawkII } };

		[AtLogin]
		void WarehouseBag(NetworkStream stream)
		{
			foreach (int[] equip in MoreEquips)
			{
				if (Owned(equip[0]) == 0)
					Account.Equips.Add(equip);
				Send(stream, EquipFrame(equip[0], equip[1]));
			}
			// The screening tabs: all the weapons, then the rifles (subclass 1) and the melee weapons (subclass 5, WponType.Melee).
			string[,] menus = { { "All", "101" }, { "Rifles", "1" }, { "Melee", "5" } };
			for (int i = 0; i < menus.GetLength(0); i++)
			{
				Send(stream, new FrameWriter(7902).Int(Account.UserId).UShort((ushort)menus.GetLength(0)).Int(WarehouseMenuGroup)
					.Int(i == 0 ? 0 : 2).String("").String(menus[i, 0]).String("").String(menus[i, 1]));
			}
		}

		[AtLogin]
		void UavProps(NetworkStream stream)
		{
			if (!Account.UavPropsGiven)
			{
				Account.UavPropsGiven = true;
				Account.Props[GuardBlueprint] = 2;
				Account.Props[DroneParts] = 3;
				Account.Props[StrikeStone] = 4;
				Account.Props[ExpChip] = 5;
				Account.Equips.Add(new[] { ScoutServerId, Scout });
				foreach (int serverId in Hawks)
					Account.Equips.Add(new[] { serverId, Hawk });
			}
			foreach (int serverId in Hawks)
			{
				if (Owned(serverId) != 0)
					Send(stream, EquipFrame(serverId, Owned(serverId)));
			}
			foreach (int id in new[] { GuardBlueprint, DroneParts, StrikeStone, ExpChip })
				SendProp(stream, id);
			Send(stream, EquipFrame(ScoutServerId, Scout));
		}

		[Answers(7121)]
		void UavStrengthen(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int serverId = frame.Int();
			var drones = new List<int>();
			int exp = 0, error = 0;
			for (int i = 0; i < 6; i++)
			{
				int id = frame.Int();
				if (id <= 0)
					continue;
				if (id == serverId || Owned(id) == 0 || Account.Loadouts.Any(g => g.Contains(id)))
					error = 2;
				drones.Add(id);
				exp += DroneExp(id);
			}
			var fed = new Dictionary<int, int>();
			for (int i = 0; i < 6; i++)
			{
				int id = frame.Int(), count = frame.Int();
				if (id <= 0 || count <= 0)
					continue;
				if (id != ExpChip || PropCount(id) < count)
					error = 5;
				fed[id] = count;
				exp += count * ExpChipExp;
			}
			int xmlId = Owned(serverId), advance;
			int[] level = UavLevel(serverId);
			if (!AdvanceLevels.TryGetValue(xmlId, out advance) || level[0] >= advance)
				error = 1;
			else if (exp == 0)
				error = 5;
			int gained = 0;
			if (error == 0)
			{
				TakeDrones(stream, drones);
				foreach (KeyValuePair<int, int> item in fed)
				{
					Account.Props[item.Key] -= item.Value;
					SendProp(stream, item.Key);
				}
				level[1] += exp;
				while (level[0] < advance && level[0] <= LevelExp.Length && level[1] >= LevelExp[level[0] - 1])
				{
					level[1] -= LevelExp[level[0] - 1];
					level[0]++;
					gained++;
				}
				Account.UavLevels[serverId] = level;
				Send(stream, EquipFrame(serverId, xmlId));
			}
			Say(string.Format("7121 strengthen drone {0} feeding {1} drones, {2} experience: {3}, level {4}", serverId,
				drones.Count, exp, error, level[0]));
			Send(stream, new FrameWriter(7122).Int(Account.UserId).Int(error).Int(gained));
		}

		[Answers(7123)]
		void UavAdvance(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int serverId = frame.Int();
			var fed = new List<int>();
			for (int i = 0; i < 6; i++)
			{
				int id = frame.Int();
				if (id > 0)
					fed.Add(id);
			}
			for (int i = 0; i < 12; i++)
				frame.Int();
			int xmlId = Owned(serverId), advance, error = 0;
			int[] recipe = Array.Find(Advances, a => a[0] == xmlId);
			if (recipe == null || !AdvanceLevels.TryGetValue(xmlId, out advance) || UavLevel(serverId)[0] < advance)
				error = 1;
			else if (fed.Count != recipe[2] || fed.Contains(serverId) || fed.Exists(id => Owned(id) != recipe[1]))
				error = 2;
			else if (Account.Gold < recipe[3])
				error = 3;
			Say(string.Format("7123 advance drone {0} feeding {1} drones: {2}", serverId, fed.Count, error));
			if (error == 0)
			{
				TakeDrones(stream, fed);
				Account.Gold -= recipe[3];
				Send(stream, new FrameWriter(7110).Int(Account.UserId).Int(Account.Gold).Int(0));
				Account.Equips.Find(e => e[0] == serverId)[1] = recipe[4];
				Send(stream, EquipFrame(serverId, recipe[4]));
			}
			Send(stream, new FrameWriter(7124).Int(Account.UserId).Int(error));
		}

		// A drone's experience fed, as the client reckons it (UIUAVData): parameter 118 raised by its uavui quality times 119
		// (thousandths), and the experience it holds, raised by its quality times 133, given back at 120 thousandths.
		int DroneExp(int serverId)
		{
			Dictionary<string, string> row = Tables.Row("uavui", "id", Owned(serverId));
			if (row == null)
				return 0;
			Func<int, float> param = id => Tables.Int(Tables.Row("parameter", "id", id), "num");
			int[] level = UavLevel(serverId);
			int quality = Tables.Int(row, "quality"), held = level[1] + LevelExp.Take(level[0] - 1).Sum();
			return (int)(param(118) * (1f + quality * param(119) / 1000f))
				+ (int)(held * (1f + quality * param(133) / 1000f) * param(120) / 1000f);
		}

		// The drones fed to a strengthen or an advance go out of the bag (7126).
		void TakeDrones(NetworkStream stream, List<int> drones)
		{
			foreach (int id in drones)
			{
				Account.Equips.RemoveAll(e => e[0] == id);
				Send(stream, new FrameWriter(7126).Int(Account.UserId).Int(id));
			}
		}

		int[] UavLevel(int serverId)
		{
			int[] level;
			return Account.UavLevels.TryGetValue(serverId, out level) ? level : new[] { 1, 0 };
		}

		int PropCount(int id)
		{
			int count;
			Account.Props.TryGetValue(id, out count);
			return count;
		}

		[Answers(7127)]
		void UavMake(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int blueprint = frame.Int();
			int count = frame.Int();
			int[] recipe = null;
			foreach (int[] b in Blueprints)
			{
				if (b[0] == blueprint)
					recipe = b;
			}
			int error = 0;
			if (recipe == null || count < 1 || PropCount(blueprint) < count)
				error = 1;
			else if (PropCount(recipe[1]) < recipe[2] * count)
				error = 2;
			Say(string.Format("7127 make {0} drones from blueprint {1}: {2}", count, blueprint, error));
			if (error != 0)
			{
				Send(stream, new FrameWriter(7128).Int(Account.UserId).Int(error));
				return;
			}
			Account.Props[blueprint] -= count;
			Account.Props[recipe[1]] -= recipe[2] * count;
			foreach (int id in new[] { blueprint, recipe[1] })
				SendProp(stream, id);
			FrameWriter made = new FrameWriter(7128).Int(Account.UserId).Int(0).Int(blueprint)
				.Int(blueprint).Int(count).Int(recipe[1]).Int(recipe[2] * count).Int(0).Int(0)
				.UShort((ushort)count);
			for (int i = 0; i < count; i++)
			{
				int serverId = Account.NextUavId++;
				Account.Equips.Add(new[] { serverId, recipe[3] });
				Send(stream, EquipFrame(serverId, recipe[3]));
				made.Int(recipe[3]).Int(1).Int(0).Int(0).Int(0);
			}
			Send(stream, made);
		}

		[Answers(7131)]
		void UavStoneMerge(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int stone = frame.Int();
			int count = frame.Int();
			// The stone's uavskillstone row: the stones a merge takes and the stone it makes.
			Dictionary<string, string> row = Tables.Row("uavskillstone", "id", stone);
			int merged = row == null ? 0 : Tables.Int(row, "num"), made = row == null ? 0 : Tables.Int(row, "upid");
			int error = row == null || count < 1 || PropCount(stone) < merged * count ? 2 : 0;
			Say(string.Format("7131 merge {0} times stone {1}: {2}", count, stone, error));
			if (error == 0)
			{
				Account.Props[stone] -= merged * count;
				Account.Props[made] = PropCount(made) + count;
				foreach (int id in new[] { stone, made })
					SendProp(stream, id);
			}
			Send(stream, new FrameWriter(7132).Int(Account.UserId).Int(error).Int(stone).Int(error == 0 ? merged * count : 0)
				.Int(made).Int(error == 0 ? count : 0));
		}

		public FrameWriter EquipFrame(int serverId, int xmlId, int durability = 100, int timeLeft = -1)
		{
			int[] level = UavLevel(serverId), slots;
			if (!Account.UavSlots.TryGetValue(serverId, out slots))
				slots = new int[7];
			DateTime until;
			if (timeLeft == -1 && Account.EquipUntil.TryGetValue(serverId, out until))
				timeLeft = SecondsLeft(until);
			return new FrameWriter(7206).Int(Account.UserId).Int(xmlId)
				.Int(durability).Int(level[0]).Int(level[1]) // durability, level, experience
				.Int(0).Int(timeLeft).Int(1)   // finish time, time left (-1 for ever, 0 run out), activated
				.Int(serverId)
				.Int(slots[0]).Int(slots[1]).Int(slots[2])  // item slots (a drone's attributes)
				.Int(slots[3]).Int(slots[4]).Int(slots[5])  // skill slots
				.Int(slots[6]).Int(0).Int(0);      // skills open, sort time, sort value
		}

		// The table id of the thing the role owns with that server id, 0 if none.
		int Owned(int serverId)
		{
			foreach (int[] equip in Account.Equips)
			{
				if (equip[0] == serverId)
					return equip[1];
			}
			return 0;
		}

		FrameWriter LoadoutFrame()
		{
			FrameWriter frame = new FrameWriter(7302).Int(Account.UserId);
			foreach (int[] group in Account.Loadouts)
				foreach (int serverId in group)
					frame.Int(serverId);
			return frame;
		}

		// The warehouse's drone slot (the looks' fourth, 52) stands for the drone of every weapon group: the drone goes
		// into each group's seventh place, where the client reads it (UavTool.GetCurrentMaxUavFight).
		const int DroneSlot = 52, DronePlace = 6, WeaponGroups = 7;

		[Answers(7303)]
		void Equip(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int slot = frame.Int();
			int serverId = frame.Int();
			int error = 0, place = slot == DroneSlot ? DronePlace : slot % 7;
			// The groups the slot is in: every weapon group for the drone slot, else the slot's own (none past the last).
			int[][] groups = slot == DroneSlot ? Account.Loadouts.Take(WeaponGroups).ToArray()
				: slot >= 0 && slot / 7 < Account.Loadouts.Length ? new[] { Account.Loadouts[slot / 7] } : new int[0][];
			if (Owned(serverId) == 0)
				error = 6;
			else if (groups.Length == 0 || place >= groups[0].Length)
				error = 3;
			else if (Array.TrueForAll(groups, g => g[place] == serverId))
				error = 5;
			else
			{
				foreach (int[] group in groups)
				{
					for (int i = 0; i < group.Length; i++)
					{
						if (group[i] == serverId)
							group[i] = 0;
					}
					group[place] = serverId;
				}
				Send(stream, LoadoutFrame());
			}
			Send(stream, new FrameWriter(7304).Int(Account.UserId).Int(error).Int(slot).Int(serverId));
			Say(string.Format("7303 equip {0} into slot {1}: {2}", serverId, slot, error));
		}
	}
}
