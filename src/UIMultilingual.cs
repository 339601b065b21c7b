/*
 * An empty MonoBehaviour; adding it to a GameObject adds no fields or behaviour.
 */
using UnityEngine;

public class UIMultilingual : MonoBehaviour {
}
