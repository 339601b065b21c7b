/*
 * Enlarges this object's UITexture when the screen exceeds the 1386 by 640 reference and is wider
 * in aspect than it, scaling both sides by the ratio of the two aspect ratios.
 */
using UnityEngine;

public class backgroundSetSize : MonoBehaviour {
//1386 640
	private float wide;
	private float height;
	private float aimWide;
	private float aimHeight;
	private float roat1;
	private UITexture texture;
	public Transform target;
	void Start(){
		setSize ();
	}
		
	[ContextMenu("setSize")]
	void setSize(){
		wide=Screen.width;
		height=Screen.height;
		texture=transform.GetComponent<UITexture> ();
		// Both conditions must hold. For a screen of 1920 by 720, the ratio is 2.6667 / 2.1656 =
		// 1.2314, giving a height of 788 and a width of 1706 after truncation.
		if(Screen.width>1386||Screen.height>640)
			if(Screen.width/(Screen.height*1.0f)>1386/640f){
			Debug.LogError(Screen.width/1386f+"+++" + Screen.height/640f);
				float ratio=Screen.width/(Screen.height*1.0f)/(1386/640f);
			texture.height=(int)(640*ratio);
			texture.width=(int)(1386*ratio);
		}
	}
}
