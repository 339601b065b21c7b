/*
 * A persistent loading screen shown while a match map loads. AppInit finds the scene object,
 * initializes it and stores it as the shared instance. Init keeps the object across scene loads
 * and subscribes it to the game-load-start event. Show fills the background, tip and description
 * from the last room's map and mode. A coroutine then preloads sounds and bullet-hole sprites,
 * pauses the Photon message queue and starts the asynchronous map load. The progress bar advances
 * on a timer rather than on the load's real progress, and Hide resets it and releases what Show
 * acquired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Combat.Game;
using Broadcast;

public class LoadingScenceProgressManager : BaseWin
{
    /// <summary>
    /// Set only by AppInit. It stays null if the scene has no object named
    /// LoadingScenceProgressManager.
    /// </summary>
    private   static   LoadingScenceProgressManager   mInst;

    public UISprite Progress;
    public UILabel tipsLable;
    public UITexture bgTexture;
    public UILabel DesLabel;
    public UILabel ProgressLabel;
    public AudioClip letgo;

    private float TempProgress;
    private AsyncOperation async;

    public static LoadingScenceProgressManager Inst {
		get {
			return mInst;
		}
	}
    public static void AppInit()
    {
        GameObject LoadingProgressObj = GameObject.Find("LoadingScenceProgressManager");
        if (LoadingProgressObj != null)
        {
            LoadingScenceProgressManager LoadingProgressMonoL = LoadingProgressObj.GetComponent<LoadingScenceProgressManager>();
            LoadingProgressMonoL.Init();

            mInst = LoadingProgressMonoL;
        }
    }
    /// <summary>
    /// ¿ªÊ¼¼ÓÔØ³¡¾°
    /// </summary>
    public static void StartLoadingScence()
    {
        // The screen is shown before the intermediate scene is requested, so it is already visible
        // while that scene loads.
        Inst.OpenLoadingProgress(true);
        GameRunningData.Instance.LoadLevel("LoadingScenceProgressScence");
    }

    /// <summary>
    /// Íê³É¼ÓÔØ³¡¾°
    /// </summary>
    public static void FinishLoadingScence()
    {
        Inst.OpenLoadingProgress(false);
    }
    public override void  Init()
    {
        base.Init();

        // Keeps the screen alive across the level loads it covers; otherwise the map load would
        // destroy it.
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        SetProgressSlider(this.Progress, 0f);
        // Each GAME_LOAD_START notification shows the screen (true) or hides it (false).
        ModeNotify.Add<Boolean>(ModeEvent.GAME_LOAD_START, OpenLoadingProgress);
    }

    protected void OpenLoadingProgress(Boolean active)
    {
        if (active)
        {
            Show();
        }
        else
        {
            Hide();
        }
    }

    protected void Show()
    {
        AssetCache.Inst.GotoBattle();

        // The map row is looked up by the last room's map name, and the coroutine later loads a
        // level with that same name.
        XmlMap xmlMap = XmlsManager.Inst.xmlMap.getDataByScenceName(PhotonTool.lastRoomData.mapName);
        bgTexture.mainTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, xmlMap.loadmap);

        TempProgress = 0;
        tipsLable.text = string.Format("[c1d1de]{0}[-]", XmlsManager.Inst.tips.GetTip());
        // Pve rooms show the current mission as name-id, and other modes show the map's message.
        // The bracketed hex codes are NGUI colour tags.
        if (PhotonTool.lastRoomData.gameMode == "Pve")
        {
            Pvemission vPve = XmlsManager.Inst.pvemission.getDataById(PveMissionManager.CurMissionId);
            DesLabel.text = string.Format("[f5b339]{0}[-]", vPve.name + "-" + vPve.id);
        }
        else
        {
            DesLabel.text = string.Format("[f5b339]{0}[-]", xmlMap.msg);
        }
        // Hide releases this listener, so each Show is expected to be paired with a Hide.
        BroadcastMsg.Instance.AddListener<string>(MSG_HUD.BluetoothJoyNamesCallBack.ToString(), GetBluetoothJoyNamesCallback);

        tipsLable.gameObject.SetActive(true);
        DesLabel.gameObject.SetActive(true);
        SetProgressSlider(this.Progress, 0f);

        // Enabling the component lets Update advance the bar.
        this.enabled = true;
        this.gameObject.SetActive(true);

        CheckJoyType();
        StartCoroutine(loadScene());
    }

    protected void Hide()
    {
        // Disabling the component stops Update from advancing the bar. The coroutine re-enables
        // the labels that are disabled here.
        this.enabled = false;
        SetProgressSlider(this.Progress, 0f);
        tipsLable.enabled = false;
        DesLabel.enabled = false;
        ProgressLabel.enabled = false;
        this.gameObject.SetActive(false);

        // Releases the background material loaded in Show and the listener added there.
        Resources.UnloadAsset(bgTexture.material);
        BroadcastMsg.Instance.ReleaseListener<string>(MSG_HUD.BluetoothJoyNamesCallBack.ToString(), GetBluetoothJoyNamesCallback);
    }

    IEnumerator loadScene()
    {
        yield return new WaitForFixedUpdate();
       
        tipsLable.enabled = true;
        DesLabel.enabled = true;
        ProgressLabel.enabled = true;
        // An AudioSource is added the first time so PlayOneShot has one to play through. The
        // volume is the player's music setting.
        if (this.gameObject.audio == null)
        {
            this.gameObject.AddComponent<AudioSource>();
        }
        this.audio.PlayOneShot(letgo, SystemSetStaticData.PlayerSetMusic);

        this.Progress.gameObject.SetActive(true);

        if (PhotonTool.lastRoomData != null)
        {
            AssetCache.Inst.LoadAsset(AssetType.AUDIO, "wponsound");
            AssetCache.Inst.LoadAsset(AssetType.AUDIO, "man");
            AssetCache.Inst.LoadAsset(AssetType.AUDIO, "woman");
            // The modes listed here preload blast_mode, Inf and Vinf preload bio and bio_mode, and
            // any other mode gets only the three common sounds.
            if (PhotonTool.lastRoomData.gameMode == "Trb" || PhotonTool.lastRoomData.gameMode == "Gost" || PhotonTool.lastRoomData.gameMode == "Ttrb" || PhotonTool.lastRoomData.gameMode == "Gtrb" || PhotonTool.lastRoomData.gameMode == "Qua" || PhotonTool.lastRoomData.gameMode == "Tqua" || PhotonTool.lastRoomData.gameMode == "Anni" || PhotonTool.lastRoomData.gameMode == "Ganni" || PhotonTool.lastRoomData.gameMode == "Trb5v5")
            { AssetCache.Inst.LoadAsset(AssetType.AUDIO, "blast_mode"); }
            else if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
            {
                AssetCache.Inst.LoadAsset(AssetType.AUDIO, "bio");
                AssetCache.Inst.LoadAsset(AssetType.AUDIO, "bio_mode");
            }
            InitBulletHole();
        }
        // After a one-second pause, the Photon message queue is stopped and the peer is flagged as
        // loading before the level load starts. Incoming network messages are therefore not
        // dispatched while the map loads.
        yield return new WaitForSeconds(1f);
        PhotonNetwork.networkingPeer.SetLevelInPropsIfSynced(PhotonTool.lastRoomData.mapName);
        PhotonNetwork.isMessageQueueRunning = false;
        PhotonNetwork.networkingPeer.loadingLevelAndPausedNetwork = true;
        async = Application.LoadLevelAsync(PhotonTool.lastRoomData.mapName);
        yield return async;
    }

    void InitBulletHole()
    {
        // Each sprite under Prefabs/<bullet prefab type in lower case>/brick_hammer is stored in
        // BulletHoles under its name. A sprite whose name is already present replaces the earlier
        // one.
        Sprite[]    sprites = Resources.LoadAll<Sprite>("Prefabs/" + Pool.PrefabType.BULLET.ToString().ToLower() + "/brick_hammer");
        for (int i = 0; i < sprites.Length; i++)
        {
            AssetCache.Inst.BulletHoles[sprites[i].name] = sprites[i];
        }
    }

    void Update()
    {
        // The bar fills at 50% per second whatever the real load is doing, so it shows 60% after
        // 1.2 seconds and reaches 100% after 2 seconds.
        TempProgress += 0.5f * Time.deltaTime;
        if (TempProgress > 1)
        {
            TempProgress = 1;
        }
        SetProgressSlider(Progress, TempProgress);
        ProgressLabel.text = string.Format("{0}%", (Int32)(TempProgress * 100));
        if (async == null)
        {
            return;
        }
    }

    /// <summary>
    /// Sets fillAmount and a matching draw region. A value of 0.3 draws x from 0 to 0.3 normally,
    /// or from 0.7 to 1 when inverted. Values of 0.001 or less also disable the sprite, so a bar
    /// reset to 0 is hidden entirely.
    /// </summary>
    void SetProgressSlider(UISprite bar, float value)
    {
        bar.fillAmount = value;
        bar.drawRegion = bar.invert ? new Vector4(1f - bar.fillAmount, 0f, 1f, 1f) : new Vector4(0f, 0f, bar.fillAmount, 1f);
        bar.enabled = bar.fillAmount > 0.001f;
    }

    void CheckJoyType()
    {
        // Asks for Bluetooth controller names only when joystick use is on.
        if (VRManager._UseJoy)
            PhonePlatformEvent.PlatformGetBluetoothName();
    }

    void GetBluetoothJoyNamesCallback(string names)
    {
    }
}

/// <summary>
/// Holds a scene name, description, picture name and mode text for a loading screen. The name and
/// picture have default values.
/// </summary>
public class LodaingScenceData
{
    public string secenceName = "Map Dust2";
    public string scenceDes = string.Empty;
    public string scenceMiniPicName = "pic_background";
    public string modeStr = string.Empty;
}
