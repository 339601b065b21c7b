/*
 * Static combat helpers. They convert stored numbers and coordinates, which are kept at 100 times
 * their real value, into Unity units. They also pick random spawn points in a disc, broadcast the
 * direction of an incoming hit, equip a weapon picked up from the floor for the local player, and
 * map teams to tags or layer numbers.
 */
using UnityEngine;
using NewRoom;
using Fighting;
using Combat;

/// <summary>
/// 战斗工具类
/// 主要放置 一些方便战斗层使用的方法函数
/// </summary>
public class FightTools  {
    /// <summary>
    /// 判断是否能被攻击
    /// </summary>
    /// <param name="targetId"></param>
    /// <returns></returns>
    public static bool CanBeAttack(int targetId)
    {
        // Looks the unit up by id with FightTeam.None. The result is true only when the unit's
        // buff list allows attacks and the unit is not dead.
        PveAIBase ab = PveAIManager.Instance.GetAIBase(targetId, FightTeam.None);
        if (ab.BuffManager.BuffList.CanBeAttack() && !ab.IsDie())
            return true;
        return false;
    }
    /// <summary>
    ///  解析数字
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static float ParseNum(float num, int divisor = 100)
    {
        // Example: ParseNum(250) gives 2.5, and ParseNum(250, 10) gives 25.
        return num / divisor;
    }
    /// <summary>
    /// 解析坐标
    /// 转换成unity能用的坐标（但是采纳值，需要注意，碰撞墙体需要精度高，这个方法也会有四舍五入的副作用。）
    /// </summary>
    /// <param name="vecStrArr">向量数组</param>
    /// <returns></returns>
    public static Vector3 ParseVec(float[] vecStrArr)
    {
        // A null array or any length other than 3 yields Vector3.zero without an error. Example:
        // [100, 50, -200] becomes (1, 0.5, -2).
        if (vecStrArr == null || vecStrArr.Length != 3)
            return Vector3.zero;
        return new Vector3(vecStrArr[0] * 0.01f, vecStrArr[1] * 0.01f, vecStrArr[2] * 0.01f);
    }
    /// <summary>
    /// 解析坐标
    /// 转换成unity能用的坐标
    /// </summary>
    /// <param name="vecStrArr">向量数组</param>
    /// <returns></returns>
    public static Vector3 ParseVec(int[] vecStrArr)
    {
        if (vecStrArr == null || vecStrArr.Length != 3)
            return Vector3.zero;
        return new Vector3(vecStrArr[0] * 0.01f, vecStrArr[1] * 0.01f, vecStrArr[2] * 0.01f);
    }
    /// <summary>
    /// 字符串数组得到vector
    /// vector 在数据处理的时候 保存的值为实际值*100
    /// </summary>
    /// <param name="vecStrArr"></param>
    /// <param name="divisor"></param>
    /// <returns></returns>
    public static Vector3 ParseVec(string[] vecStrArr, int divisor = 100)
    {
        Vector3 v = Vector3.zero;
        // A wrong length logs an error and returns zero. The array itself is not null-checked, and
        // float.Parse throws on text that is not a number. Each component is divided by 100, so
        // "150" becomes 1.5.
        if (vecStrArr.Length == 3)
        {
            v = new Vector3(ParseNum(float.Parse(vecStrArr[0]), 100),
                    ParseNum(float.Parse(vecStrArr[1]), 100), ParseNum(float.Parse(vecStrArr[2]), 100));
            return v;
        }
        Debug.LogError("数组长度不等于3，数据出错");
        return Vector3.zero;
    }
    /// <summary>
    /// 随机 出生点算法
    /// 根据给出数据圆心center，半径radius，在给定区域 随机获取一个出生的坐标点
    /// 主要由于服务器传来的数据有
    /// randomtype
    /// int 类型 3代表随机点 1代表圆 2 代表扇形 4代表矩形
    /// ext ex2 分别是 半径，角度
    /// </summary>
    /// <param name="center"></param>
    /// <param name="radius"></param>
    /// <returns></returns>
    public static Vector3 AreaRandomVec(Vector3 center, float radius)
    {
        // Picks a distance in [0, radius) and a whole-degree angle from 0 to 359, then converts
        // them to an XZ offset while keeping center.y. Example: center (0,0,0), distance 2, angle
        // 90 gives about (0, 0, 2).
        float random = Random.Range(0, radius);
        float random2 = Random.Range(0, 360);
        float x = Mathf.Cos(random2 * Mathf.Deg2Rad) * random;
        float z = Mathf.Sin(random2 * Mathf.Deg2Rad) * random;
        return new Vector3(center.x + x, center.y, center.z + z);
    }

    /// <summary>
    /// 受攻击提示
    /// </summary>
    /// <param name="attackerId"></param>
    /// <param name="beattackId"></param>
    public static void BeAttackShow(int attackerId, int beattackId)
    {
        Vector3 attackerPos = Fighting.FightPlayerDataManager.Inst.GetPosition(attackerId);
        Vector3 localPos = Fighting.FightPlayerDataManager.Inst.GetPosition(beattackId);

        // Vector3.Angle gives 0..180 between the victim-to-attacker direction and
        // CombatTool.first's forward. That angle is multiplied by what UITools.CheckIsLeftOrRight
        // returns and then broadcast as HitDirectionTip.
        float angle = Vector3.Angle(attackerPos - localPos, CombatTool.first.transform.forward);
        angle *= UITools.CheckIsLeftOrRight(CombatTool.first.transform, attackerPos);
        EventNotify.Broadcastmsg<float>((ushort)EventIdDefine.HitDirectionTip, angle);
    }


    /// <summary>
    /// 拾取武器
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="ordeID"></param>
    public static void PickUpWeapon(FightController ctrl, int ordeID)
    {
        FightWeaponManager fwm = ctrl.WeaponManager;
      
        // The floor-weapon callback runs for every controller, but only the local (isMine)
        // controller goes on to equip; null pickup data stops there.
        FightRunData weaponData = NewRoom.RoomManager.Inst.weaponAtFloor.PickupWeaponCallBack(ordeID);
		if (ctrl.isMine) 
		{
			if(weaponData == null)
				return;
				FightRunData wapdata = fwm.useWeapon.GetWeaponAtHand(weaponData.equipSoft);
				// A picked-up satchel charge is not equipped by this path. Otherwise, a
				// non-satchel weapon already in hand for the same equipSoft is thrown first by its
				// serverID, and then the new weapon is added and switched to.
				if (weaponData.equipSoft != NormalEnumClass.WeaponSoft.SatchelCharge)
				{
					if (wapdata != null && wapdata.equipSoft != NormalEnumClass.WeaponSoft.SatchelCharge)
					{
						ctrl.OnThrowWeapon(wapdata.serverID);
					}
					fwm.useWeapon.AddWeaponAtHand(weaponData, true);
					ctrl.FPS_TransitionWeapon(weaponData.serverID);

				}
		}
    }
    public static void SetTag(GameObject go, FightTeam team)
    {
        // Any team other than TeamA, including None, gets the "TeamB" tag.
        go.tag = (team == FightTeam.TeamA) ? "TeamA" : "TeamB";
    }
    public static Vector3 GetXZ(Vector3 pos)
    {
        return new Vector3(pos.x, 0, pos.z);
    }

    public static int GetLayerByOwnerId(int ownerID)
    {
        // TeamA returns 17, TeamB returns 18 and any other team returns 19; an owner id with no
        // player data returns -1.
        int enemylayer = 0;
        FightPlayerData fpd = FightPlayerDataManager.Inst.GetPlayer(ownerID);
        if (fpd == null)
        {
            return -1;
        }
        if (fpd.team == FightTeam.TeamA)
        {
            enemylayer = 17;
        }
        else if (fpd.team == FightTeam.TeamB)
        {
            enemylayer = 18;
        }
        else
        {
            enemylayer = 19;
        }
        return enemylayer;
    }

}
