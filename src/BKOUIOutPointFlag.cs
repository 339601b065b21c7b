/*
 * Keeps a UI flag over a BKOOutPoint by projecting a point 2 units above it through the world
 * camera and placing the flag there with the UI camera each frame. It shows either the normal or
 * the cooldown sprite by swapping their alpha.
 */
using UnityEngine;

public class BKOUIOutPointFlag : MonoBehaviour {
	Camera camLook;
	Camera camUI;
	
	public BKOOutPoint targetPoint;
	public UISprite txuNormal;
	public UISprite txuCD;

	public void Init( BKOOutPoint point , Camera camLook , Camera camUI )
	{
		this.camLook = camLook;
		this.camUI = camUI;
		targetPoint = point;

		//关闭状态显示  当前开关显示 为打开
		RefreshState(true);
	}
	
	void Update () 
	{
		if( targetPoint != null && camLook != null && camUI != null )
		{
			Vector3 wp = camLook.WorldToScreenPoint(targetPoint.transform.position + new Vector3(0,2,0) );
			// If the point is less than 1 unit in front of the world camera, or behind it, the
			// flag is parked far off to the side.
			if( wp.z > 1 )
			{
				wp.z = 0;
				transform.position = camUI.ScreenToWorldPoint( wp );
			}
			else
			{
				transform.localPosition = 
					10000 * Vector3.right;
			}
		}
	}

	internal void RefreshState(bool open)
	{
		if (open)
		{
			txuNormal.alpha = 1;
			txuCD.alpha = 0;
		}
		else
		{
			txuNormal.alpha = 0;
			txuCD.alpha = 1;
		}
	}
}
