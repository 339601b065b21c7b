using System;
using UnityEngine;

namespace CSUI.Core
{
    /// <summary>
    /// Base of the windows that UIManager opens by HudType. UIManager calls InitWindowOnAwake once
    /// after it loads the view, then SetBaseWindowContextData and ShowWindow each time it is shown.
    /// </summary>
    public class UIBaseWindow : MonoDebug
    {
        public HudType windowID = HudType.WindowID_Invaild;
        /// <summary>
        /// The window that Return opens after this one; WindowID_Invaild means the back sequence decides.
        /// </summary>
        public HudType preWindowID = HudType.WindowID_Invaild;
        public WindowData windowData = new WindowData();
        /// <summary>
        /// A locked window is not hidden when a normal window hides the others.
        /// </summary>
        public bool IsLock = false;

        public HudType GetID
        {
            get { return windowID; }
        }

        public virtual void InitWindowOnAwake()
        {
        }

        protected virtual void InitWindowCoreData()
        {
        }

        public virtual void SetBaseWindowContextData(BaseWindowContextData content)
        {
        }

        public virtual void ShowWindow()
        {
            gameObject.SetActive(true);
        }

        public virtual void HideWindow(Action action = null)
        {
            gameObject.SetActive(false);
            if (action != null)
            {
                action();
            }
        }

        /// <summary>
        /// Called by UIManager before the view is destroyed.
        /// </summary>
        protected virtual void BeforeDestroyWindow()
        {
        }

        /// <summary>
        /// A window that handles Return itself returns true; then UIManager does nothing more.
        /// </summary>
        protected virtual bool CustomReturnLogic()
        {
            return false;
        }

        /// <summary>
        /// paramss is a link split at '|': the window's HudType name first, then its own parameters.
        /// </summary>
        public virtual void GoTo(string[] paramss)
        {
        }

        /// <summary>
        /// Gamepad input for the windows shown in VR, as IUIFightVRComponent names it.
        /// </summary>
        public virtual void AButton(EJoyBtnAct actType)
        {
        }

        public virtual void ToTop()
        {
        }

        public virtual void ToBottom()
        {
        }

        internal bool RunCustomReturnLogic()
        {
            return CustomReturnLogic();
        }

        internal void DestroyWindow()
        {
            BeforeDestroyWindow();
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// What a window is handed when it is shown (ShowWindowData.contextData).
    /// </summary>
    public class BaseWindowContextData
    {
    }

    /// <summary>
    /// Context naming the window that opened this one, so it can go back there.
    /// </summary>
    public class WindowContextPreRecord : BaseWindowContextData
    {
        public HudType winID;

        public WindowContextPreRecord(HudType winID)
        {
            this.winID = winID;
        }
    }
}
