/*
 * Handles a popup where the player types an activation code. The input is cut to 16 characters on
 * submit, then sent as request 7843 together with the player ID. The window listens for reply 7844
 * from the moment it wakes until it is destroyed. A result of 0 marks the player as activated,
 * shows the success tip and closes the window. Any other result shows the failure tip.
 */
using System.Collections.Generic;
using UnityEngine;
using CSUI.Core;

public class WinActivationcodePanel : UIBaseWindow {

    public UIInput putCode;//VR激活码输入

    public GameObject CloseBtn;
    public GameObject CancelBtn;
    public GameObject OkBtn;

    public void CheckLimitLengthOnSubmit()
    {
        int len = 0;
        // checkStrLengthLimit cuts the input to 16, which keeps it within the 32-character buffer
        // that NetSendActiveVR writes.
        putCode.value = GameStaticData.checkStrLengthLimit(putCode.value, 16, out len);
        // Resets the text colour after the value has been rewritten.
        putCode.activeTextColor = Color.white;
    }

    public  void InvokeCodeCallback()
    {
        string str = putCode.value;
        // An empty or null input sends nothing.
        if (!string.IsNullOrEmpty(str))
        {
            new NetSendActiveVR(str);
        }
    }

    public override void InitWindowOnAwake()
    {
        windowID = HudType.winActivationcode;
       
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.TxbgName = string.Empty;
        base.InitWindowOnAwake();
        Init();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }
    void Close()
    {
        CSUI.Core.UIManager.GetInstance().HideWindow(GetID);
    }
    public void InvokeonClose()
    {
        Close();
    }
    private void Init()
    {
        // The listener is registered once from InitWindowOnAwake and released in OnDestroy, not on
        // show and hide, so replies still arrive while the window is hidden.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(7844.ToString(), OnReceiveActiveVR);
    }
    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(7844.ToString(), OnReceiveActiveVR);
    }

    private void OnReceiveActiveVR(MsgBase msg)
    {
        CS.Net.Reveive.MsgPlayerActiveVR data = msg as CS.Net.Reveive.MsgPlayerActiveVR;
        if (data.result == 0)
        {
            GameProData.Inst().player.me.activeVR = true;
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.VR_TIP_ACTIVEVRSUCCESS));
            Close();
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.VR_TIP_ACTIVEVRFAIL));
        }
    }
}

/// <summary>
/// Builds and sends the activation request as soon as it is constructed, so creating an instance is
/// the whole call.
/// </summary>
internal class NetSendActiveVR
{
    string strActiveCode;
    public NetSendActiveVR(string strActiveCode)
    {
        this.strActiveCode = strActiveCode;
        CS.Net.NetBitStream _bs = new CS.Net.NetBitStream();
        _bs.BeginWrite(7843);
        // Fixed 32-char field: the code fills the start, and the rest stays '\0'. A code longer
        // than 32 characters would make CopyTo throw.
        char[] _active_code = new char[32];
        strActiveCode.CopyTo(0, _active_code, 0, strActiveCode.Length);
        _bs.WriteInt(GameProData.Inst().player.me.playerID);
        _bs.WriteCharArray(new string(_active_code));
        _bs.EncodeHeader();
        PhotonTool.clinet.Send(_bs, 0);
    }
}
