/*
 * A lazily created singleton that keeps pending tips in a Stack, so the most recently added tip is
 * read first. isShow is the flag that TipSystem.Update polls: AddMsg and ShowQueue set it, and
 * ReadTip clears it. TipSystem peeks at the top entry to show it and pops it when that window
 * closes.
 */
using System.Collections.Generic;

public class TipQueue
{
    private static TipQueue mInst;
    public static TipQueue Inst //单例
    {
        get
        {
            if (mInst == null)
            {
                mInst = new TipQueue();
            }
            return mInst;
        }
    }

    public bool isShow; //单次是否有数据显示

    public int Count // 处理消息数量
    {
        get
        {
            return msgQueue.Count;
        }
    }

    public Stack<TipElem> msgQueue = new Stack<TipElem>();

    public void AddMsg(TipElem data)
    {
        msgQueue.Push(data); //将对象压入
        isShow = true;
    }

    public void AddQueue(TipElem data)
    {
        Push(data);
    }

    public void Push(TipElem data)
    {
        msgQueue.Push(data);
    }

    public TipElem Peek()
    {
        // Stack.Peek and Pop throw InvalidOperationException on an empty stack. TipSystem checks
        // Count before calling them.
        return msgQueue.Peek();
    }

    /// <summary>
    /// 出栈
    /// </summary>
    /// <returns></returns>
    public TipElem Pop()
    {
        return msgQueue.Pop();
    }

    public void ShowQueue()
    {
        isShow = true;
    }

    public void Clear()
    {
        msgQueue.Clear();
    }
}
