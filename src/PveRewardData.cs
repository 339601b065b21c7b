/*
 * Holds a PVE result: pass flag, score, three stars, exp, money and one item reward.
 */
using UnityEngine;

public class PveRewardData
{
    public int isPass;
    public int score;
    public int star1;
    public int star2;
    public int star3;
    public int exp;
    public int money;
    public int itemId;
    public int itemNum;
}
