/*
 * Seven gun attributes numbered implicitly, from HURT at 0 through DURABILITY at 6.
 */
using System;
[Serializable]
public enum GUNATTRIBUTE
{
    HURT,
    STABILIZE,
    ACCURATE,
    RANG,
    WEIGHT,
    CARTRIGE,
    DURABILITY
}
