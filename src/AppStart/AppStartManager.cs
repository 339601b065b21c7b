/*
 * Runs the app start-up sequence as a singleton that survives scene loads. It registers the
 * platform SDK callbacks, builds the login UI, shows any notice and waits for SDK init before
 * login. Its Update then moves an AppState machine through resource update, language package
 * unpacking and loading, server selection, game-server login, resource parsing and the switch to
 * the main scene. Other code sets state or calls the OnStartRunning methods to move it on.
 * Messages go through SetTipContent, which stores them on the shared tip and unlocks it; the next
 * Update shows the tip once and locks it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using System.Net.Sockets;
using MELVILIX.Net;
using CS.Net;
namespace AppStart
{	 
	public class AppStartManager : MonoBehaviour { 
		
		public  Hashtable verify = null;
		private static AppStartManager mInst;
 		
		/// <summary>
		/// Requires verify to be set. Returns 0 when verify has no minversion entry, otherwise that
		/// entry parsed as an integer.
		/// </summary>
		public int AppVersion{
			get{
				if(verify.ContainsKey("minversion")){
					return int.Parse(verify["minversion"].ToString());
				}
				return 0;
			}
		}
		private int sdkLoginCount = 0;
		
		
		private AppState _state;
		public AppState state{
			set{
				_state = value;
			}
			get{
				return _state;
			}
		} 
		
		public  AppServer server = new AppServer();
		public  AppRemote remote = new AppRemote();
		private AppNotice _notice = new AppNotice();
		private AppDll _dll = new AppDll();
		private AppResource _res = new AppResource();
		private AppParse _parse = new AppParse();
		private AppLogin _login;
		private AppBgAnimator _bg;
		private AppProgressbar _bar;
		private AppTip _tip;
		private AppReconnect _reconnect;
		
		public AppDll dll{
			get{
				return _dll;
			}
		}
		public AppResource res{
			get{
				return _res;
			}
		}
		public AppBgAnimator bg{
			get{
				return _bg;
			}
		}
		public AppTip tip{
			get{
				return _tip;
			}
		}
		
		public AppReconnect reconnect{
			get{
				return _reconnect;
			}
		}
		public static AppStartManager Inst{
			get{
				return mInst;
			}
		}
		public AppLogin login{
			get{
				return _login;
			}
		}
		public void Init()
		{	
			// Order matters: the singleton is set first, and LoadLoginGUI creates _bg, _bar, _tip
			// and _reconnect before the SDK starts and before OnAppStartRunning uses them.
			mInst = this;
			PathTool.Init();
			
			_dll.Init();
			_res.Init( this );
			_parse.Init( this );

			PhonePlatformEvent.onLoginSuccessCallback= new Callback<string[]>( OnSDKLoginSuccessCallback );
			PhonePlatformEvent.onLoginFailCallback = new Callback<string[]>( OnSDKLoginFailCallback );
			PhonePlatformEvent.onSDKInitCallback = new Callback<string[]>( OnSDKInitCallback );

			System.Text.StringBuilder sb = new StringBuilder();
			sb.Append("MemorySize:");
			sb.Append(SystemInfo.systemMemorySize);
			sb.Append("\n");
			sb.Append("operatingSystem:");
			sb.Append(SystemInfo.operatingSystem);
			sb.Append("\n");
			sb.Append("graphicsMemorySize:");
			sb.Append( SystemInfo.graphicsMemorySize);
			sb.Append("\n");
			sb.Append("deviceUniqueIdentifier:");
			sb.Append( SystemInfo.deviceUniqueIdentifier);
			sb.Append("\n");
			Debug.Log(sb.ToString());

			LoadLoginGUI();

			PhonePlatformEvent.Reset();
			PhonePlatformEvent.Initialize();
			PhonePlatformEvent.PlatformInit();

			CS.GameClient.InterNetworkType = PhonePlatformEvent.JudgeNetEnviron();
			CS.GameClient.Inst.OnApplicationRunning();
	
			OnAppStartRunning();
			
			Brivabex.Console.isOpen = true;
		}
		public void Clear()
		{
			sdkLoginCount = 0;
			// Puts the state back to DllFinish and resets the SDK login counter, then clears the
			// dll, resource and parse helpers.
			state = AppState.DllFinish;
			_dll.Clear();
			_res.Clear();
			_parse.Clear();
		}
		
		
		public void OnAppStartRunning()
		{
			PhonePlatformEvent.PlatFormRegen();
		
			_notice.Init(this );
			_notice.StartLoad();

			SetProgressbar(-1 , null);
	
			OnStartNotice() ;
		}
		
		public void OnStartNotice()
		{
			_bg.waiting.SetActive(true );
			SetProgressbar(-1 , null);
			
			string lastNotice = _notice.LoadNotice();
			// With no notice yet, waits two seconds for the load started in OnAppStartRunning;
			// otherwise continues at once. Invoke finds the method by its name string.
			if (string.IsNullOrEmpty(lastNotice))
			{
				Invoke( "WaitNoticeLoadFinish" , 2);
			}
			else
			{
				WaitNoticeLoadFinish();
			}
		}
	
		private bool SDKInit = false ;
		public void OnStartRunningSDKLogin( System.Object obj)
		{
			// Before the SDK reports init, login goes to waitLogin, which polls until
			// OnSDKInitCallback sets SDKInit and then calls this method again.
			if(SDKInit)
			{
				if(_login != null)
				{
					_login.gameObject.SetActive(true);
					_login.OnOpenSDKLoginUI();
				}

				PhonePlatformEvent.PlatformLogin();
				PhonePlatformEvent.PlatformTKCustomEvent( PlatformTKCustomEvent.Login );	
			}
			else
			{
				StartCoroutine( waitLogin() );
			}
		}
		public void OnStartRunningSelevtGameServer()
		{
			SetProgressbar(-1 , null);
			
			remote.Parse( verify["address"] as Hashtable );
			string version = verify["version"].ToString();
			// While the app's version code is below the server's version, shows a tip whose click
			// runs this check again, and stops here.
			if(VersionParameter.versionCode < int.Parse(version))
			{
				SetTipContent(LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_1 ) , OnStartRunningSelevtGameServer );
				return ;
			}	

			_parse.LoadIconAtlas();
			
			var lastRemote = remote.lastRemote ;
			_login.gameObject.SetActive(true);
			// With exactly one server, it is copied into curRemote and the join screen opens. With
			// several servers and no last server that has a url, the server list opens. Otherwise
			// the join screen opens.
			if(remote.Count == 1)
			{
				remote.only.CopyTo( remote.curRemote );
				_login.OnOpenJoinGameUI();
			}
			else if (lastRemote == null || string.IsNullOrEmpty(lastRemote.url))
			{
				_login.OnOpenServerList(null);
			}
			else
			{
				_login.OnOpenJoinGameUI();
			}
		}
		public void OnStartRunningJoinGameServer()
		{
			if(Application.internetReachability == NetworkReachability.NotReachable)
			{
				SetTipContent(LanguageManager.GetText(LanguageKey.GAME_TIP_NETEXCEPTION_3) , null );
				return ;
			}	
			
			var cur = remote.curRemote;
			
			// A server in MANT state only shows its tips text, if there is any, and never starts
			// the join.
			if( cur.state == AppRemote.State.MANT )
			{
				if(!string.IsNullOrEmpty( cur.tips ))
					tip.tips.ShowPopinfo(cur.tips);
			}
			else
			{
				// Guards against re-entry: after start-up has finished the call is ignored, and
				// while a join is in progress only a tip is shown.
				if(state == AppState.TotalFinish)return ;
				
				if( state == AppState.GameServerReceiveing ){
					tip.tips.ShowPopinfo(LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_6));
					return ;
				}
				
				// The state is set before any work, so a second click during the load hits the
				// guard above.
				state = AppState.GameServerReceiveing;
				
				// When a last-login address is configured, posts the chosen server to it as JSON.
				if(!string.IsNullOrEmpty(VersionParameter.addUserLastLogin))
				{
					HttpRequest http = new HttpRequest(VersionParameter.addUserLastLogin);
					http.BeginCreateRequest(cur.ToJson(),false ,false);
				}
				if(_bg != null)
					_bg.Init( true );
				
				if(_login != null){
					_login.gameObject.SetActive( false  );
				}
				
				// Loads the XML script asset only if it is not already loaded. It then starts the
				// role-creation scene load and the XML parsing, and logs in to the game server
				// through _reconnect.
				if( XmlsManager.Xml == null)
				{
					XmlsManager.Xml = AssetCache.Inst.LoadAsset(AssetType.SCRIPT , "xmlscriptbale") as XmlScriptable;
				}
				GameRunningData.Instance.LoadLevelAsync("LandAndCreateRole");
				
				if(_bar != null)
					_bar.link1.Show( );
				
				_parse.ParseXmlResources();
				_reconnect.Login();
			}
		}

		public void AppStartFinish()
		{
			// Coroutines are stopped only while the object is active. Setting TotalFinish stops
			// the Update state machine; the bar, login UI and background are then hidden.
			if(base.gameObject != null && base.gameObject.activeSelf)
			{
				base.StopAllCoroutines();
			}
			state = AppState.TotalFinish;
			
			if(_bar != null)
				_bar.link1.Hide( );
			if(_login != null){
				_login.gameObject.SetActive( false );
			}
			if(_bg != null)
				_bg.Close( );
			
		}

		public void ChoosseName()
		{
			// Running coroutines are stopped only when entering this state, not on repeat calls.
			if(state != AppState.Chooseaname){
				base.StopAllCoroutines();
			}
			state = AppState.Chooseaname;
		}
		
		
		
		
		private void WaitNoticeLoadFinish()
		{
			string lastNotice = _notice.LoadNotice();
			if (string.IsNullOrEmpty(lastNotice))
			{
				OnStartRunningSDKLogin( null );
			}
			else
			{
				// The notice is split on '|'; the third field is JSON, and the first two go to the
				// announcement tip, which shows only when ncopen is "1". In each branch login
				// continues, after the tip closes when one is shown.
				string[] value = lastNotice.Split('|');
				Hashtable table = value[2].hashtableFromJson();
				if(table.ContainsKey("ncopen") && table["ncopen"].ToString().Equals("1"))
				{
					TipExpand.AddTipMsg(this,TipType.Announcement,new System.Object[]{ value[0] , value[1] }, OnStartRunningSDKLogin, null);
				}
				else
				{
					OnStartRunningSDKLogin( null );	
				}
			}
			_notice.Clear();
		}
		
		
		
	 
		
		public void OnSDKInitCallback( string[] data ){
			SDKInit = true;
		}
		public void OnSDKLoginSuccessCallback(string[] data)
		{
			Debug.Log( "[ OnSDKLoginSuccessCallback ]" + AppReconnect.Reconnect_running );
			
			// During a reconnect, SDK login success logs in to the game server again. Otherwise
			// the login UI hides and the resource cleanup and update starts.
			if (AppReconnect.Reconnect_running) {
				_reconnect.Login ();
			} else {
				_login.gameObject.SetActive(false );
				
				res.StartCleanupCacheAndUpdate();
			}
		}
		
		public void OnSDKLoginFailCallback(string[] data)
		{
			// A failed SDK login asks for platform login again at once.
			PhonePlatformEvent.PlatformLogin();
		}
		
		
		private IEnumerator waitLogin()
		{
			int count = 0;
			while(!SDKInit){
				
				// Waits one fixed-update step per pass. The waiting popup shows after the first
				// step and then every 60 steps, at counts 0, 60, 120 and so on.
				yield return new WaitForFixedUpdate();
				
				if(count % 60 == 0) {
					_tip.tips.ShowPopinfo(LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_11));
				}	
				count ++;
			}
			OnStartRunningSDKLogin (null);
		}

 		public void SetProgressbar( float value , string content)
		{
			if(_bar!= null)
			{
				// A negative value, or a finished start-up, hides the bar; otherwise the bar shows
				// value with content. Callers pass -1 to hide it.
				if(value < 0 || state == AppState.TotalFinish)
				{
					_bar.link1.Hide();
				}
				else
				{
					_bar.link1.Show( );
					_bar.link1.SetValue( value , content);
				}
			}
		}
		
		private void LoadLoginGUI()
		{	
			// Any AppLogin already in the scene is destroyed with its whole root before a new one
			// is loaded under this object and kept across scene loads. The background, Progress
			// and Tip children must exist under the login's parent.
			if(_login == null){
				UnityEngine.Object obj = GameObject.FindObjectOfType(typeof(AppLogin));
				if(obj != null ){
					Destroy((obj as AppLogin).transform.root.gameObject );
				}
			
				GameObject res = AppLogin.Load(this.gameObject );
				DontDestroyOnLoad( res );
				_login = res.GetComponentInChildren<AppLogin>();
				
				_bg = _login.transform.parent.FindChild("background").GetComponent<AppBgAnimator>();
				_bg.Init( );
				
				_bar = _login.transform.parent.FindChild("Progress").GetComponent<AppProgressbar>();
				_bar.Init();
				
				_tip = _login.transform.parent.FindChild("Tip").GetComponent<AppTip>();
				_tip.Init();
			
			}
			// Created only once, and after the login UI, because it takes _login and _bar.
			if(_reconnect == null)
			{
				_reconnect = new AppReconnect();
				_reconnect.Init( this , _login , _bar );
			}
		}
		
		
		public static void GC()
		{
			AssetLoader.Asset.UnloadUnusedAssets();
			AssetLoader.Asset.GC();
		}
		
		public void SetTipContent(Socketerror code)
		{	
			Debug.Log("SetTipContent 1>> " + code +" ; ");
			// A null error uses the generic internet-exception text, otherwise the error's own
			// message.
			SetTipContent( code , code == null? LanguageManager.GetText(LanguageKey.GAME_TIP_INTERNET_EXCEPTION) :code.message1 );
		}
		
		public void SetTipContent(SocketError error , string content)
		{
			Debug.Log("SetTipContent 2>> " + error + " ; " + content);
			// Looks up the XML error entry by the socket error's integer value.
			SetTipContent( XmlsManager.Inst.socketerror.GetDataByID((int)error), content );
		}
		
		public void SetTipContent(Socketerror code , string content)
		{
			Debug.Log("SetTipContent 3>> " + code + " ; "+content);
			// Closes the TCP connection and logs any exception. Whatever happens, the tip is then
			// set so that its click starts a reconnect.
			try
			{
				_reconnect.CloseTcp();
			}
			catch (Exception ex)
			{
				Debug.LogException(ex);
			}
			finally
			{
				SetTipContent(code, content, _reconnect.Reconnect);
			}
		}
		
		public void SetTipContent(string content , Callback onclick)
		{
			SetTipContent(null , content , onclick);
		}
		/// <summary>
		/// Only stores the tip data and clears tipLock; Update shows the tip on the next frame.
		/// </summary>
		protected void SetTipContent( Socketerror code , string content , Callback onclick)
		{
			_tip.tips.error = code;
			_tip.tips.onClick = onclick;
			_tip.tips.content = content;
			_tip.tips.tipLock = false;
		}
		
#region NetExecuteCallbackAction
		private CS.Net.SocketExceptionHandle _netexception = new CS.Net.SocketExceptionHandle() ;
#endregion
		void Awake()
		{
			DontDestroyOnLoad(gameObject);
		}
		void Start()
		{
			Init();
		}
		void OnApplicationQuit()
		{
			PhotonTool.clinet.OnApplicationQuit();
			Brivabex.Console.isOpen = false;
		}
		public void Update( )
		{
			// The network connect step runs every frame, even after start-up has finished. Each
			// transition below sets the new state before calling other code, so a state that code
			// sets is not overwritten afterwards.
			PhotonTool.connect.ExecuteConnect();
			//state machine
			if(state != AppState.TotalFinish)
			{	
				if(state == AppState.UpdataRunning )
				{
					_res.Update();
				}
				else if(state == AppState.UpdataFinish )
				{	
					state = AppState.UncompressioningLanguagePackage;
					LanguageCache.I.UncompressionLanguagePackage();
				}
				else if(state == AppState.UncompressioningLanguagePackage)
				{	
					// Polls the language cache each frame. Success moves on to loading and drops
					// the cached XML, so the join step loads it again. Failure shows a dialog
					// offering a redownload or the failure handler.
					if(LanguageCache.I.state == LanguageCache.State.START_COMPRESSIONSUCCESS){
						state = AppState.LoadingLanguagePackage;
						LanguageCache.I.LoadLanguageAssets();
						_parse.Clear();
						XmlsManager.Xml = null;
					}else if(LanguageCache.I.state == LanguageCache.State.START_COMPRESSIONFAILED ){
						state = AppState.UncompressionLanguagePackageFailed;
						TipExpand.AddTipMsg(this,
										    TipType.DialogBox , 								
						                    new System.Object[] { LanguageManager.GetText(LanguageKey.APPSTART_UNCOMPRESSINGFAILED) } ,
						                    LanguageCache.I.OnUncompressionReDownload,
						                    LanguageCache.I.OnUncompressionFaild );
							
					}
				}
				else if(state == AppState.LoadLanguagePackageSuccess )
				{
					state = AppState.StartSelectGameServer;
					OnStartRunningSelevtGameServer();
				}
				else if(state == AppState.GameServerReceiveFinish )
				{
					// After the game-server reply, a normal start goes on to preload resources,
					// while a reconnect finishes at once. Both paths notify _reconnect and request
					// the device id.
					if(!AppReconnect.Reconnect_running){
						state = AppState.ParseingXML;
						bg.Init(true);
						_parse.StartPrestrainLoading( null );
					}
					else{
						state = AppState.TotalFinish;
					}
					_reconnect.LoginFinishCallback( );
					PhonePlatformEvent.PlatFormGetDeviceId();
				}
				else if(state == AppState.ParseResourceFinish)
				{	
					state = AppState.TotalFinish;
					_reconnect.GotoMainScene();
				}
				else if(state == AppState.Chooseaname){
					// While this state lasts, the bar is hidden and the background re-initialised
					// on every frame.
					_bar.link1.Hide();
					_bg.Init();
				}
			}
			
			// An unlocked tip is shown only once: it is locked first, and the socket-exception
			// handler gets the error. If that handler returns false for a non-null error, the
			// click callback is dropped before the default tip shows. The error is cleared after
			// the tip is shown.
			if(_tip != null && !_tip.tips.tipLock)
			{
				_tip.tips.tipLock = true ;
				if(!_netexception.OnException( _reconnect , _tip.tips.error ) && _tip.tips.error != null)
				{
					_tip.tips.onClick = null;
				}
				_tip.tips.ShowDefalut( _tip.tips.content , _tip.tips.onClick);
				_tip.tips.error = null;
			}
		}
	}
}
