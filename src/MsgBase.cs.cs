/*
 * Base for parsed network messages: holds the numeric type MsgSender broadcasts under, and Send
 * queues the object on MsgSender.
 */
using System;

public class MsgBase : DataBase
{
	protected ushort msgType;

	public ushort MsgType
	{
		get { return msgType; }
	}

	public MsgBase(ushort msgType)
	{
		this.msgType = msgType;
	}

    public MsgBase()
    {
    }
    #region ICloneable 成员
    /// <summary>
    /// 克隆一个模拟后的新对象
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
        // MemberwiseClone copies shallowly, so list and dictionary fields stay shared with the
        // original.
        return this.MemberwiseClone();
    }
    #endregion
    public override string ToString()
    {
        return string.Format("[MsgBase: MsgType={0}]", msgType);
    }
	
	public void Send()
    {
        MsgSender.Instance.AddMsg(this);
    }
}
