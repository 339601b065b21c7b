/*
 * Component holding a single public needLerp flag, which is off by default.
 */
using UnityEngine;

public class BattleRadioMapItem : MonoBehaviour
{
    public bool needLerp = false;
}
