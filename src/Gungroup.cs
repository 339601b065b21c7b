/*
 * Describes one weapon-slot row: its id, how many cells it occupies, the group it belongs to and a
 * weaponsoft number. It is parsed from XML or from a GungroupScript asset. GungroupXToData stores
 * these rows by id and searches them by group and weaponsoft.
 */
using System.Xml;

public class Gungroup : XmlObject
{
	//占用的格位个数
	private int _position;
	//所在的组
	private int _group;
	//武器软编号
	private int _weaponsoft;
	public Gungroup ()
	{
	}
	public override int id
	{
		get
		{
			return _id;
		}
	}
	public int position
	{
		get
		{
			return _position;
		}
	}
	public int group
	{
		get
		{
			return _group;
		}
	}
	public int weaponsoft
	{
		get
		{
			return _weaponsoft;
		}
	}
	/// <summary>
	/// Absent elements leave their fields at 0 on a new object. All four values go through
	/// int.Parse, so empty or non-numeric text throws FormatException.
	/// </summary>
	public override void Parse (XmlNode node)
	{
		if (node.SelectSingleNode ("id") != null) {
			_id = int.Parse (node.SelectSingleNode ("id").InnerText);
		}
		if (node.SelectSingleNode("position")!=null)
		{
			_position = int.Parse(node.SelectSingleNode("position").InnerText);
		}
		if (node.SelectSingleNode("group")!=null)
		{
			_group = int.Parse(node.SelectSingleNode("group").InnerText);
		}
		if (node.SelectSingleNode("weaponsoft")!=null)
		{
			_weaponsoft = int.Parse(node.SelectSingleNode("weaponsoft").InnerText);
		}
		base.Parse (node);
	}
	public override void Parse (ScriptableBase node)
	{
		GungroupScript temp= (GungroupScript) node;
		_id = temp.id;
		_position = temp.position;
		_group = temp.group;
		_weaponsoft = temp.weaponsoft;
		base.Parse(node);
	}
	
	public override string ToString ()
	{
		return	string.Format("Gungroup:[,id={0},position={1},group={2},weaponsoft={3}]", new object[]{id, position, group, weaponsoft});
	}

	//释放
	public override void Clear ()
	{
	}

	public override object Copy ()
	{
		return this.MemberwiseClone ();
	}
	/// <summary>
	/// Reads the four-slot layout that CopyTo builds: 0 id, 1 position, 2 group, 3 weaponsoft.
	/// Every slot must hold a boxed int, and a null array changes nothing.
	/// </summary>
	public void CopyFrom (object[] obj)
	{
		if (obj == null) {
			return;
		}
		_id=(int)obj[0];
		_position=(int)obj[1];
		_group=(int)obj[2];
		_weaponsoft=(int)obj[3];

	}
	public object[] CopyTo()
	{
		object[] obj = new object[4];
		obj[0] = _id;
		obj[1] = _position;
		obj[2] = _group;
		obj[3] = _weaponsoft;
		
		return obj;
	}
}
