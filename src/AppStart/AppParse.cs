/*
 * Runs the resource stage of start-up and animates its progress bar. ParseXmlResources initialises
 * shaders, equipment, XML tables and crosshair styles once. StartPrestrainLoading walks the
 * Preload list one asset at a time: each load's callback starts the next load and caches the asset
 * so it is not unloaded. Progress is eased: each loaded asset raises a target, and the
 * loopProgressbar coroutine moves the shown value toward it every fixed update and pushes it to
 * AppStartManager. When the list ends, the static isResourceComplete setter switches the app state
 * to ParseResourceFinish, and any later StartPrestrainLoading call just reports completion.
 */
using System;
using System.Collections;
using System.Text;
using AppStart;
using AssetLoader;
using UnityEngine;

namespace AppStart
{
    public class AppParse
    {
        public static bool startJoin = false;
        private float _curDelta;
        private float _curProgress;
        private float _MaxProgress;
        private static bool _isResourceComplete;
        long tick = 0;

        /// <summary>
        /// Static, so completion is shared by every AppParse instance and survives Clear.
        /// </summary>
        public static bool isResourceComplete
        {
            get { return _isResourceComplete; }
            private set
            {
                _isResourceComplete = value;
                if (_isResourceComplete)
                {
                    AppStartManager.Inst.state = AppState.ParseResourceFinish;
                }
            }
        }

        private bool _isParsing;
        private bool _isFinish;
        private MonoBehaviour _mono;
        private Callback onPrestrain;
        public Callback on;

        private Preload preload = new Preload();
        private StringBuilder sb = new StringBuilder();

        private int systemMemorySize = 1000;

        public bool isFinish
        {
            get { return _isFinish; }
        }

        public void Init(MonoBehaviour mono)
        {
            _mono = mono;
        }

        public void Clear()
        {
            _isFinish = false;
            _isParsing = false;
        }

        public void ParseXmlResources()
        {
            // Either flag stops a second run; Clear resets both.
            if (_isFinish || _isParsing)
            {
                return;
            }
            // Sets the first target to 0.1 + 0.1 × 0.9 = 0.19 before the coroutine starts easing
            // toward it.
            CalculateAnimDelta(0.1f);
            _mono.StartCoroutine(loopProgressbar());
          
            ShaderManager.Inst.InitParseShader();
            EquipTool.Init();
            XmlsManager.Inst.Initialization();
			CrosshairStyle.Load ();
            _isFinish = true;
            _isParsing = true;
        }

        public void LoadIconAtlas()
        {
        }

        private void SyncLoadAssetCallback(AssetType type, string name, UnityEngine.Object obj)
        {
            AssetCache.Inst.AddUIAtlas(obj.name, ((UnityEngine.GameObject)obj).GetComponent<UIAtlas>());
        }

        public void StartPrestrainLoading(Callback onPrestrain)
        {
            systemMemorySize = SystemInfo.systemMemorySize;
            tick = System.DateTime.UtcNow.Ticks;
            if (isResourceComplete)
            {
                AppStartManager.Inst.state = AppState.ParseResourceFinish;
                if (onPrestrain != null)
                {
                    onPrestrain();
                }
                return;
            }

            this.onPrestrain = onPrestrain;
            // Stops every coroutine on the host, including a progress loop started by
            // ParseXmlResources, before starting a fresh one. This leaves only one loop driving
            // the bar.
            _mono.StopAllCoroutines();
            _mono.StartCoroutine(loopProgressbar());
            PreloadAssetRunning();
        }

        private void PreloadAssetRunning()
        {
            preload.Load();
            // Calling the callback with no asset and progress 1 starts the chain by taking the
            // first Preload entry.
            PreloadAssetCallback(AssetType.NONE, null, null, 1f);
        }

        private void PreloadAssetCallback(AssetType type, string name, UnityEngine.Object obj, float progress)
        {
            if (obj != null)
            {
                AddToNotUnloadCache(type, name, obj);
                if (type == AssetType.GAMEOBJECT)
                {

                    // Only assets with these five names are registered as UI atlases, in addition
                    // to being cached.
                    if (name.Equals("icon") || name.Equals("wpon") || name.Equals("wpo2") || name.Equals("rank") || name.Equals("maps"))
                    {
                        AssetCache.Inst.AddUIAtlas(obj.name, ((UnityEngine.GameObject)obj).GetComponent<UIAtlas>());
                    }
                }
            }
            // A partial progress report only caches the asset. The next entry is fetched only once
            // a report reaches 1.
            if (progress < 1) return;

            if (preload.HasNext)
            {
                AppStart.Version.Version v = preload.Next;
                // A cached entry skips loading and recurses straight to the next entry, so a run
                // of cached entries is handled within one call stack.
                if (AssetCache.Inst.IsContanier(v.type, v.name))
                {
                    PreloadAssetCallback(v.type, v.name, null, 1f);
                }
                else
                {
                    AssetCache.Inst.AyncLoadAssetByGroup(v.type, v.name, PreloadAssetCallback);
                }
            }
            else
            {
                //预加载资源解析完成之后，操作UI进度条
                sb.Remove(0, sb.Length);
                isResourceComplete = true;
                if (onPrestrain != null)
                {
                    onPrestrain();
                }
            }
        }

        private void AddToNotUnloadCache(AssetType type, string name, UnityEngine.Object obj)
        {
            // Example: with current 3 and count 10, the target becomes 0.1 + 0.3 × 0.9 = 0.37. The
            // next line then lifts the shown value to at least that target.
            CalculateAnimDelta(preload.current * 1f / preload.count);
            _curProgress = _MaxProgress > _curProgress ? _MaxProgress : _curProgress;
            AssetCache.Inst.AddToNotUnloadCache(type, name, obj);
        }

        public IEnumerator loopProgressbar()
        {
            float time = 0f;
            // The loop ends when the shown value reaches 1 or the app reaches TotalFinish.
            while (_curProgress < 1f && AppStartManager.Inst.state != AppState.TotalFinish)
            {
                // After 30 s of waiting on the game server the socket is closed and a timeout tip
                // is shown. Time counts only while waiting on the game server.
                if (AppStartManager.Inst.state == AppState.GameServerReceiveing) time += Time.deltaTime;
                if (AppStartManager.Inst.state == AppState.GameServerReceiveing && time > 30f)
                {
                    AppStartManager.Inst.reconnect.CloseTcp();
                    AppStartManager.Inst.SetTipContent(System.Net.Sockets.SocketError.TimedOut, LanguageManager.GetText(LanguageKey.GAME_TIP_NETEXCEPTION_5));
                    yield break;
                }

                // The shown value only climbs while below the target and is not clamped, so it may
                // pass the target by one frame's step.
                if (_curProgress < _MaxProgress)
                    _curProgress += Time.deltaTime * _curDelta;

                AppStartManager.Inst.SetProgressbar(_curProgress, content);
                yield return AyncLoader.waitForFixedUpdate;
            }
        }

        string content;
        
        int totalrecord = 0;
        private void CalculateAnimDelta(float max)
        {
            _MaxProgress = 0.1f + max * 0.9f;
            // The delta is per second, so the bar closes the gap in about 2.5 s; a target below
            // the current value gives 0. Example: current 0.19 and max 0.5 give a target of 0.55,
            // so the delta is (0.55 − 0.19) / 2.5 = 0.144 per second.
            _curDelta = _MaxProgress - _curProgress < 0f ? 0f : (_MaxProgress - _curProgress) / 2.5f;
        }

        private void Log(string title)
        {
        }

        private void OnFinish()
        {
            _isFinish = true;
            AssetLoader.Asset.UnloadUnusedAssets();
            AssetLoader.Asset.GC();
        }

    }
}
