/*
 * Maps an XML node to a socket error row made of a numeric id plus error, message and message1
 * texts, with a one-line ToString for logs.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class SocketerrorScript : ScriptableBase
{
	public int id;

	public string error;

	public string message;

	public string message1;

    public SocketerrorScript()
	{
	}

	/// <summary>
	/// id stays 0 when its element is missing. The three strings stay null, not empty, when their
	/// elements are missing.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("error") != null)
		{
			this.error = node.SelectSingleNode("error").InnerText;
		}
		if (node.SelectSingleNode("message") != null)
		{
			this.message = node.SelectSingleNode("message").InnerText;
		}
		if (node.SelectSingleNode("message1") != null)
		{
			this.message1 = node.SelectSingleNode("message1").InnerText;
		}
	}

	public override string ToString()
	{
		return string.Format("SocketerrorScript:[,id={0},error={1},message={2},message1={3}]", new object[]
		{
			this.id,
			this.error,
			this.message,
			this.message1
		});
	}
}
