/*
 * Handles leaving and re-entering the game session. Reconnect and Logout both go through
 * GotoGameServer, which stops the manager's coroutines, closes the TCP client, runs the chosen
 * callback, then disconnects Photon and logs out the running game data. LoadToLevelByName decides
 * from the current scene whether to fall back to the login scene or log in again and load
 * MainMenu. LogoutToLoginScene resets flags, windows and the start-up UI before loading
 * LoginScence. After login, GotoMainScene either starts the guide or loads MainMenu once, and the
 * static Reconnect_running flag marks a reconnect in progress across these steps.
 */
using ExitGames.Client.Photon;
using UnityEngine;
using CS;
using CSUI;
using CSUI.Core;
using CS.Net;
using System;
using AppStart;
using System.Net.Sockets;
using Broadcast;

    namespace AppStart
    {
        public class AppReconnect
        {
            public static bool Reconnect_running = false;
            public static bool Login_Finish = false;

            private MonoBehaviour _mono;
            private AppStartManager _mrg;
            private AppLogin _login;
            private AppProgressbar _bar;

            public void Init(AppStartManager mrg, AppLogin login, AppProgressbar bar)
            {
                // The manager is kept twice: as the coroutine host and as the AppStartManager
                // whose remote, bg and state are used.
                _mono = mrg;
                _mrg = mrg;
                _login = login;
                _bar = bar;
            }

            /// <summary>
            /// 重连
            /// </summary>
            public void Reconnect()
            {
                Reconnect_running = true;
                //获取回到哪个界面
                GotoGameServer(LoadToLevelByName);
            }

            /// <summary>
            /// 登出
            /// </summary>
            public void Logout()
            {
                Debug.Log("Logout >> ");
                GotoGameServer(LogoutToLoginScene);
            }

            public void GotoGameServer(Callback oncallback)
            {
                _mono.StopAllCoroutines();

                // The finally block runs the callback and the disconnect even when closing the TCP
                // client throws; such an exception is only logged.
                try
                {
                    CloseTcp();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                finally
                {
                    if (oncallback != null)
                    {
                        oncallback();
                    }
                    //disconnect Photon
                    if (PhotonNetwork.connectionStateDetailed == ClientState.Joined)
                    {
                        PhotonNetwork.LeaveRoom();
                    }
                    PhotonNetwork.Disconnect();
                    GameRunningData.Instance.Logout();
                    PhonePlatform.Inst.PlatformYYLeaveRoom("0");
                    AppStartManager.GC();
                }
            }

            public void Login()
            {
                Debug.Log(string.Format("[ Login Start{0}]", _mrg.remote.curRemote.url));
                // Connects to the login server with the current remote's IP and port; the URL is
                // only logged.
                string serverIP = _mrg.remote.curRemote.IP;
                int port = _mrg.remote.curRemote.port;
                Debug.Log(string.Format("[ Login End{0}]", serverIP));
                PhotonTool.clinet.Connect(serverIP, port, CS.ServerType.LoginServer);
            }

            public void LoginFinishCallback()
            {
                // Resets the reconnect counter and both flags, and hides the waiting indicator
                // that LoadToLevelByName shows.
                SocketExceptionHandle.Reconnect_count = 0;
                Login_Finish = false;
                Reconnect_running = false;
                _mrg.bg.waiting.SetActive(false);
            }

            public void CloseTcp()
            {
                // Queued net messages are dropped before the client is closed and its receive
                // buffer is cleared.
                NetMessageQ.Inst.Clear();
                PhotonTool.clinet.Close();
                PhotonTool.clinet.TcpReceive.Clear();
            }

            public void LoadToLevelByName()
            {
                string name = Application.loadedLevelName;
                switch (name)
                {
                    // From the login, role-creation and guide scenes, a reconnect goes back to
                    // login rather than to MainMenu.
                    case "LoginScence":
                    case "LandAndCreateRole":
                    case "GuideScene":
                        LogoutToLoginScene();
                        break;
                    case "MainMenu":
                    // Any other scene, MainMenu included, shows the waiting indicator, logs in
                    // again and loads MainMenu unless it is already the current scene.
                    default:
                        Reconnect_running = true;
                        if (_mrg.bg != null)
                        {
                            _mrg.bg.Close();
                            _mrg.bg.waiting.SetActive(true);
                        }
                        Login();
                        if (!name.Equals("MainMenu"))
                        {
                            Application.LoadLevel("MainMenu");
                        }
                        break;

                }
            }

            /// <summary>
            /// 回到登录界面
            /// </summary>
            public void LogoutToLoginScene()
            {
                PhotonNetwork.Disconnect();
                GameRunningData.Instance.Logout();
                // Both guide and MainMenu flags are reset so the next GotoMainScene starts fresh.
                isGuideInit = false;
                _loadMainMenu = false;
                Reconnect_running = false;
                PhoneEscapeHandle.Clear();
                UIManager.GetInstance().ClearAllWindow();
                _mrg.StopAllCoroutines();
                // State returns to DllFinish, then the manager is cleared and SDK login restarts
                // before the login scene loads.
                _mrg.state = AppState.DllFinish;

                if (_mrg.bg != null)
                {
                    _mrg.bg.gameObject.SetActive(true);
                    _mrg.bg.waiting.SetActive(false);
                    _mrg.bg.Init(false);
                }
                if (_login != null)
                {
                    _login.gameObject.SetActive(false);
                }
                if (_bar != null)
                {
                    _bar.link1.Hide();
                }
                _mrg.Clear();
                AppStartManager.Inst.OnStartRunningSDKLogin(null);
                AppStartManager.GC();
                Application.LoadLevel("LoginScence");
            }



        /// <summary>
        /// Set once GUIDE_INIT has been broadcast; LogoutToLoginScene clears it.
        /// </summary>
        bool isGuideInit = false;

        /// <summary>
        /// 检查是不是第一次跳转到主场景
        /// </summary>
        internal bool _loadMainMenu = false;
            public void GotoMainScene()
            {
                LoginFinishCallback();
                // The guide branch applies while the guide runs and the forced-guide step is below
                // the end step. There, GUIDE_INIT is broadcast only on the first call, and the
                // method returns without loading MainMenu.
                if (GuideManager.Inst.isGuideIng && GameProData.Inst().gameStepData.compelGuideStep < GameProData.Inst().gameStepData.guideEndStep)
                {
                    if (!isGuideInit)
                    {
                        isGuideInit = true;
                        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_INIT.ToString());
                    }
                    if (isGuideInit)
                    {
                        return;
                    }
                }
                else
                {
                    // MainMenu is loaded only once per session; LogoutToLoginScene and the server
                    // switch (TcpReceive.ReconnectionCallback) clear the flag.
                    if (!_loadMainMenu)
                    {                    
                        GameRunningData.Instance.LoadLevelAsync("MainMenu");
                        _loadMainMenu = true;
                    }

                }
            }
        }
    }
