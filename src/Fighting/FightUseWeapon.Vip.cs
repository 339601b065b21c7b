/*
 * Computes starting clip values for a weapon, recording any extra amounts in the FightVip fields
 * of the run data.
 */
using UnityEngine;
using Fighting;

namespace Fighting
{
	public class FightVip
	{
		public int iniclipnumAdd;
		public int sclipbnumAdd;
	}

	public class FightVIPData
	{
		//计算弹匣数据
		public static int CalculateIniclipnum(FightRunData fight, DataItemBase data)
		{
			fight.vip.iniclipnumAdd = 0;
			if (data.classType == 3 && data.subclass == 1)
			{
				return data.iniclipnum;
			}
			else
			{
				// Outside class 3 subclass 1, sclipbnum is added to the initial clip: 30 plus 90
				// gives 120, with 90 recorded.
				fight.vip.iniclipnumAdd = data.sclipbnum;
				return data.iniclipnum + data.sclipbnum;
			}
		}

		//计算卷匣数据
		public static int CalculateSclipbnum(FightRunData fight, DataItemBase data)
		{
			fight.vip.sclipbnumAdd = 0;
			if (data.classType != 3 || data.subclass != 1)
			{
				return data.sclipbnum;
			}
			else
			{
				// The returned value never changes here; an active VIP's grenade bonus is only
				// recorded, and it stays 0 without VIP data.
				if (ProxyVip.Instance.Activation == false)
				{
					return data.sclipbnum;
				}
				int grenades = 0;
				Vipprivilege vip = ProxyVip.Instance.CurVipPData;

				if (vip != null)
				{
					grenades = vip.vipgrenades;
				}
				fight.vip.sclipbnumAdd = grenades;
				return data.sclipbnum;
			}
		}
	}
}
