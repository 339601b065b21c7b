using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads scene material rows into a private dictionary keyed by id and exposes them only through
/// GetDataByID.
/// </summary>
public class SceneMaterialXToData : DataBasicXml
{
	/// <summary>
	/// The field initializer runs before the constructor body, so the dictionary exists when
	/// LoadXmlDataToDic invokes OnParseElement.
	/// </summary>
	private Dictionary<int, Scenematerial> _dic = new Dictionary<int, Scenematerial>();
	/// <summary>  
	/// Initializes a new instance of the <see cref="SceneMaterialXToData"/> class.  
	/// </summary>  
	public SceneMaterialXToData()
	{
		GetXmlFromPath("scenematerial");

		LoadXmlDataToDic<Scenematerial>(XmlsManager.Xml.scenematerial, OnParseElement);
	} 

	protected override void OnParseElement(ScriptableBase elem)
	{
		Scenematerial  op = elem as Scenematerial;
		// Add throws ArgumentException if two rows share an id.
		_dic.Add(op.id,op);
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);

		Scenematerial op = new Scenematerial();
		op.Parse(childxml);

		_dic.Add(op.id,op);
	}

	public Scenematerial GetDataByID(int ID)
	{
		if(_dic.ContainsKey(ID)){
			return _dic[ID];
		}
		// Unknown ids return null.
		return null;
	}
}
