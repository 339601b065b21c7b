/*
 * Maps host URLs to configured addresses from the network table. GetIPByURL picks the IPv4 address
 * or passes the URL through, depending on GameClient.InterNetworkType.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using CS;
using CS.Net;

public class NetworkXToData : DataBasicXml
{
	private Dictionary<int, Network> _dic;
	public NetworkXToData()
	{
		_dic = new Dictionary<int, Network>();
 		GetXmlFromPath("network");
		LoadXmlDataToDic<Network>(XmlsManager.Xml.network, OnParseElement);
    }

	public Dictionary<int,Network> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		Network em = elem as Network;
		_dic[em.id] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Network em = new Network();
		em.Parse(childxml);
		
		_dic[em.id] = em;
	}
	
	public Network GetDataByID(int ID)
	{
		if(!_dic.ContainsKey(ID))
		{
			return null;
		}
		return dic[ID];
	}

	public string GetIPByURL(string url)
	{
		// 区分IP v4 或者 v6 协议
		int def_state = (int)GameClient.InterNetworkType;

		// The first entry whose url equals the argument decides the result.
		foreach( KeyValuePair<int, Network> kv in dic)
		{
			if(kv.Value.url.Equals(url))
			{
				// 设置IP v4或者 v6
				if(GameClient.InterNetworkType != InterNetworkType.IPV6)
				{
					return kv.Value.ipv4.Trim();
				}
				else
				{
					return url;
				}
			}
		}
		// When no entry matches, the caller gets its URL back unchanged.
		return url;
	}
}
