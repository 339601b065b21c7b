/*
 * Loads the "gpu" text resource and parses it at once on construction. Each ROW element, at any
 * depth and in document order, is passed to the callback.
 */
using System.Xml;
using UnityEngine;

public class GpuXml
{
    public GpuXml(CallbackNode callback)
    {
        string NAME_RESOURCE = Resources.Load("gpu").ToString();
        ParserContext(NAME_RESOURCE, callback);
    }

    public delegate void CallbackNode(XmlNode node);

    public void ParserContext(string content, CallbackNode callback)
    {
        XmlDocument doc = new XmlDocument();
        // With a null resolver, LoadXml does not fetch external DTDs or entities.
        doc.XmlResolver = null;
        doc.LoadXml(content);
        XmlNodeList nodes = doc.GetElementsByTagName("ROW");
        Debug.Log("ParserContext: "+nodes.Count + " ; "+content);
        for (int i = 0, count = nodes.Count; i < count; i++)
        {
            if (callback != null)
            {
                callback(nodes[i]);
            }
        }
    }
}
