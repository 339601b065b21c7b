/*
 * Pairs a reward prop id with its count; it has no behaviour.
 */
using UnityEngine;

public class RewardPropData
{
    public int propId;
    public int num;
}
