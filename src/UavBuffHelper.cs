/*
 * Factory that picks a UavBuffBase subclass from a buff record's type and initializes it straight
 * away, so its effects and timer start at creation.
 */
using UnityEngine;

/// <summary>
/// UavBuff工厂
/// </summary>
public class UavBuffHelper
{
    private static UavBuffHelper _instance;

    public UavBuffHelper() { }

    public static UavBuffHelper Instance
    {
        get 
        {
            _instance = new UavBuffHelper();
            return _instance; 
        }
    }

    /// <summary>
    /// 创建buff
    /// </summary>
    public UavBuffBase CreateBuff(int serverId, Uavbuffdata buffData, object target, bool isMonster = false)
    {
        UavBuffBase buff = null;
        if (buffData != null)
        {
            // Icebound, SlowDown, ChangeScaler and Ghost get their own classes, and every other
            // type uses the plain base behaviour. A null record returns null without calling Init.
            switch ((BuffType)buffData.type)
            {
                case BuffType.Icebound:
                    buff = new UavBuffIcebound();
                    break;
                case BuffType.SlowDown:
                    buff = new UavBuffSlowDown();
                    break;
                case BuffType.ChangeScaler:
                    buff = new UavBuffBigger();
                    break;
                case BuffType.Ghost:
                    buff = new UavBuffGhost();
                    break;
                default:
                    buff = new UavBuffBase();
                    break;
            }
        }
        if (buff != null)
        {
            buff.Init(serverId, buffData, target, isMonster);
        }
        return buff;
    }
}
