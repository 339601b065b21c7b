/*
 * Holds a skin id, an EInfType value and the integer fields human and bio.
 */
using UnityEngine;

public class SelfSkin
{
    public int curSkin;
    public EInfType type;
    public int human;
    public int bio;
}
