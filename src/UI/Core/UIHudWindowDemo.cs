/*
 * Sample HUD window at the MainMenu level. Open hooks its close button so that a click asks
 * UIHudManager to close the window, and Close destroys the GameObject only when destroy is true.
 */
using UnityEngine;

namespace UI.Core
{
    /// <summary>
    /// 这是一个Hud窗体类的demo
    /// </summary>
    public class UIHudWindowDemo : UIHudWindowAbstract
    {

        public GameObject btn_close;
        public override HudLevelType hierarchy
        {
            get
            {
                return HudLevelType.MainMenu;
            }
        }

        public override HudType type
        {
            get
            {
                return HudType.WinMainMenu;
            }
        }

        public override IHudWindow Open(object data)
        {
            // Assigning rather than adding keeps a single handler even when Open runs again, as
            // happens when UIHudManager.Close reopens the new top window with null data.
            UIEventListener.Get(btn_close).onClick = OnClick;

            return this;
        }

        public override void Close(bool destroy)
        {
            // With false the window stays in the scene, as when UIHierarchyLogic.OpenFilter closes
            // a same-level window without destroying it.
            if (destroy == false) return;

            Destroy(gameObject);
        }

        public void OnClick(GameObject go)
        {
            UIHudManager.I.Close(this);
        }
    }
}
