/*
 * Panel kinds with explicit, consecutive hexadecimal values, so value 0 is not a member.
 */
using System;
[Serializable]
public enum ContrastPanelType
{
    SHOPTYPE = 0x65,
    WAREHOUNSETYPE = 0x66,
    FIGHTBEFORE = 0x67,
    LUCKRANAGE = 0x68,
    VIP = 0x69
}
