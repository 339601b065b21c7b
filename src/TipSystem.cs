/*
 * Shows queued tips one at a time. Update polls TipQueue.isShow. When the flag is set, ReadTip
 * clears it, peeks at the top TipElem, finds the winList window whose type matches, hides the
 * previous window and shows the new one with CloseTip as its close callback. When that window
 * closes, CloseTip pops the entry and reads again, so tips follow one after another until the
 * stack is empty. At that point the MainMenu guide hooks and the one-shot onCloseFullTip run. The
 * first instance survives scene loads, and any later instance destroys its GameObject.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TipSystem : MonoBehaviour
{
    private static TipSystem mInst;
    public TipSystem.Elem _lastTip;
    public static TipSystem Inst //单例
    {
        get { return mInst; }
    }

    [Serializable]
    public class Elem
    {
        public TipType type;
        public TipWinBase win;
        public override string ToString()
        {
            return string.Format("[TipSystem-Elem type={0}, win={1}]", this.type, this.win);
        }
    }
    public Elem lastTip
    {
        get { return _lastTip; }
        set { _lastTip = value; }
    }
    public Elem[] winList; //窗口集合

    public Callback onCloseFullTip;
    [Serializable]
    public class NetConnect
    {
        public GameObject panel;
        public UILabel label;
    }

    [NonSerialized]
    public NetConnect connect;

    protected virtual void ReadTip()
    {

        // Clearing the flag first means ReadTip runs once per time the flag is set, not every
        // frame.
        TipQueue.Inst.isShow = false;

        if (TipQueue.Inst.Count <= 0)
        {
            // The stack is empty: forget the last tip, run the guide hooks, then call
            // onCloseFullTip.
            lastTip = null;

            if (Application.loadedLevelName == "MainMenu")
            {
                GuideManager.Inst.RunStepEndByGuideData();

                if (GuideManager.Inst.guidePartManager.isLevelChangeStepEnd)
                {
                    Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_LEVEL_CHANGE.ToString());
                }

                if (GameProData.Inst().isRunGuidePartByFightCount == 1)
                {
                    GuideManager.Inst.guidePartManager.OnMultiFightGuide();
                }
            }

            if (onCloseFullTip != null)
            {
                onCloseFullTip();
                // Cleared after the call so it fires only once for this drain of the stack.
                onCloseFullTip = null;
            }

            return;
        }



        TipElem data = TipQueue.Inst.Peek();
        bool isShow = false;

        var tmpLastTip = lastTip;

        // There is no break, so when several entries share a type the last match wins.
        for (int i = 0; i < winList.Length; i++)
        {
            if (winList[i].type == data.type)
            {
                lastTip = winList[i];
                isShow = true;
            }
        }

        if (!isShow)
        {
            // No window has this type, so CloseTip pops the entry and reads the next one,
            // discarding the unknown tip.
            CloseTip();
        }
        else
        {
            // The previous window only gets Hide, so none of its close callbacks run.
            if (tmpLastTip != null && tmpLastTip.win != null)
            {
                tmpLastTip.win.Hide();
            }
            // With a one-parameter confirm callback, the four-argument Show also passes the
            // confirm and cancel callbacks. Otherwise only CloseTip is passed.
            if (data.CallbackOneParam != null)
            {
                lastTip.win.Show(data.param, this.CloseTip, data.CallbackOneParam, data.CancelCallbackOneParam);
            }
            else
            {
                lastTip.win.Show(data.param, this.CloseTip);
            }
        }
    }

    public void CloseTipWithoutCallback(TipType type)
    {
        TipSystem.Elem tipElem = null;
        // As in ReadTip, the last match wins. The window is only hidden: no callbacks run and the
        // stack is unchanged.
        for (int i = 0; i < this.winList.Length; i++)
        {
            if (winList[i].type == type)
            {
                tipElem = winList[i];
            }
        }
        if (tipElem != null)
        {
            tipElem.win.Hide();
        }
    }
    public void CloseAllTipWithoutCallback()
    {
        for (int i = 0; i < this.winList.Length; i++)
        {
            winList[i].win.Hide();
        }
    }

    void Awake()
    {
        if (mInst != null)
        {
            GameObject.Destroy(this.gameObject); //销毁组件
        }
        else
        {
            GameObject.DontDestroyOnLoad(this.gameObject); //当前组件不被字释放
            mInst = this;
        }

        //设置全局提示组件窗口层级为最高
        for (int len = winList.Length, i = 0; i < len; i++)
        {
            if (winList[i].win != null)
            {
                UIPanel panel = winList[i].win.GetComponent<UIPanel>();
                if (panel != null && winList[i].type == TipType.Warning)
                {
                    panel.sortingOrder = 5;
                }
            }
        }
    }

    protected virtual void Update()
    {
        if (!TipQueue.Inst.isShow)
        {
            return;
        }

        ReadTip();
    }

    protected virtual void CloseTip()
    {
        if (TipQueue.Inst.Count > 0)
        {
            // The popped entry is discarded; only its removal matters. The Count check keeps Pop
            // from running on an empty stack.
            TipElem data = TipQueue.Inst.Pop();
        }

        ReadTip();
    }

    /// <summary>
    /// 清除队列后关闭当前窗口, 只能关闭一次
    /// </summary>
    public virtual void Clear()
    {
        // The stack is emptied first, then the current window is hidden through SendMessage, so no
        // close callback runs.
        TipQueue.Inst.Clear();
        if (lastTip != null && lastTip.win != null)
        {
            lastTip.win.gameObject.SendMessage("Hide");
        }
    }

    [ContextMenu("Remove LoadingManager")]
    void Remove()
    {
        // Editor context menu command that rebuilds winList without PROGRESSBAR entries.
        // RemoveNull below also drops entries that have no window.
        List<Elem> tmp = new List<Elem>();
        if (this.winList != null)
        {
            for (int i = 0; i < winList.Length; i++)
            {
                if (winList[i].type != TipType.PROGRESSBAR)
                {
                    tmp.Add(winList[i]);
                }
            }

        }
        winList = tmp.ToArray();
    }

    [ContextMenu("Remove Null Elem")]
    void RemoveNull()
    {
        List<Elem> tmp = new List<Elem>();
        if (this.winList != null)
        {
            for (int i = 0; i < winList.Length; i++)
            {
                if (winList[i].type != TipType.PROGRESSBAR)
                {
                    if (winList[i].win != null)
                    {
                        tmp.Add(winList[i]);
                    }
                }

            }

        }
        winList = tmp.ToArray();
    }
}
