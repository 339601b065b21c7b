/*
 * Describes one area an AI treats as threatened by a player's skill: its origin, direction,
 * rectangle width and height, near and far radii and a sector angle. The enable flag marks a real
 * area. The NULL property and any default-constructed value have enable false, so IsNULL returns
 * true for them.
 */
using UnityEngine;

/// <summary>
/// AI用来判断玩家施放技能时可能的受害区域。
/// 原理：计算AI，玩家，施放技能的相对位置,拼凑出可能的危险区域，用来参与AI的计算判断
/// </summary>
public struct DangerArea
{
    public Vector3 oriPos;          //一开始的位置 ,调整的是位置。
    public Vector3 dir;             //攻击方向,调整的是方向；
    public float width;             //长方形宽度，半径（如果是矩形，半长的方向弋代表朝向)    
    public float height;            //矩形长度，半角（如果是矩形，半长的方向弋代表朝向) 宽度一半是高度，可调整朝向(所有的碰撞体积相对原点偏移高度)；
    public float rNear;             //半径之内
    public float rFar;              //半径之外(扇形需要)
    public int ang;                 //扇形需要
    public bool enable;


    public DangerArea(Vector3 oriPos,Vector3 dir,float width, float height,float rNear,float rFar,int ang)
    {
        this.oriPos = oriPos;
        this.dir = dir;
        this.width = width;
        this.height = height;
        this.rNear = rNear;
        this.rFar = rFar;
        this.ang = ang;
        // Only this constructor sets enable to true.
        enable = true;
    }

    public static DangerArea NULL
    {
        get
        {
            DangerArea d = new DangerArea();
            d.enable = false;
            return d;
        }
    }

    public bool IsNULL()
    {
        return !enable;
    }

}
