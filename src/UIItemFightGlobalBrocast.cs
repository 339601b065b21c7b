/*
 * Holds inspector references to the visibility controller, life timer and effect player of one
 * global broadcast item.
 */
using UnityEngine;

public class UIItemFightGlobalBrocast : MonoBehaviour
{
    public UIVisibleCtl visibleCtl;
    public UILifeTimer lifeTimer;
    public FxPlay effPlayCtl;
}
