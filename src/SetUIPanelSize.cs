/*
 * Runs in edit mode as well and only stores a scale value.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetUIPanelSize : MonoBehaviour
{
    public float scale;

	
}
