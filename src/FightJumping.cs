/*
 * Holds jump tuning values that Unity serializes, plus runtime jump state and directions that it
 * skips when saving.
 */
using Fighting;
using UnityEngine;

[System.Serializable]
public class FightJumping
{
    public float perpAmount;
    [System.NonSerialized]
    public bool jumping;
    public bool enabled = true;
    public float baseHeight = 1.0f;
    public float extraHeight = 4.1f;
    public float steepPerpAmount = 0.5f;

    [System.NonSerialized]
    public Vector3 jumpDir = Vector3.up;
    [System.NonSerialized]
    public Vector3 jumpHorDir = Vector3.up;
}
