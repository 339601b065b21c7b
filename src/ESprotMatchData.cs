/*
 * ESprotMatchData carries one season match's schedule, entry prices, requirements, rewards and
 * state flags. ComparerMatchInfo orders these records with a point score: records with a positive
 * stickVal come first, higher stickVal wins among those, an earlier timeBegin wins between two CM
 * matches, and the smaller id breaks the remaining ties. The higher total sorts first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
/// <summary>
/// 电子竞技赛季信息
/// </summary>
public class ESprotMatchData {
    public EESMatchType type;
    public int id;//赛事ID
    public string name;//赛季名称

    public DateTime timeApplyStart;//赛程报名开始时间
    public DateTime timeApplyEnd;//赛程报名结束时间
    public DateTime timeBegin;//赛程开始时间

    public int itemIdPriceInto;
    public int priceInto;//报名--赛程报名价格

    public int itemIdServer;
    public int priceServer;//报名--线下赛报名赞助商赛程报名价格


    public int itemNeed;
    public int itemNeedCount;
    public int levelNeed;//等级需求
    public int gradingNeed;//段位要求
    public int vipNeed;//vipd等级需求

    public int numHasApply;//赛程已报名数
    public ESMatchRewardInfoNode[] rewards;//赛程奖励信息

    public int modelId;
    public int mapId;
    public string strRule;

    public bool isRecommend;
    public int stickVal;
    public int quality;

    public bool hasInitDetail;
    public bool hasApply;
    public bool canceled;

    public int numPlayerOfRT;

}

public class ComparerMatchInfo : IComparer<ESprotMatchData>
{
    public int Compare(ESprotMatchData x, ESprotMatchData y)
    {
        int result = 0;
        int ix = 0;
        int iy = 0;
        // Equal ids compare as 0 without scoring. Since the id rule always adds 1 to exactly one
        // side and the other bonuses are multiples of 10, different ids never tie.
        if (x.id != y.id)
        {
            //是否推荐
            if (x.stickVal > 0)
            {
                // A stuck record beats any unstuck one, because the unstuck side can gain at most
                // 11 points (time plus id).
                ix += 100;
            }
            if (y.stickVal > 0)
            {
                iy += 100;
            }

            if (x.stickVal > 0 && y.stickVal > 0)
            {
                // Equal stickVal values give neither side the 50.
                if (x.stickVal > y.stickVal)
                {
                    ix += 50;
                }
                else if (y.stickVal > x.stickVal)
                {
                    iy += 50;
                }
            }

            //根据开始时间排序主要针对常规赛
            if (x.type == EESMatchType.CM && y.type == EESMatchType.CM)
            {
                // Equal start times give no point, and the id rule then decides the order.
                if (x.timeBegin.CompareTo(y.timeBegin) < 0)
                {
                    ix += 10;
                }
                else if (x.timeBegin.CompareTo(y.timeBegin) > 0)
                {
                    iy += 10;
                }
            }

            //按照ID
            if (x.id < y.id)
            {
                ix += 1;
            }
            else
            {
                iy += 1;
            }

            // Example: x unstuck, both CM, x earlier with a smaller id gives ix 11; y with
            // stickVal 2 gives iy 100, so y sorts first (1).
            if (ix > iy)
            {
                result = -1;
            }
            else if (ix < iy)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
        }
        return result;
    }
}
