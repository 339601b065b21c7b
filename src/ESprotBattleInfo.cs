/*
 * Purchase counters and limits for buying battle score; the field initializers supply the starting
 * values.
 */
using UnityEngine;


public class ESprotBattleInfo
{

    public int buycount = 0;//今天已经购买了多少
    public int thisbuycount = 0;//当前购买的数量

    public int canbuycount = 10;//今天可以购买的总数
    public int thiscanbuycount = 10;//当前可以购买的总数

    public int jjbnum = 10000;//当前7倍购买需要果汁币  如果不是7倍默认10000
    public int basescore = 1000;

    public int isbuydouble = 0;

    public ESprotBattleInfo() { }


}
