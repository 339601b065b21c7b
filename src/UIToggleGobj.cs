/*
 * UIESTodayIncomeList sets target active to match this toggle's value.
 */
using UnityEngine;

// 包含一个物体，toggle被选中的时候才显示
public class UIToggleGobj : MonoBehaviour {

    public GameObject target;
}
