/*
 * Plain holder for a prop's id and its count.
 */
using UnityEngine;

// 道具信息
public class DataProp
{
    public int PropId;          //道具ID
    public int propCount;

}
