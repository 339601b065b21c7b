// The player's finger on a button, as the phone's touch screen gives it: put down on one frame (the engine's Input touch
// and NGUI's press), lifted on a later one (NGUI's release and click).
using UnityEngine;

namespace Start
{
	public static class Touches
	{
		// The finger that presses buttons; a drag's fingers are numbered from 1.
		const int ButtonFinger = 0;

		public static void Down(GameObject button)
		{
			Input.PutFinger(ButtonFinger, ScreenOf(button));
			UICamera.Press(button, true);
		}

		public static void Up(GameObject button)
		{
			Input.LiftFinger(ButtonFinger);
			UICamera.Press(button, false);
		}

		// Where the object shows on the screen, through the camera that draws its layer (else the screen's middle).
		public static Vector2 ScreenOf(GameObject go)
		{
			Camera camera = NGUITools.FindCameraForLayer(go.layer);
			return camera != null ? (Vector2)camera.WorldToScreenPoint(go.transform.position) : new Vector2(Screen.width / 2f, Screen.height / 2f);
		}
	}
}
