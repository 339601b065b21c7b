/*
 * Holds a socket error entry of an id plus error, message and message1 strings, read from XML or a
 * SocketerrorScript asset and exchanged as a four-slot array.
 */
using System.Xml;
using UnityEngine;

public class Socketerror : XmlObject
{
	private string _error;

	private string _message;

	private string _message1;

	public override int id => _id;

	public string error => _error;

	public string message => _message;

	public string message1 => _message1;

	/// <summary>
	/// Only id is parsed as a number, the three text children are kept as written, and a missing
	/// one leaves its field unchanged.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("error") != null)
		{
			_error = node.SelectSingleNode("error").InnerText;
		}
		if (node.SelectSingleNode("message") != null)
		{
			_message = node.SelectSingleNode("message").InnerText;
		}
		if (node.SelectSingleNode("message1") != null)
		{
			_message1 = node.SelectSingleNode("message1").InnerText;
		}
		base.Parse(node);
	}

	/// <summary>
	/// Overwrites all four fields, and the cast throws if node is a different script type.
	/// </summary>
	public override void Parse(ScriptableBase node)
	{
		SocketerrorScript socketerrorScript = (SocketerrorScript)((ScriptableObject)node);
		_id = socketerrorScript.id;
		_error = socketerrorScript.error;
		_message = socketerrorScript.message;
		_message1 = socketerrorScript.message1;
		base.Parse(node);
	}

	public override string ToString()
	{
		return $"Socketerror:[,id={id},error={error},message={message},message1={message1}]";
	}

	public override void Clear()
	{
	}

	public override object Copy()
	{
		return MemberwiseClone();
	}

	/// <summary>
	/// The order is id, error, message, message1, slot 0 must be a boxed int, and a null array is
	/// ignored.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj != null)
		{
			_id = (int)obj[0];
			_error = (string)obj[1];
			_message = (string)obj[2];
			_message1 = (string)obj[3];
		}
	}

	public object[] CopyTo()
	{
		return new object[4] { _id, _error, _message, _message1 };
	}
}
