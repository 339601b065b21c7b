/// <summary>
/// 基类场景中的可以XmlObject
/// </summary>
public partial class XmlObject : ScriptableBase
{
	
	protected int _id;
	protected string _name;
	
	public XmlObject()
	{
		
	}
	
	/// <summary>
	/// 返回启用的id
	/// </summary>
	public virtual int id
	{
		get { return _id;}
	}
	
	/// <summary>
	/// 返回场景中对象的名字
	/// </summary>
	public virtual string name
	{
		get { return _name;}
	}
	
	/// <summary>
	/// 清理对象中的数据
	/// </summary>
	public virtual void Clear()
	{
		
	}
	
	/// <summary>
	/// 返回对象的副本
	/// </summary>
	public virtual object Copy()
	{
		// Returns null unless a subclass overrides it.
		return null;
	}
}
