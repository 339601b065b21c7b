/*
 * Pop-up window that lists selectable languages, highlights one and applies it when OK is pressed.
 * Start builds one list item per strLanguage entry after index 0. Clicking an item moves the
 * highlight object under it and records the choice. OK passes that choice to LanguageCache and
 * then closes through the same path as the close button.
 */
using CSUI.Core;
using UnityEngine;
using System.Collections.Generic;



    public class WinLanguage : UIBaseWindow
    {
        

        #region SerializeField

       

        [SerializeField]public GameObject ItemPrefab;
        [SerializeField]public UIGrid myGrid;
        [SerializeField]public UIButton CloseBtn;
        public UIButton OkBtn ;
        public GameObject HightObj;

        #endregion

        #region 数据

        Language selLanguage;
        /// <summary>
        /// Index i names the Language value i. Index 0 is left empty and never listed, so the order
        /// here must follow the enum's numbering.
        /// </summary>
        public static string[] strLanguage = new string[] { string.Empty, "简体中文", "繁体文中", "English", "한국어", "Tiếng Việt","العربية", "日本語", "ภาษาไทย" };

        #endregion

        #region public method


        public override void InitWindowOnAwake()
        {
            windowID = HudType.winLanguage;
            InitWindowCoreData();
            base.InitWindowOnAwake();
        }

        protected override void InitWindowCoreData()
        {
            // Marks the window as a pop-up before the base initialisation runs.
            windowData.windowType = UIWindowType.PopUp;
            base.InitWindowCoreData();
        }

        #endregion

        #region private method

        void Start()
        {
            selLanguage = LanguageCache.CurLanguage;
            ItemPrefab.SetActive(false);
            UIEventListener.Get(CloseBtn.gameObject).onClick = OnCloseBtnClick;
            UIEventListener.Get(OkBtn.gameObject).onClick = OnOkBtnClick;
            ShowLanguageList();
        }

        void ShowLanguageList()
        {
            List<Language> languageTypes = new List<Language>();
            for (int i = 1; i < strLanguage.Length; i++)
            {
                languageTypes.Add((Language)i);
            }
            bool first = true;
            foreach (var item in languageTypes)
            {
                var o = NGUITools.AddChild(myGrid.gameObject, ItemPrefab);
                o.SetActive(true);
                // The item's name holds its numeric Language value, which OnLanguageItemClick
                // parses back, so names must stay plain integers.
                o.name = string.Empty + (int)item;
                UIEventListener.Get(o).onClick = OnLanguageItemClick;
                UILabel label = o.GetComponentInChildren<UILabel>();
                label.text = strLanguage[(int)item];
                // The first item is always selected, then the current language re-selects itself
                // when reached, moving the highlight. With current language 3, items 1 and then 3
                // are selected, leaving 3. If the current one is not listed, item 1 stays
                // selected, and the selLanguage set in Start is overwritten.
                if (first || item == LanguageCache.CurLanguage)
                {
                    first = false;
                    OnLanguageItemClick(o);
                }
            }
            myGrid.Reposition();
        }



        void OnLanguageItemClick(GameObject gameObj)
        {
            int type = int.Parse(gameObj.name);  
            // Reparenting with a zero local position moves the single highlight onto the clicked
            // item.
            HightObj.transform.parent = gameObj.transform;
            HightObj.transform.localPosition=Vector3.zero;
            selLanguage = (Language)type;
        }


        void OnCloseBtnClick(GameObject gameObj)
        {
            
            UIManager.GetInstance().HideWindow(HudType.winLanguage, null);
        }

        public void OnOkBtnClick(GameObject gameObj)
        {
            // Nothing is applied until OK; closing without it discards the selection.
            LanguageCache.I.SwitchLanguageToType(selLanguage);
            OnCloseBtnClick(gameObj);
        }

        #endregion
    }
