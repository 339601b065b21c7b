/// <summary>
/// Static helpers that pack a tip type, a param array and callbacks into a TipElem and push it onto
/// the TipQueue singleton. Most overloads use AddMsg, which also sets isShow, so TipSystem shows
/// the tip on its next Update. AddTipMsgQueue(type, param, callback) uses AddQueue instead, which
/// only pushes the tip. That tip waits until ShowTipMsg sets the flag. The extension forms never
/// read self; it only gives the call syntax. The single-value overloads wrap their value in a
/// one-element array.
/// </summary>
public static class TipExpand
{
    public static void AddTipMsg(TipType type, object[] param, Callback<object> callback = null)
    {
        TipElem tipData = new TipElem();
        tipData.type = type;
        tipData.param = param;
        tipData.CallbackOneParam = callback;

        // Only this overload checks that a TipSystem exists. Without one, the tip is dropped
        // rather than stacked.
        if (TipSystem.Inst != null)
        {
            TipQueue.Inst.AddMsg(tipData);
        }
    }

    /// <summary>
    /// 提示框扩展
    /// </summary>
    /// <param name="type">类型</param>
    /// <param name="param">提示内容</param>
    /// <param name="callback">点击确定后事件</param>
    /// <param name="cancelCallback">其他方式退出后事件</param>
    public static void AddTipMsg(TipType type, object[] param, Callback<object> callback, Callback<object> cancelCallback)
    {
        TipElem tipData = new TipElem();
        tipData.type = type;
        tipData.param = param;
        tipData.CallbackOneParam = callback;
        tipData.CancelCallbackOneParam = cancelCallback;
        // Unlike the first overload, this one pushes whether or not a TipSystem exists.
        TipQueue.Inst.AddMsg(tipData);
    }

    /// <summary>
    /// 提示框扩展
    /// </summary>
    /// <param name="type">类型</param>
    /// <param name="param">提示内容</param>
    /// <param name="callback">点击确定后事件</param>
    /// <param name="cancelCallback">其他方式退出后事件</param>
    public static void AddTipMsg(this object self, TipType type, object[] param = null, Callback<object> callback = null, Callback<object> cancelCallback = null)
    {
        TipElem tipData = new TipElem();
        tipData.type = type;
        tipData.param = param;
        tipData.CallbackOneParam = callback;
        tipData.CancelCallbackOneParam = cancelCallback;
        TipQueue.Inst.AddMsg(tipData);
    }

    /// <summary>
    /// For callers that pass one value (a text, a number) instead of the param array.
    /// </summary>
    public static void AddTipMsg(this object self, TipType type, object param, Callback<object> callback = null, Callback<object> cancelCallback = null)
    {
        // For example, passing "Saved" becomes new object[] { "Saved" } and goes through the array
        // overload above.
        AddTipMsg(self, type, new object[] { param }, callback, cancelCallback);
    }

    public static void AddTipMsgQueue(TipType type, object[] param, Callback<object> callback = null)
    {
        TipElem tipData = new TipElem();
        tipData.type = type;
        tipData.param = param;
        tipData.CallbackOneParam = callback;
        // AddQueue pushes without setting isShow. Several tips can be stacked this way and then
        // shown with a single ShowTipMsg call.
        TipQueue.Inst.AddQueue(tipData);
    }

    public static void AddTipMsgQueue(this object self, TipType type, object[] param, Callback<object> callback = null)
    {
        TipElem tipData = new TipElem();
        tipData.type = type;
        tipData.param = param;
        tipData.CallbackOneParam = callback;
        // This extension form uses AddMsg, so the tip shows on the next update just like
        // AddTipMsg.
        TipQueue.Inst.AddMsg(tipData);
    }

    public static void AddTipMsgQueue(this object self, TipType type, object param, Callback<object> callback = null)
    {
        AddTipMsgQueue(self, type, new object[] { param }, callback);
    }

    public static void ShowTipMsg(this object self)
    {
        // Only sets the flag. The top of the stack is read on the next TipSystem update.
        TipQueue.Inst.ShowQueue();
    }

    public static void AddTipSubMsg(TipType type, object[] param, Callback<object> callback = null)
    {
        TipElem tipData = new TipElem();
        tipData.type = type;
        tipData.param = param;
        tipData.CallbackOneParam = callback;
        // Sub tips go onto the same shared stack as every other tip. TipSubSystem inherits
        // ReadTip, so it reads this same stack too.
        TipQueue.Inst.AddMsg(tipData);
    }

    public static void AddTipSubMsg(this object self, TipType type, object[] param, Callback<object> callback = null)
    {
        TipElem tipData = new TipElem();
        tipData.type = type;
        tipData.param = param;
        tipData.CallbackOneParam = callback;
        TipQueue.Inst.AddMsg(tipData);
    }
}
