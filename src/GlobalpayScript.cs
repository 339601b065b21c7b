/*
 * Holds one record of eight values read from XML. Parse converts each present child element into
 * its field: int.Parse for the whole numbers, the raw text for currency and float.Parse for money.
 * ToString prints the eight fields in order. Missing elements leave their fields unchanged.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class GlobalpayScript:ScriptableBase
{
	public int id;
	public int payid;
	public int countryid;
	public string currency;
	public float money;
	public int diamond;
	public int discount;
	public int mail;

	override public void Parse(XmlNode node) {
        if(node.SelectSingleNode("id")!=null)
        {
            id=int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if(node.SelectSingleNode("payid")!=null)
        {
            payid=int.Parse(node.SelectSingleNode("payid").InnerText);
        }
        if(node.SelectSingleNode("countryid")!=null)
        {
            countryid=int.Parse(node.SelectSingleNode("countryid").InnerText);
        }
        if(node.SelectSingleNode("currency")!=null)
        {
            currency=node.SelectSingleNode("currency").InnerText;
        }
        // money is parsed with the current culture, unlike GpuScript's invariant-culture parse, so
        // its decimal separator depends on the culture of the thread that runs Parse.
        if(node.SelectSingleNode("money")!=null)
        {
            money=float.Parse(node.SelectSingleNode("money").InnerText);
        }
        if(node.SelectSingleNode("diamond")!=null)
        {
            diamond=int.Parse(node.SelectSingleNode("diamond").InnerText);
        }
        if(node.SelectSingleNode("discount")!=null)
        {
            discount=int.Parse(node.SelectSingleNode("discount").InnerText);
        }
        if(node.SelectSingleNode("mail")!=null)
        {
            mail=int.Parse(node.SelectSingleNode("mail").InnerText);
        }
	}

	override public string ToString() {
        return string.Format("GlobalpayScript:[,id={0},payid={1},countryid={2},currency={3},money={4},diamond={5},discount={6},mail={7}]",id,payid,countryid,currency,money,diamond,discount,mail);
	}

}
