/*
 * Empty component that AyncParseAssetbundle attaches as the host for loader coroutines.
 */
using UnityEngine;

public class AyncLoaderMonoBehaviour : MonoBehaviour {
}
