/*
 * Shows an item's attribute rows plus three optional buttons: contrast, share and weapon video.
 * ShowItemData stores the item, sets up the video button from the item's equipment UI data, and
 * shows a number of ContrastAttributeItem rows that depends on the weapon soft category. Start
 * hooks the contrast button to open the contrast window and shows the share button only when the
 * share lock value is 1. Sharing captures the screen after the frame ends and passes the file path
 * to the platform. InitContrast stores equipment data whose ServerId the contrast window receives
 * in place of the item id.
 */
using System.Collections.Generic;
using UnityEngine;
using CSUI.Core;
using Combat.Enum;

namespace CSUI
{
    public class UIattributePart : VRMonoBehaviour
    {
        public List<ContrastAttributeItem> _list;
        public Callback<int> CallBack;
        public GameObject ContrastBtn;
        public GameObject ShareBtn;
        Uibase _data;
        CSEquipData _equip;
        public UIButton weaponvideo;
        string weaponvideostr=string.Empty;
        public void ShowItemData(Uibase itemBase, int baseId = 0, Equipui eui = null)
        {
            _data = itemBase;
            WponSoft weaponsoft=(WponSoft)itemBase.weaponsoft;
            WponType weapontype=(WponType)itemBase.subclass;
            if (weaponvideo != null)
            {
                Equipui equipui = EquipTool.GetEquipuiDataByEquip(itemBase.id);
                if (equipui != null)
                {
                    // A video value of exactly "0" hides the button. When no equipment UI data is
                    // found, the button's visibility and the stored string stay as they were.
                    if (string.Compare(equipui.video, "0") == 0)
                    {
                        weaponvideo.gameObject.SetActive(false);
                    }
                    else
                    {
                        weaponvideostr = equipui.video;
                        weaponvideo.gameObject.SetActive(true);
                    }
                }
                UIEventListener.Get(weaponvideo.gameObject).onClick = OnClickOpenVideo;
            }
            for (int i = 0; i < _list.Count; i++)
            {
                if (_list[i] != null && itemBase != null)
                {
                    // Melee and throw items show the first three rows, armor and helmets the first
                    // four, and every other category shows all rows. Rows past the limit are
                    // hidden.
                    if ((weaponsoft == WponSoft.Melee || weaponsoft==WponSoft.Throw))
                    {

                        if (i < 3)
                        {
                            _list[i].gameObject.SetActive(true);
                            _list[i].UpdateUI(itemBase, i);
                        }
                        else
                        {
                            _list[i].gameObject.SetActive(false);
                        }
                    }
                    else if (weaponsoft == WponSoft.Armor || weaponsoft == WponSoft.Helmet)
                    {
                        if (i < 4)
                        {
                            _list[i].gameObject.SetActive(true);
                            _list[i].UpdateUI(itemBase, i);
                        }
                        else
                        {
                            _list[i].gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        _list[i].gameObject.SetActive(true);
                        _list[i].UpdateUI(itemBase, i);
                    }
                }

            }
        }
        public void InitContrast(CSEquipData Equipdata)
        {
            _equip = Equipdata;
        }
        void Start()
        {
            if (ContrastBtn != null)
            {
                UIEventListener.Get(ContrastBtn).onClick = (a) =>
                {
                    OpenUIContrastPanel();
                };
            }
            if (ShareBtn != null)
            {
				if (GameRunningData.Instance.ShareLock == 1) {
					ShareBtn.SetActive(true);
					UIEventListener.Get(ShareBtn).onClick = this.OnClickShare;
				} else {
					ShareBtn.SetActive(false);
				}
            }
        }
        public void OnClickShare(GameObject go)
        {
            this.StartCoroutine(this.coCaptureScreenshot());
        }

        void OnClickOpenVideo(GameObject go)
        {
            // The string stays empty until ShowItemData finds a video other than "0", so clicks
            // before that do nothing.
            if (weaponvideostr != string.Empty)
            {
                PhonePlatformEvent.PlatformOpenNDVideo(weaponvideostr);
            }
        }
        private System.Collections.IEnumerator coCaptureScreenshot()
        {
			// Waiting for the end of the frame lets the capture include the fully rendered frame.
			yield return new WaitForEndOfFrame();

            // The rectangle covers the full width and 90.625% of the height, starting at the
            // origin; for example, 1920×1080 gives 1920×978.75.
            Rect rect = new Rect(Screen.width * 0.0f, Screen.height * 0.0f, Screen.width * 1f, Screen.height * 0.90625f);
            string path = UITools.CaptureScreenshot(rect);

            PhonePlatformEvent.PlatformShare(path);
        }
        void OpenUIContrastPanel()
        {
            UIManager.GetInstance().ShowWindow(HudType.UIContrastPanel, null);
            ContrastPanel obj = UIManager.GetInstance().GetGameWindowScript<ContrastPanel>(HudType.UIContrastPanel);
            if (obj != null)
            {
                // _data must already be set by ShowItemData when the contrast button is clicked.
                // Non-UAV items pass the equipment's ServerId when InitContrast supplied one, and
                // the item id otherwise.
                if (_data.type != CUSTOMTYPE.UAV)
                {
                    Equipui equipui = EquipTool.GetEquipuiDataByEquip(_data.id);
                    if (equipui != null)
                    {
                        int idtemp = _equip == null ? _data.id : _equip.ServerId;
                        obj.Init(_data, equipui,idtemp);
                    }
                }
                else
                {
                    Uavcontainer uavdata = XmlsManager.Inst.UavContainerData.GetDataByID(_data.id);
                }
            }
        }
    }
}
