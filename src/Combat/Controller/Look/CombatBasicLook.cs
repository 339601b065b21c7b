/*
 * Base for camera-look controllers: holds the notifier, a pause flag and a touch zone, and leaves
 * Init, Clear, the per-frame update and the finger callbacks to subclasses.
 */
using UnityEngine;




using Combat.Enum;

using Lean.Touch;

namespace Combat.Controller.Look
{
	public abstract class CombatBasicLook : CombatObjectInit,ICombatInternalNotify
	{
		protected EventNotifyBase<ushort> _notify;
		/// <summary>
		/// Default zone is the left half of the screen, given as fractions; only SetZone turns it
		/// into pixels.
		/// </summary>
		protected Rect _zone = new Rect(0f,0f,0.5f,1f);


		public bool pause {get;set;}

		public EventNotifyBase<ushort> notify {get{return _notify;}}
		protected CombatBasicLook(){}

		public abstract void Init(EventNotifyBase<ushort> notify);
		public abstract void Clear();
		
		/// <summary>
		/// Values up to 1 are read as screen fractions and larger ones as pixels: (0, 0, 0.5, 1) on
		/// 1920x1080 becomes (0, 0, 960, 1080). A value of exactly 1 counts as a full-screen
		/// fraction.
		/// </summary>
		public virtual void SetZone(Rect zone)
		{
			_zone = zone;
			_zone.x = zone.x <= 1 ? zone.x * Screen.width : zone.x;
			_zone.y = zone.y <= 1 ? zone.y * Screen.height : zone.y;
			_zone.width = zone.width <= 1 ? zone.width * Screen.width : zone.width;
			_zone.height = zone.height <= 1 ? zone.height * Screen.height : zone.height;
            
		}
		
		public virtual void OnUpdate(){}
		
		#region TouchFinger

		protected internal virtual void OnBegan (LeanFinger finger) {}

			
		protected internal virtual void OnMoved (LeanFinger finger) {}

					
		protected internal virtual void OnEnded (LeanFinger finger) {}
		#endregion
	}
}
