/*
 * Holds inspector references for a tip window: five effect objects, a tip label and a mask, with
 * no behaviour of its own.
 */
using UnityEngine;
using Broadcast;
using CSUI.Core;

public class WinGuideTip : BaseWin
{
    public GameObject effect1;
    public GameObject effect2;
    public GameObject effect3;
    public GameObject effect4;
    public GameObject effect5;
    public UILabel tipInfoLabel;
    public GameObject mask;


  
}
