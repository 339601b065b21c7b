/*
 * At Start, scales the object uniformly for screens outside the 3:2 to 16:9 aspect range. A 4:3
 * screen (1.333) gets a scale of 1.333 / 1.5 = 0.889, and ratios within the range keep a scale of
 * 1.
 */
using UnityEngine;

//屏幕适配缩放
public class ScreenScale : MonoBehaviour {
    
    void Start () {

        float v1 = 1.5f;
        float v2 = 1.7777778f;
        float vW2 = (float)Screen.width / Screen.height;

        float vScale = 1;
        if (vW2 < v1)
            vScale = vW2 / v1;
        if (vW2 > v2)
            vScale = v2 / vW2;

        this.gameObject.transform.localScale = new Vector3(vScale, vScale, vScale);
    }
	
	
	
	void Update () {
	
	}
    
}
