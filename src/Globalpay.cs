/*
 * Holds one payment-package row: pay id, country number, currency text, cash price and three int
 * amounts. The row is filled from an XML row, from a GlobalpayScript asset or from an eight-slot
 * object array. CopyTo, CopyFrom and CopyFromPhp all use the same slot layout, and ToString prints
 * the fields in that order.
 */
using UnityEngine;
using System.Xml;
//点卷
public class Globalpay : XmlObject
{
	private int _payid;
	private int _countryid;
	private string _currency;
	/// <summary>
	/// _money is the only float column. The XML path fills it through float.Parse, and both array
	/// readers require a boxed float in slot 4.
	/// </summary>
	private float _money;
	private int _diamond;
	private int _discount;
	private int _mail;

	public Globalpay()
	{
	}

	/// <summary>
	/// 数据字段:ID
	/// </summary>
	public override int id
	{
		get { return _id; }
	}

	/// <summary>
	/// 数据字段:支付ID
	/// </summary>
	public int payid
	{
		get { return _payid; }
	}

	/// <summary>
	/// 数据字段:国家编号
	/// </summary>
	public int countryid
	{
		get { return _countryid; }
	}

	/// <summary>
	/// 数据字段:货币种类
	/// </summary>
	public string currency
	{
		get { return _currency; }
	}

	/// <summary>
	/// 数据字段:现金
	/// </summary>
	public float money
	{
		get { return _money; }
	}

	/// <summary>
	/// 数据字段:点劵数量
	/// </summary>
	public int diamond
	{
		get { return _diamond; }
	}

	/// <summary>
	/// 数据字段:赠送数量
	/// </summary>
	public int discount
	{
		get { return _discount; }
	}

	/// <summary>
	/// 数据字段:首次赠送
	/// </summary>
	public int mail
	{
		get { return _mail; }
	}

    /// <summary>
    /// 解析数据行
    /// </summary>
	public override void Parse(XmlNode node)
	{
		// A missing element leaves its field at the earlier value, which is 0 or null on a new
		// instance. A malformed number throws before the later fields and base.Parse are reached.
		if (node.SelectSingleNode("id") != null) {
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("payid") != null) {
			_payid = int.Parse(node.SelectSingleNode("payid").InnerText);
		}
		if (node.SelectSingleNode("countryid") != null) {
			_countryid = int.Parse(node.SelectSingleNode("countryid").InnerText);
		}
		if (node.SelectSingleNode("currency") != null) {
			_currency = node.SelectSingleNode("currency").InnerText;
		}
		if (node.SelectSingleNode("money") != null) {
			// float.Parse is called without a culture argument, so the decimal separator it
			// accepts follows the current culture of the running device.
			_money = float.Parse(node.SelectSingleNode("money").InnerText);
		}
		if (node.SelectSingleNode("diamond") != null) {
			_diamond = int.Parse(node.SelectSingleNode("diamond").InnerText);
		}
		if (node.SelectSingleNode("discount") != null) {
			_discount = int.Parse(node.SelectSingleNode("discount").InnerText);
		}
		if (node.SelectSingleNode("mail") != null) {
			_mail = int.Parse(node.SelectSingleNode("mail").InnerText);
		}
		base.Parse(node);
	}

    /// <summary>
    /// 解析数据行
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        // Throws InvalidCastException for any asset that is not a GlobalpayScript. Every field is
        // overwritten unconditionally, and then base.Parse runs.
        GlobalpayScript obj = (GlobalpayScript)node;
		_id = obj.id;
		_payid = obj.payid;
		_countryid = obj.countryid;
		_currency = obj.currency;
		_money = obj.money;
		_diamond = obj.diamond;
		_discount = obj.discount;
		_mail = obj.mail;
		base.Parse(node);
	}

    /// <summary>
    /// 调试信息
    /// </summary>
    public override string ToString()
    {
        // Placeholders {0} to {7} match CopyTo slots 0 to 7.
        return string.Format("Globalpay:[,id={0},payid={1},countryid={2},currency={3},money={4},diamond={5},discount={6},mail={7}]", id, payid, countryid, currency, money, diamond, discount, mail);
    }

    /// <summary>
    /// The body is empty, so calling Clear keeps all field values.
    /// </summary>
    public override void Clear ()
	{
	}

	public override object Copy ()
	{
		// Every field is a value type or an immutable string, so the shallow clone can be changed
		// without affecting this object.
		return this.MemberwiseClone ();
	}
	
	/// <summary>
	/// 数据拷贝。防止对static对象的修改
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		// A null array is ignored. A shorter array throws IndexOutOfRangeException after the
		// earlier slots have been written.
		if ( obj == null )
			return;
		_id = (int)obj[0];
		_payid = (int)obj[1];
		_countryid = (int)obj[2];
		_currency = (string)obj[3];
		// Slot 4 must hold a boxed float. A boxed double such as 9.99d, or a boxed int, makes this
		// unboxing throw InvalidCastException.
		_money = (float)obj[4];
		_diamond = (int)obj[5];
		_discount = (int)obj[6];
		_mail = (int)obj[7];
	}

	/// <summary>
	/// 数据返回拷贝。防止对static对象的修改
	/// </summary>
	public object[] CopyTo()
	{
		// The eight slots follow field order: id 0, payid 1, countryid 2, currency 3, money 4,
		// diamond 5, discount 6, mail 7.
		object[] obj = new object[8];
		obj[0] = _id;
		obj[1] = _payid;
		obj[2] = _countryid;
		obj[3] = _currency;
		obj[4] = _money;
		obj[5] = _diamond;
		obj[6] = _discount;
		obj[7] = _mail;
		return obj;
	}
	
	/// <summary>
	/// 数据拷贝。
	/// </summary>
	public void CopyFromPhp(object[] obj)
	{
		// Reads the same eight slots with the same exact-type casts as CopyFrom, so any array that
		// CopyTo produces is accepted here too.
		if ( obj == null )
			return;
		_id = (int)obj [0];
		_payid = (int)obj [1];
		_countryid = (int)obj [2];
		_currency = (string)obj [3];
		_money = (float)obj [4];
		_diamond = (int)obj [5];
		_discount = (int)obj [6];
		_mail = (int)obj [7];
	}
}
