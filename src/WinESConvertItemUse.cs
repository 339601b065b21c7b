/*
 * Pop-up form for redeeming the item in GameProData.itemIdToUse, collecting name, phone, QQ,
 * address and mail, prefilled from PlayerPrefs. Confirm checks that every field is filled and
 * within length limits, then sends NetSendESConvertReward, and the window stays open after
 * sending. A success reply to UD_ESConvertReward saves the fields, closes the window and shows a
 * tip with the item name, while a failure only queues an error message. Closing the window also
 * saves whatever was typed.
 */
using UnityEngine;
using CSUI.Core;
using Broadcast;

public class WinESConvertItemUse : UIBaseWindow {
    public UIInput inputName;

    public UIInput inputPhone;

    public UIInput inputQQ;

    public UIInput inputAdress;

    public UIInput inputMail;

    public UILabel txtTip;

    /// <summary>
    /// PlayerPrefs keys for the five fields, read by Init through GetSavedVal and written by
    /// SaveVal.
    /// </summary>
    const string KeyName = "esconvert_name";

    const string KeyPhone = "esconvert_phone";

    const string KeyQQ = "esconvert_qq";

    const string KeyAdress = "esconvert_adress";

    const string KeyMail = "esconvert_mail";

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinESConvertItem;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        base.InitWindowOnAwake();
        // When the component sits on an object named Win, it moves itself to the grandparent: the
        // HudBase there is replaced by a new instance, the input and tip references are copied,
        // Init runs on the new instance, and this one is destroyed.
        if (name == "Win")
        {
            GameObject obj = transform.parent.parent.gameObject;
            HudBase hudBase = obj.GetComponent<HudBase>();
            DestroyImmediate(hudBase);
            WinESConvertItemUse hudData = obj.AddComponent<WinESConvertItemUse>();
            hudData.inputName = inputName;
            hudData.inputPhone = inputPhone;
            hudData.inputQQ = inputQQ;
            hudData.inputAdress = inputAdress;
            hudData.inputMail = inputMail;
            hudData.txtTip = txtTip;
            hudData.Init();
            DestroyImmediate(this);
        }
    }



    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        inputName.value = GetSavedVal(KeyName);
        inputPhone.value = GetSavedVal(KeyPhone);
        inputQQ.value = GetSavedVal(KeyQQ);
        inputAdress.value = GetSavedVal(KeyAdress);
        inputMail.value = GetSavedVal(KeyMail);

        // Both buttons are restyled by path under Root/Win with new sprites and label colours.
        UISprite btnClose = base.gameObject.GetComponentInChildByPath<UISprite>("Root/Win/BtnClose");
        btnClose.spriteName = "comm_1_btn_blue_S";
        UILabel closelabel = base.gameObject.GetComponentInChildByPath<UILabel>("Root/Win/BtnClose/Label");
        closelabel.color = new Color32(12, 49, 99, 255);

        UISprite btnComfirm = base.gameObject.GetComponentInChildByPath<UISprite>("Root/Win/BtnComfirm");
        btnComfirm.spriteName = "comm_1_btn_yellow_S";
        UILabel comfirmlabel = base.gameObject.GetComponentInChildByPath<UILabel>("Root/Win/BtnComfirm/Label");
        comfirmlabel.color = new Color32(77, 44, 8, 255);

        // Only direct children of Root/Win named BtnClose or BtnComfirm get click handlers, and
        // only when they carry a UIButton.
        foreach (Transform item in GTool.GetTransformInChildByPathSimple(base.gameObject, "Root/Win"))
        {
            if (item.name == "BtnClose")
            {
                UIButton closeButton = item.GetComponent<UIButton>();
                if (closeButton != null)
                {
                    closeButton.onClick.Add(new EventDelegate(OnClick_Close));
                }
            }
            else if (item.name == "BtnComfirm")
            {
                UIButton comfirmButton = item.GetComponent<UIButton>();
                if (comfirmButton != null)
                {
                    comfirmButton.onClick.Add(new EventDelegate(OnClick_Comfirm));
                }
            }
        }

        Uibase item1 = new Uibase();
        EquipTool.GetUIBaseByID(GameProData.Inst().itemIdToUse, ref item1);
        // If the item lookup leaves item1 null, the tip shows the raw item id instead of a name.
        if (item1 != null)
        {
            txtTip.text = string.Format(LanguageManager.GetText(LanguageKey.WINESPORTS_ESCONVERT_TIP), item1.name);
        }
         else
        {
            txtTip.text = string.Format(LanguageManager.GetText(LanguageKey.WINESPORTS_ESCONVERT_TIP), GameProData.Inst().itemIdToUse);
        }

        BroadcastMsg.Instance.AddListener<MsgBase>(((int)ProtoIDs.UD_ESConvertReward).ToString(), OnReceiveConvertReward);
    }
    public void OnDestroy()
    {
        // The listener is added only by Init, which the copy on the object named Win never runs,
        // so that copy skips the release keyed by the same id.
        if (this.name != "Win")
        {
            BroadcastMsg.Instance.ReleaseListener(((int)ProtoIDs.UD_ESConvertReward).ToString());
        }
    }

    private void OnReceiveConvertReward(MsgBase arg1)
    {
        MsgESConvertReward msg = arg1 as MsgESConvertReward;

        Debug.LogError("OnReceiveConvertReward,"+msg.result);
        // result 0 means success; the fields are saved only then or on closing, so the next
        // opening prefills them.
        if (msg.result == 0)
        {
            SaveVal();//收取成功将信息记录下
            Close();
            // 使用道具成功 
            Uibase item1 = new Uibase();
            EquipTool.GetUIBaseByID(msg.itemId, ref item1);
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DEFAULT, new object[]{
                string.Format(LanguageManager.GetText(LanguageKey.WINESPORTS_ESCONVERT_REWARDSUCCESS), item1.name)
            }, null, null);

        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESCONVERT_ERROR));
        }
    }

    private string GetSavedVal(string keyName)
    {
        string retVal = string.Empty;
        if (PlayerPrefs.HasKey(keyName))
        {
            retVal = PlayerPrefs.GetString(keyName);
        }

        return retVal;
    }

    #region 按钮
    public void OnClick_Close()
    {
        // Saving on close keeps partly typed values for the next opening, even when nothing was
        // submitted.
        SaveVal();
        Close();
    }

    private void Close()
    {
        UIManager.GetInstance().HideWindow(GetID, null);//关闭话窗口
    }

    public void OnClick_Comfirm()
    {
        // Empty fields are checked before lengths, so a form with both problems shows only the
        // empty-field message.
        if (string.IsNullOrEmpty(inputName.value) || string.IsNullOrEmpty(inputPhone.value) || string.IsNullOrEmpty(inputQQ.value) || string.IsNullOrEmpty(inputAdress.value) || string.IsNullOrEmpty(inputMail.value))
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESCONVERT_INPUTERROR));
        }
        else if (CheckLength())
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESCONVERT_INPUTERRORTOOLONG));
        }
        else
        {
            new NetSendESConvertReward(GameProData.Inst().itemIdToUse, inputName.value, inputPhone.value, inputQQ.value, inputAdress.value, inputMail.value);
        }
    }

    private bool CheckLength()
    {
        bool retVal = false;
        // Limits: name and mail 50 characters, address 100, phone and QQ 20; a 21-character phone,
        // for example, returns true and blocks sending.
        if (inputName.value.Length > 50 || inputMail.value.Length > 50 || inputAdress.value.Length > 100 || inputPhone.value.Length > 20 || inputQQ.value.Length > 20)
        {
            retVal = true;
        }
        return retVal;
    }

    private void SaveVal()
    {
        PlayerPrefs.SetString(KeyName, inputName.value);
        PlayerPrefs.SetString(KeyAdress, inputAdress.value);
        PlayerPrefs.SetString(KeyQQ, inputQQ.value);
        PlayerPrefs.SetString(KeyPhone, inputPhone.value);
        PlayerPrefs.SetString(KeyMail, inputMail.value);
    }
    #endregion
}
