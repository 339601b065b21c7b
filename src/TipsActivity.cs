/*
 * An announcement tip. GeneratedData looks up AnnouncementData by id and stores it in data[0].
 * Show loads the announcement's picture, splits its description into labels, and binds both
 * buttons to OnClick. getPicId returns null when the table has no entry for the id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TipsActivity : TipWinBase
{
    public UITexture background;
    public GameObject btn;
    public List<UILabel> LabList;
    public GameObject CloseBtn;

    public static void GeneratedData(ref object[] data, int picId)
    {
        object[] idList = getPicId(picId);
        data[0] = idList[0];
    }

    public static object[] getPicId(int picID)
    {
        AnnouncementData ItemData = null;

        ItemData = XmlsManager.Inst._announceData.getDataById(picID);

        if (ItemData != null)
        {
            return new object[] { ItemData };
        }
        return null;
    }

    public override void Show(object[] param, Callback oncallback)
    {
        base.Show(param, oncallback);
        AnnouncementData AnnouncementData = param[0] as AnnouncementData;
        if (AnnouncementData != null)
        {
            Texture obj = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, AnnouncementData.picturename);
            if (obj != null)
            {
                background.mainTexture = obj;
                // For example, "A|B|C" fills LabList[0] to LabList[2]. The description needs no
                // more pieces than there are labels.
                string[] contentStr = AnnouncementData.des.Split('|');
                for (int i = 0; i < contentStr.Length; i++)
                {
                    LabList[i].text = contentStr[i];
                }
            }
            // Activated whenever param[0] is AnnouncementData, even if the texture failed to load.
            gameObject.SetActive(true);
        }
        UIEventListener.Get(btn).onClick = this.OnClick;
        UIEventListener.Get(CloseBtn).onClick = this.OnClick;
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        base.Hide();
    }

    protected override void OnClick(GameObject go)
    {
        // With a close callback, the window hides before base.OnClick closes it once.
        if (onClose != null)
        {
            Hide();
        }
        // The close button is not named OKButton, so without an onClose this path closes without
        // hiding.
        base.OnClick(go);
    }

    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
    }
}
