/*
 * Declares an empty MonoBehaviour with no behaviour of its own.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {

}
