/*
 * Declares an empty MonoBehaviour component with no fields or methods.
 */
using UnityEngine;
using Combat.SkinMgr;
using Combat.SkinMgr.Model;
using Combat.Enum;

public class UILegendDetailsPanel : MonoBehaviour {


}
