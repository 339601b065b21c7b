/*
 * Scales this transform from the size of bg so that it matches a 778 by 482 size at a bg of 1458
 * by 640.
 */
using UnityEngine;

public class setAdSize : MonoBehaviour {

	public UITexture bg;
	void Start () {
		Refresh ();
	}

	void Refresh(){
		float ratio1 = bg.width / 1458f;
		float ratio2 = bg.height / 640f;
		// A bg of 2916 by 1280 gives a scale of 1556 by 964.
		transform.localScale = new Vector3 ( 778*ratio1, 482*ratio2, 1);
	}
}
