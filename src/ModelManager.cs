/*
 * Lives on a scene object and picks the mode model for the room's game mode: it creates a
 * BasicModelControl subclass, initialises it, and then forwards per-frame updates, Photon stream
 * reads and player disconnects to it. It also listens for the PlayAudio fight event, sending the
 * named clip to either the UI sound or the background sound. Init must run first: Update and the
 * forwarders do nothing while the model is null.
 */
using System;
using UnityEngine;


public class ModelManager : MonoDebug
{
    /// <summary>
    /// 模式不同 继承自己不同的模式类
    /// </summary>
    public BasicModelControl model;

    public void Init()
    {
        // Without room data, no model is created and no audio listener is added.
        if (PhotonTool.lastRoomData == null)
        {
            return;
        }
        string tmp = PhotonTool.lastRoomData.gameMode;
        // The mode string is stored as the last game mode before a model is chosen.
        GameProData.Inst().LastGameMode = tmp;
        // Several mode names share a class: the shooting variants, Tquat and Quat all use
        // ModelAth, while Qua, Trb and Trb5v5 use ModelTrb.
        switch (tmp)
        {
            case "Ath":
            case "Sn":
            case "Sa":
            case "Gr":
            case "Pis":
            case "Wl":
            case "GAth":
            case "Gun":
                this.model = new ModelAth();
                break;
            case "Gunking":
                this.model = new ModeGunking();
                break;
            case "Person":
                this.model = new ModePerson();
                break;
            case "Inf":
                this.model = new ModelInf();
                break;
            case "Tr":
                this.model = new ModelTr();
                break;
            case "Qua":
                this.model = new ModelTrb();
                break;
            case "Tquat":
                this.model = new ModelAth();
                break;
            case "Quat":
                this.model = new ModelAth();
                break;
            case "Trb":
            case "Trb5v5":
                this.model = new ModelTrb(); //练靶场
                break;
            case "Guide":
                this.model = new ModeGuide();
                break;
            case "Bot":
                this.model = new ModelBOT();
                break;
            case "Pve":
                this.model = new ModelPve();//pve 任务
                break;
        }

        this.model.Init();

        // Only infection mode starts its background music here, and only when the model names a
        // track.
        if (tmp == "Inf")
        {
            if (this.model.backgroundSoundName != string.Empty)
            {
                NewRoom.RoomManager.Inst.audiolst.PlayBgMusic(this.model.backgroundSoundName);
            }
        }

        FightEventManager.Instance.AddListener(FightEventDefine.PlayAudio, PlayBackGroundAudio);
    }

    #region Unity apis
    void Update()
    {
        // Model updates pause while time scale is below 0.5.
        if (Time.timeScale < 0.5f)
        {
            return;
        }

        if (this.model == null)
        {
            return;
        }

        this.model.Update();
    }

    void OnDestroy()
    {
        // Teardown runs close, destroy, then clear, before the audio listener is released.
        if (this.model != null)
        {
            this.model.OnClose();
            this.model.OnDestroy();
            this.model.Clear();
        }

        FightEventManager.Instance.ReleaseListener(FightEventDefine.PlayAudio, PlayBackGroundAudio);
    }
    #endregion

    public void PlayBackGroundAudio(object[] data)
    {
        
        // Slot 0 is the clip name, and an empty name does nothing. A payload with more than one
        // entry plays as a UI sound, as ModelInf's two-element dispatches do. A single entry
        // replaces the background sound.
        var clipName = data[0].ToString();
        if (clipName == string.Empty)
        {
            return;
        }
        AudioClip clip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, clipName) as AudioClip;

        if (NewRoom.RoomManager.Inst.audiolst != null)
        {
            if (data.Length > 1)
            {
                NewRoom.RoomManager.Inst.audiolst.PlayUISoundHot(clipName,1);
            }
            else
            {
                NewRoom.RoomManager.Inst.audiolst.PlayBackgroundSound(clipName);
            }

        }
    }

    void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        try
        {
            if (this.model != null)
            {
                // The model is told first, then the player is removed from the shared fight player
                // list.
                this.model.OnPlayerLeaveRoom(new object[] { player });
            }

            Fighting.FightPlayerDataManager.Inst.RemoveFromPlayerList(player.ID);
        }
        catch (Exception e)
        {
            // Any error is rethrown with the connection state added to the message.
            throw new Exception(" Disconnected: " + PhotonNetwork.connectionState + " ; " + e.ToString());
        }

    }

    public void OnPhotonRead(PhotonStream stream, PhotonMessageInfo info)
    {
        if (this.model != null)
        {
            this.model.OnPhotonRead(stream, info);
        }
    }
}
