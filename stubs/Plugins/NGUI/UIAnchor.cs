// Replaces NGUI: UIAnchor and UIStretch, the legacy layout helpers; their settings are kept, nothing is laid out by screen.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
}

public class UIStretch : MonoBehaviour
{
	public Vector2 relativeSize = Vector2.one;
	public Vector2 borderPadding = Vector2.zero;
}
