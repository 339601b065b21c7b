/*
 * Drives a cinematic camera. Init stores the camera and sets the static Inst. Open enables the
 * camera at depth 2 with a fade-in and starts a countdown. DoUpdate, which the owner must call
 * each frame, orbits in LookRound state and, once the countdown crosses zero, closes the camera
 * and invokes onTimeEnd. ActLookTar places the camera in front of a target, and ActRound switches
 * to orbiting.
 */
using UnityEngine;
namespace Combat.Game
{
	public class MovieViewCtl
	{
		private Camera cam;
		private float timeMin;

		private bool actIng;
		private Transform tfTar;
		private Vector3 lookPos;
		private EActState actState;
		public System.Action onTimeEnd;

		public static MovieViewCtl Inst;
		internal void Init(Camera camera)
		{
			this.cam = camera;
			this.actState = EActState.Idle;
			Inst = this;
		}
		internal void ActLookTar(Transform tfTar, float dis, float height, Vector3 lookPos)
		{
			// For example, dis 3 and height 1.5 with the target at the origin facing +Z gives (0,
			// 1.5, 3).
			Vector3 pos = tfTar.forward * dis + new Vector3(0, height, 0) + tfTar.position;
			cam.transform.position = pos;
			this.lookPos = lookPos;
			cam.transform.LookAt(lookPos);
			this.tfTar = tfTar;
		}

		public void ActRound(Transform tfTar, Vector3 lookPos)
		{
			this.lookPos = lookPos;
			this.tfTar = tfTar;
			this.actState = EActState.LookRound;
		}

		internal void Open(float timeMin, System.Action onTimeEnd)
		{
			this.cam.enabled = true;
			this.cam.gameObject.SetActive(true);
			this.cam.depth = 2;

			this.timeMin = timeMin;
			this.actIng = true;
			this.actState = EActState.Idle;
			this.onTimeEnd = onTimeEnd;

			// A new GUILayer is added on each Open call.
			this.cam.gameObject.AddComponent<GUILayer>();

			iTween.CameraFadeAdd();
			iTween.CameraFadeFrom(0.5f, 1);
		}

		public void Close()
		{
			this.cam.enabled = false;
			this.cam.depth = 0;
			this.actIng = false;
			this.actState = EActState.Idle;
		}

		public void DoUpdate()
		{
			if (this.actIng)
			{
				if (this.actState == EActState.LookRound)
				{
					if (tfTar != null)
					{
						// Orbits around lookPos about the world up axis at 10 degrees per second.
						cam.transform.RotateAround(lookPos, Vector3.up, 10 * Time.deltaTime);
					}
				}

				var last = timeMin;
				this.timeMin -= Time.deltaTime;
				// Fires only on the frame the countdown goes from positive to non-positive. A
				// timeMin that starts at 0 or below never triggers Close.
				if (last > 0 && this.timeMin <= 0)
				{
					Close();
					if (onTimeEnd != null)
						onTimeEnd();
				}
			}
		}
	}
}
