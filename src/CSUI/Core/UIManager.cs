using System;
using System.Collections.Generic;
using UnityEngine;

namespace CSUI.Core
{
    /// <summary>
    /// Opens the windows by HudType. A window's view is loaded once from Resources
    /// (UIResourceDefine.UIPrefabPath + windowPrefabPath[id]) under the root of its window type and
    /// kept; hiding only deactivates it, Return destroys it. A normal or nest window (Nest: titled in the top bar) whose show mode is HideOther or NeedBack
    /// hides the windows shown before it (not the fixed or locked ones) and records them in the back
    /// sequence; Return, or hiding it, shows them again. A popup stays over what is shown.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        private static UIManager instance;

        private Dictionary<HudType, UIBaseWindow> allWindows = new Dictionary<HudType, UIBaseWindow>();
        private Dictionary<HudType, UIBaseWindow> shownWindows = new Dictionary<HudType, UIBaseWindow>();
        private Stack<BackWindowSequenceData> backSequence = new Stack<BackWindowSequenceData>();

        private Transform uiRoot;
        private Camera uiCamera;
        private Transform normalWindowRoot;
        private Transform fixedWindowRoot;
        private Transform popUpWindowRoot;
        private Transform uiModelWidowRoot;
        private UITexture textureBg;
        private GameObject popUpInfo;

        public UIBaseWindow curShownNormalWindow = null;
        /// <summary>
        /// The window being shown or hidden right now.
        /// </summary>
        public HudType WilType = HudType.WindowID_Invaild;
        /// <summary>
        /// Asked first when the player goes back; returning true means the back press was used.
        /// </summary>
        public BoolDelegate onReturnOtherEvt;

        public static UIManager GetInstance()
        {
            if (instance == null)
            {
                GameObject go = new GameObject("UIRoot");
                go.layer = LayerMask.NameToLayer("UI");
                go.AddComponent<global::UIRoot>();
                instance = go.AddComponent<UIManager>();
                instance.InitRoots();
                DontDestroyOnLoad(go);
            }
            return instance;
        }

        private void InitRoots()
        {
            uiRoot = transform;

            GameObject cameraObj = new GameObject("Camera");
            GameUtility.AddChildToTarget(uiRoot, cameraObj.transform);
            uiCamera = cameraObj.AddComponent<Camera>();
            uiCamera.orthographic = true;
            cameraObj.AddComponent<global::UICamera>();

            textureBg = NewRoot("UITextureBg").gameObject.AddComponent<UITexture>();
            textureBg.gameObject.SetActive(false);
            normalWindowRoot = NewRoot("UINormalWindowRoot");
            fixedWindowRoot = NewRoot("UIFixedWindowRoot");
            popUpWindowRoot = NewRoot("UIPopUpWindowRoot");
            uiModelWidowRoot = NewRoot("UIModelWidowRoot");
            SetUITxuBackgroundDeful();
        }

        private Transform NewRoot(string name)
        {
            Transform root = new GameObject(name).transform;
            GameUtility.AddChildToTarget(uiRoot, root);
            GameUtility.ChangeChildLayer(root, uiRoot.gameObject.layer);
            return root;
        }

        public Transform UIRoot
        {
            get { return uiRoot; }
        }

        public Camera UICamera
        {
            get { return uiCamera; }
        }

        public Transform UIModelWidowRoot
        {
            get { return uiModelWidowRoot; }
        }

        public Transform GetTargetRoot(UIWindowType type)
        {
            if (type == UIWindowType.Fixed)
            {
                return fixedWindowRoot;
            }
            if (type == UIWindowType.PopUp)
            {
                return popUpWindowRoot;
            }
            return normalWindowRoot;
        }

        public void ShowWindow(HudType id, ShowWindowData showData = null)
        {
            ShowWindow(id, HudType.WindowID_Invaild, showData);
        }

        /// <summary>
        /// backType is where Return goes from this window (its preWindowID).
        /// </summary>
        public void ShowWindow(HudType id, HudType backType, ShowWindowData showData = null)
        {
            UIBaseWindow window = GetGameWindow(id);
            if (window != null && showData != null && showData.forceResetWindow)
            {
                DestroyWindow(id);
                window = null;
            }
            if (window == null)
            {
                window = LoadWindow(id);
                if (window == null)
                {
                    return;
                }
            }
            if (showData != null && showData.forceClearBackSeqData)
            {
                ClearBackSequence();
            }
            if (backType != HudType.WindowID_Invaild)
            {
                window.preWindowID = backType;
            }

            if (IsNormal(window) && window != curShownNormalWindow)
            {
                UIWindowShowMode mode = window.windowData.showMode;
                if (mode == UIWindowShowMode.HideOther || mode == UIWindowShowMode.NeedBack)
                {
                    HideOthers(window);
                }
                curShownNormalWindow = window;
            }
            RealShowWindow(id, window, showData != null ? showData.contextData : null);
        }

        private static bool IsNormal(UIBaseWindow window)
        {
            return window.windowData.windowType == UIWindowType.Normal || window.windowData.windowType == UIWindowType.Nest;
        }

        private void HideOthers(UIBaseWindow window)
        {
            BackWindowSequenceData sequence = new BackWindowSequenceData();
            sequence.hideTargetWindow = window;
            sequence.backShowTargets = new List<HudType>();
            foreach (KeyValuePair<HudType, UIBaseWindow> pair in new List<KeyValuePair<HudType, UIBaseWindow>>(shownWindows))
            {
                UIBaseWindow other = pair.Value;
                if (other == window || other.IsLock || other.windowData.windowType == UIWindowType.Fixed)
                {
                    continue;
                }
                sequence.backShowTargets.Add(pair.Key);
                RealHideWindow(pair.Key, other, null);
            }
            if (sequence.backShowTargets.Count > 0)
            {
                backSequence.Push(sequence);
            }
        }

        private UIBaseWindow LoadWindow(HudType id)
        {
            string prefabName;
            if (!UIResourceDefine.windowPrefabPath.TryGetValue(id, out prefabName))
            {
                Debug.LogError("UIManager: no prefab for window " + id);
                return null;
            }
            GameObject prefab = Resources.Load(UIResourceDefine.UIPrefabPath + prefabName) as GameObject;
            if (prefab == null)
            {
                Debug.LogError("UIManager: can't load " + UIResourceDefine.UIPrefabPath + prefabName);
                return null;
            }
            GameObject obj = Instantiate(prefab) as GameObject;
            obj.name = prefabName;
            UIBaseWindow window = obj.GetComponent<UIBaseWindow>();
            if (window == null)
            {
                Debug.LogError("UIManager: " + prefabName + " has no UIBaseWindow");
                Destroy(obj);
                return null;
            }
            window.InitWindowOnAwake();
            GameUtility.AddChildToTarget(GetTargetRoot(window.windowData.windowType), obj.transform);
            obj.SetActive(false);
            allWindows[id] = window;
            return window;
        }

        private void RealShowWindow(HudType id, UIBaseWindow window, BaseWindowContextData contextData)
        {
            WilType = id;
            window.SetBaseWindowContextData(contextData);
            bool opened = !shownWindows.ContainsKey(id);
            shownWindows[id] = window;
            if (opened)
            {
                window.ShowWindow();
            }
            if (window.windowData.colliderMode == UIWindowColliderMode.TextureBg)
            {
                SetUITxuBG(window.windowData.TxbgName);
            }
            ShowTextureBg();
            if (opened)
            {
                EventDispatcher.GetInstance().MainEventManager.TriggerEvent("event_open_HudType", id);
            }
        }

        private void RealHideWindow(HudType id, UIBaseWindow window, Action onComplete)
        {
            WilType = id;
            shownWindows.Remove(id);
            if (curShownNormalWindow == window)
            {
                curShownNormalWindow = null;
            }
            window.HideWindow(onComplete);
            ShowTextureBg();
            EventDispatcher.GetInstance().MainEventManager.TriggerEvent("event_closen_HudType", id);
        }

        /// <summary>
        /// Hides the window; the windows it hid when it was shown are shown again.
        /// </summary>
        public void HideWindow(HudType id, Action onComplete = null)
        {
            UIBaseWindow window;
            if (!shownWindows.TryGetValue(id, out window))
            {
                return;
            }
            RealHideWindow(id, window, onComplete);
            if (backSequence.Count > 0 && backSequence.Peek().hideTargetWindow == window)
            {
                ShowBackTargets(backSequence.Pop());
            }
        }

        private void ShowBackTargets(BackWindowSequenceData sequence)
        {
            foreach (HudType backId in sequence.backShowTargets)
            {
                UIBaseWindow back = GetGameWindow(backId);
                if (back == null)
                {
                    continue;
                }
                if (IsNormal(back))
                {
                    curShownNormalWindow = back;
                }
                RealShowWindow(backId, back, null);
            }
        }

        /// <summary>
        /// Goes back from the current normal window, which is destroyed: to its preWindowID when it has
        /// one, else to the windows it hid. Returns false when there is nothing to go back from.
        /// </summary>
        public bool ReturnWindow()
        {
            UIBaseWindow window = curShownNormalWindow;
            if (window == null)
            {
                return false;
            }
            if (window.RunCustomReturnLogic())
            {
                return true;
            }
            HudType id = IdOf(window);
            HudType preId = window.preWindowID;
            if (preId != HudType.WindowID_Invaild && preId != id)
            {
                if (backSequence.Count > 0 && backSequence.Peek().hideTargetWindow == window)
                {
                    backSequence.Pop();
                }
                RealHideWindow(id, window, null);
                ShowWindow(preId);
            }
            else
            {
                HideWindow(id);
            }
            DestroyWindow(id);
            return true;
        }

        private HudType IdOf(UIBaseWindow window)
        {
            foreach (KeyValuePair<HudType, UIBaseWindow> pair in allWindows)
            {
                if (pair.Value == window)
                {
                    return pair.Key;
                }
            }
            return window.GetID;
        }

        /// <summary>
        /// The window that a window opened now should return to: the current normal window.
        /// </summary>
        public HudType GetBackSequence()
        {
            if (curShownNormalWindow != null)
            {
                return IdOf(curShownNormalWindow);
            }
            return HudType.WindowID_Invaild;
        }

        public void ClearBackSequence()
        {
            backSequence.Clear();
        }

        /// <summary>
        /// The loaded window of that type, shown or hidden, or null.
        /// </summary>
        public UIBaseWindow GetGameWindow(HudType id)
        {
            UIBaseWindow window;
            if (allWindows.TryGetValue(id, out window) && window != null)
            {
                return window;
            }
            allWindows.Remove(id);
            return null;
        }

        public T GetGameWindowScript<T>(HudType id) where T : UIBaseWindow
        {
            return GetGameWindow(id) as T;
        }

        public Dictionary<HudType, UIBaseWindow> GetShownWindows()
        {
            return shownWindows;
        }

        /// <summary>
        /// Destroys every loaded window and forgets the back sequence.
        /// </summary>
        public void ClearAllWindow()
        {
            foreach (HudType id in new List<HudType>(allWindows.Keys))
            {
                DestroyWindow(id);
            }
            shownWindows.Clear();
            backSequence.Clear();
            curShownNormalWindow = null;
            ShowTextureBg();
        }

        private void DestroyWindow(HudType id)
        {
            UIBaseWindow window;
            if (allWindows.TryGetValue(id, out window))
            {
                allWindows.Remove(id);
                shownWindows.Remove(id);
                if (curShownNormalWindow == window)
                {
                    curShownNormalWindow = null;
                }
                if (window != null)
                {
                    window.DestroyWindow();
                }
            }
        }

        /// <summary>
        /// Hides every window but the fixed ones, forgets the back sequence and shows the main menu.
        /// </summary>
        public void ToMainMenu()
        {
            backSequence.Clear();
            foreach (KeyValuePair<HudType, UIBaseWindow> pair in new List<KeyValuePair<HudType, UIBaseWindow>>(shownWindows))
            {
                if (pair.Value.windowData.windowType != UIWindowType.Fixed)
                {
                    RealHideWindow(pair.Key, pair.Value, null);
                }
            }
            ShowWindow(HudType.WinMainMenu);
        }

        /// <summary>
        /// linkAddr is a web address, or a HudType name followed by the window's parameters, split
        /// by '|' (e.g. "WinGuild|3"). The callback runs before the window opens; the window gets the
        /// whole split link in GoTo.
        /// </summary>
        public void GoTo(string linkAddr, Callback callback)
        {
            if (linkAddr.Contains("http") || linkAddr.Contains("www."))
            {
                Application.OpenURL(linkAddr);
                return;
            }
            string[] linkStrs = linkAddr.Split('|');
            if (linkStrs.Length == 0 || !Enum.IsDefined(typeof(HudType), linkStrs[0]))
            {
                return;
            }
            HudType id = (HudType)Enum.Parse(typeof(HudType), linkStrs[0]);
            if (callback != null)
            {
                callback();
            }
            ShowWindow(id);
            UIBaseWindow window = GetGameWindow(id);
            if (window != null)
            {
                window.GoTo(linkStrs);
            }
        }

        /// <summary>
        /// The background texture shown behind the normal windows.
        /// </summary>
        public UITexture GetUITexture()
        {
            return textureBg;
        }

        /// <summary>
        /// path is a texture under Resources, e.g. "Txus/UITexs/pic_drone_bg".
        /// </summary>
        public void SetUITxuBG(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            textureBg.mainTexture = Resources.Load(path, typeof(Texture)) as Texture;
        }

        /// <summary>
        /// name is a texture in Txus/UITexs/.
        /// </summary>
        public void SetUITxuBackground(string name)
        {
            SetUITxuBG("Txus/UITexs/" + name);
        }

        public void SetUITxuBackgroundDeful()
        {
            SetUITxuBG(new WindowData().TxbgName);
        }

        /// <summary>
        /// The background texture is shown while the current normal window asks for it.
        /// </summary>
        public void ShowTextureBg()
        {
            bool show = curShownNormalWindow != null && curShownNormalWindow.windowData.colliderMode == UIWindowColliderMode.TextureBg;
            textureBg.gameObject.SetActive(show);
        }

        /// <summary>
        /// Puts the floating notice view (Hud/PopUpInfo) over the popups once.
        /// </summary>
        public void AddPopUpInfo()
        {
            if (popUpInfo != null)
            {
                return;
            }
            GameObject prefab = Resources.Load(UIResourceDefine.UIPrefabPath + "PopUpInfo") as GameObject;
            if (prefab != null)
            {
                popUpInfo = Instantiate(prefab) as GameObject;
                GameUtility.AddChildToTarget(popUpWindowRoot, popUpInfo.transform);
            }
        }
    }
}
