/*
 * Drives the start-up login panel. Init finds the BtnJoin, BtnLogin, BtnServer and ServerAllList
 * children by name and wires their clicks, and Awake then hides all of them. Callers switch
 * between an SDK-login view, where only BtnLogin shows, and a join view, where BtnJoin shows and
 * the current-server button appears only when more than one remote exists. Clicking join with no
 * server URL opens the server list instead, and closing that list returns to the join view with
 * the current server filled in. Button clicks are forwarded to AppStartManager.Inst, which runs
 * the login and join flows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AppStart
{
    public class AppLogin : MonoBehaviour
    {
        private GameObject btnJoin;
        private GameObject btnLogin;

        private AppCurServer serverCur;
        private UIServerList serverLst;
        public bool isInit = false;
        public UIServerList ServerLst
        {
            get { return serverLst; }
        }

        private Callback<JoinType> onJoining;
        private bool _ex;

        void Awake()
        {
            Init();

            btnJoin.SetActive(false);
            btnLogin.SetActive(false);
            serverCur.gameObject.SetActive(false);
            serverLst.gameObject.SetActive(false);
        }

        /// <summary>
        /// 初始化装载
        /// </summary>
        public void Init()
        {
            // Init is reached from Awake and again from OnOpenSDKLoginUI, so this flag makes the
            // translation cache load and the child scan happen once per instance.
            if (isInit)
            {
                return;
            }

            isInit = true;
            LanguageCache.I.LoadCacheTextTranslate();
            PhonePlatformEvent.Firstlogin = true;
            // Only direct children are scanned, matched by exact name. The prefab must contain all
            // four children, because Awake and the show methods use these fields without null
            // checks.
            foreach (Transform t in transform)
            {
                if (t.name.Equals("BtnJoin"))
                {
                    btnJoin = t.gameObject;
                    UIEventListener.Get(btnJoin).onClick = OnClick;
                }
                else if (t.name.Equals("BtnLogin"))
                {
                    btnLogin = t.gameObject;
                    UIEventListener.Get(btnLogin).onClick = OnClick;
                }
                else if (t.name.Equals("BtnServer"))
                {
                    serverCur = t.GetComponent<AppCurServer>();
                    serverCur.onClick = OnOpenServerList;
                }
                else if (t.name.Equals("ServerAllList"))
                {
                    serverLst = t.GetComponent<UIServerList>();
                }
            }
        }

        public void OnOpenSDKLoginUI()
        {
            // Init runs first so the fields exist even if this is called before Awake; the isInit
            // guard turns a repeat call into an early return.
            Init();
            SetJoinBtnColor(Color.white);

            btnLogin.gameObject.SetActive(true);
            btnJoin.gameObject.SetActive(false);
            serverCur.gameObject.SetActive(false);

            UILabel text = btnLogin.GetComponentInChildren<UILabel>();
            if (text != null)
            {
                text.text = LanguageManager.GetText("29fc5eb1-3078-4e67-ab87-ddb6c824d987");
            }
        }

        public void OnOpenGameServerJoinUI()
        {
            SetJoinBtnColor(Color.white);

            btnLogin.gameObject.SetActive(false);
            btnJoin.gameObject.SetActive(true);
            // The current-server button shows only with two or more remotes. With a single remote
            // there is nothing to choose.
            serverCur.gameObject.SetActive(AppStartManager.Inst.remote.Count > 1);
            UILabel text = btnJoin.GetComponentInChildren<UILabel>();
            if (text != null)
            {
                text.text = LanguageManager.GetText("1bf70f35-975f-4300-88d6-9ead4409aab6");
            }
        }

        private void SetJoinBtnColor(Color color)
        {
            btnJoin.GetComponent<UISprite>().color = color;
        }

        private void OnClick(GameObject go)
        {
            string name = go.name;
            if (name.Equals("BtnJoin"))
            {
                // An empty URL on the current remote means no server is chosen yet. The list is
                // opened and a tip shown instead of starting the join.
                if (string.IsNullOrEmpty(AppStartManager.Inst.remote.curRemote.url))
                {
                    OnOpenServerList(null);
                    AppStartManager.Inst.tip.tips.ShowPopinfo("Please select a server.");
                    return;
                }
                AppStartManager.Inst.OnStartRunningJoinGameServer();
            }
            else if (name.Equals("BtnLogin"))
            {
                AppStartManager.Inst.OnStartRunningSDKLogin(null);
            }
        }

        public void OnOpenJoinGameUI()
        {
            OnOpenGameServerJoinUI();
            serverCur.SetData(AppStartManager.Inst.remote.curRemote);
        }

        public void OnOpenServerList(GameObject go)
        {
            // Reuses the join-view setup, then hides the join and current-server buttons so only
            // the list is visible. OnCloseServerList is handed to the list as its close callback.
            OnOpenGameServerJoinUI();

            btnJoin.gameObject.SetActive(false);
            serverCur.gameObject.SetActive(false);

            serverLst.ShowServerList(OnCloseServerList);
        }

        private void OnCloseServerList()
        {
            OnOpenJoinGameUI();
        }

        /// <summary>
        /// Pings each server in turn, yielding one frame at a time until that ping completes. It
        /// tracks the lowest ping time and its server, starting from the currently selected server.
        /// </summary>
        IEnumerator PingIP(List<ServerData> serverList)
        {
            int minPing = int.MaxValue;
            ServerData selectData = AppStartManager.Inst.server.SelectServer;
            if (serverList != null && serverList.Count > 0)
            {
                for (int i = 0; i < serverList.Count; i++)
                {
                    ServerData data = serverList[i];
                    Ping ping = new Ping(data.newServerIP);
                    while (!ping.isDone)
                    {
                        yield return null;
                    }
                    if (minPing > ping.time)
                    {
                        minPing = ping.time;
                        selectData = data;
                    }
                }
            }
        }

        private void HideUIServerCur()
        {
            // Only serverCur is checked; btnJoin is assumed to have been found by Init.
            if (serverCur != null)
            {
                serverCur.gameObject.SetActive(false);
                btnJoin.SetActive(false);
            }
        }

        public void Clear()
        {
            
        }

        public static GameObject Load(GameObject root)
        {
            // Instantiates the Resources prefab appstart/AppLoginRoot under root and returns the
            // new GameObject, not its AppLogin component.
            GameObject go = Resources.Load("appstart/AppLoginRoot", typeof(GameObject)) as GameObject;
            go = Instantiate(go) as GameObject;
            go.transform.parent = root.transform;
            go.transform.Reset();

            return go;
        }
    }
}
