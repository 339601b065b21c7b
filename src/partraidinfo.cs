/*
 * Raid info HUD part derived from PartBase that only holds a reference to the txtTime label.
 */
using UnityEngine;
using UIFight.Part;

public class PartRaidInfo : PartBase
{
    public UILabel txtTime;


    public PartRaidInfo() : base()
    {
    }
}
