/*
 * Holds the start-screen tip widgets: a default dialog, a first-open dialog and a rising popup
 * text. Tips keeps the pending content, callback and error that AppStartManager fills and shows.
 * Update hides the popup after it has been visible for two seconds.
 */
using UnityEngine;

using System;
using System.Xml.Serialization;

using CS.Net;

public class AppTip : MonoBehaviour {
	
	private float TempProgress;
	public class Tips
	{
		public string content;
		public Callback onClick;
		public Socketerror error;
		/// <summary>
		/// Starts locked, so nothing shows until a caller clears the lock.
		/// </summary>
		public bool tipLock = true;
		public bool isFirestOpenLock = true;
		public bool isLoad;
		private TipDefualt _default;
		private PopTextInfoItem _popinfo;
		private TipDefualt _isFirestOpen;							
		
		
		public void Init(Transform t)
		{	
			tipLock = true;
			_default = t.FindChild("Default").GetComponent<TipDefualt>();
			_popinfo = t.FindChild("PopupInfo").GetComponent<PopTextInfoItem>();
			_isFirestOpen = t.FindChild("IsFirestOpen").GetComponent<TipDefualt>();

		}
		
		public void ShowDefalut(string tip, Callback callback)
		{
			if(_default != null)
			{
				tipLock = true ;
				_default.Show( new object[] { tip } , callback );
			}
		}
		
		public void ShowPopinfo(string tip)
		{
			_popinfo.label.text = tip;
			
			// Empty text is not shown. Otherwise the popup is tweened up from -20 to 40 over 0.3
			// seconds, and the tween component is destroyed 0.1 seconds after it finishes.
			if( _popinfo.label.text .Equals( string.Empty ) )return ;
			
			isLoad = true;
			_popinfo.gameObject.SetActive(true);
			TweenPosition tp = _popinfo.gameObject.AddComponent<TweenPosition>();
			tp.from = new Vector3(0 , -20 , 0);
			tp.to = new Vector3(0 , 40 , 0);
			tp.duration = .3f ;
			EventDelegate.Add(tp.onFinished , ()=>{ DestroyObject( tp , 0.1f ); } );
		}
		public void HidePopinfo()
		{
			_popinfo.gameObject.SetActive(false);
			_popinfo.gameObject.transform.localPosition = new Vector3(0 , -20 , 0);
		}
		public void ShowIsFirestOpen( string tip , Callback callback)
		{
			if(_default != null)
			{
				isFirestOpenLock = true ;
				_isFirestOpen.Show( new object[] { tip } , callback );
			}	
		}
	}
	public Tips tips = new Tips();	
	
	public void Init() {
		tips.Init( this.transform );
	}
	
	void Update () {
		
		if(tips.isLoad)
		{
			TempProgress += Time.deltaTime;
			// Frame time adds up while the popup is visible, and at 2 seconds the popup hides and
			// the timer resets. Showing a new popup meanwhile does not restart the count.
			if(TempProgress >= 2){
				TempProgress = 0.0f;
				tips.isLoad = false;
				tips.HidePopinfo();
			}
		}
	}
}
