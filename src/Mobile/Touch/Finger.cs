/*
 * Holds the state of one touch: its id, tap and touch counts, start, current and previous
 * positions, delta, timing and phase. The touch input classes pass a Finger to their callbacks.
 */
using UnityEngine;

namespace Mobile.Touch
{
	public class Finger
	{
		private Vector2 _began;
		public int InstanceID;
		public int fingerID;
		public int tapCount;
		public int touchCount;
		public Vector2 beganRecord;
		public Vector2 position;
		public Vector2 delta;
		public Vector2 prePosition;
		public float deltaTime;
		public float tapTime;
		public TouchPhase phase;

		public Finger()
		{
			InstanceID = InstanceID++;
		}

		/// <summary>
		/// Setting began also copies the value into beganRecord, so the two start out equal. The
		/// getter returns only _began.
		/// </summary>
		public Vector2 began
		{
			get { return _began; }
			set
			{
				beganRecord = value;
				_began = value;
			}
		}

		public override string ToString()
		{
			return string.Format("[Finger InstanceID={0},fingerID={1}, phase={2}, began={3}, position={4},delta={5}]",
				InstanceID, fingerID, phase, began, position, delta);
		}
	}
}
