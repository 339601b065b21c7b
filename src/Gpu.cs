/*
 * Holds one graphics-card row: name, brand, model, a text number, memory and integer grading
 * values, plus a float gradetemp. The row is filled from an XML row, from a GpuScript asset or
 * from a nine-slot object array. No member here sets _id, and only name is overridden, so slot 0
 * of the array layout is name.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

/// <summary>
/// 显卡模型
/// </summary>
public class Gpu : XmlObject
{
	/// <summary>
	/// _gradetemp is the only float column. _num is stored as text and never parsed.
	/// </summary>
	private float _gradetemp;
	private int _grade;
	private string _brand;
	private string _model;
	private string _num;
	private int _memory;
	private int _lv;
	private int _minlv;

	public Gpu()
	{
	}

	/// <summary>
	/// 数据字段:显卡名称
	/// </summary>
	public override string name
	{
		get { return _name; }
	}

	/// <summary>
	/// 数据字段:分级支撑
	/// </summary>
	public float gradetemp
	{
		get { return _gradetemp; }
	}

	/// <summary>
	/// 数据字段:分级
	/// </summary>
	public int grade
	{
		get { return _grade; }
	}

	/// <summary>
	/// 数据字段:品牌
	/// </summary>
	public string brand
	{
		get { return _brand; }
	}

	/// <summary>
	/// 数据字段:型号
	/// </summary>
	public string model
	{
		get { return _model; }
	}

	/// <summary>
	/// 数据字段:编号
	/// </summary>
	public string num
	{
		get { return _num; }
	}

	/// <summary>
	/// 数据字段:内存大小(GB)
	/// </summary>
	public int memory
	{
		get { return _memory; }
	}

	/// <summary>
	/// 数据字段:难度增加
	/// </summary>
	public int lv
	{
		get { return _lv; }
	}

	/// <summary>
	/// 数据字段:最高难度
	/// </summary>
	public int minlv
	{
		get { return _minlv; }
	}

    /// <summary>
    /// 解析数据行
    /// </summary>
	public override void Parse(XmlNode node)
	{
		// A missing element keeps the field's earlier value, which is 0 or null on a new instance.
		if (node.SelectSingleNode("name") != null) {
			_name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("gradetemp") != null) {
			// gradetemp is parsed with the invariant culture, whatever the device's decimal
			// separator. The other numeric fields use int.Parse and throw on empty text.
			_gradetemp = float.Parse(node.SelectSingleNode("gradetemp").InnerText, CultureInfo.InvariantCulture);
		}
		if (node.SelectSingleNode("grade") != null) {
			_grade = int.Parse(node.SelectSingleNode("grade").InnerText);
		}
		if (node.SelectSingleNode("brand") != null) {
			_brand = node.SelectSingleNode("brand").InnerText;
		}
		if (node.SelectSingleNode("model") != null) {
			_model = node.SelectSingleNode("model").InnerText;
		}
		if (node.SelectSingleNode("num") != null) {
			// Kept as raw text, so values with leading zeros or letters stay unchanged.
			_num = node.SelectSingleNode("num").InnerText;
		}
		if (node.SelectSingleNode("memory") != null) {
			_memory = int.Parse(node.SelectSingleNode("memory").InnerText);
		}
		if (node.SelectSingleNode("lv") != null) {
			_lv = int.Parse(node.SelectSingleNode("lv").InnerText);
		}
		if (node.SelectSingleNode("minlv") != null) {
			_minlv = int.Parse(node.SelectSingleNode("minlv").InnerText);
		}
		// Runs only after all nine columns of this class have been read.
		base.Parse(node);
	}

    /// <summary>
    /// 解析数据行
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        // Throws InvalidCastException for an asset that is not a GpuScript. Every field is
        // overwritten unconditionally, and _id is left untouched.
        GpuScript obj = (GpuScript)node;
		_name = obj.name;
		_gradetemp = obj.gradetemp;
		_grade = obj.grade;
		_brand = obj.brand;
		_model = obj.model;
		_num = obj.num;
		_memory = obj.memory;
		_lv = obj.lv;
		_minlv = obj.minlv;
		base.Parse(node);
	}

    /// <summary>
    /// 调试信息
    /// </summary>
    public override string ToString()
    {
        // Placeholders {0} to {8} match CopyTo slots 0 to 8.
        return string.Format("Gpu:[,name={0},gradetemp={1},grade={2},brand={3},model={4},num={5},memory={6},lv={7},minlv={8}]", name, gradetemp, grade, brand, model, num, memory, lv, minlv);
    }

    /// <summary>
    /// The body is empty, so calling Clear changes no field.
    /// </summary>
    public override void Clear ()
	{
	}

	public override object Copy ()
	{
		// The fields are value types or immutable strings, so the clone is effectively
		// independent.
		return this.MemberwiseClone ();
	}
	
	/// <summary>
	/// 数据拷贝。防止对static对象的修改
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		// A null array is ignored. Slots must hold boxed values of the exact field types.
		if ( obj == null )
			return;
		_name = (string)obj[0];
		// Slot 1 must hold a boxed float, so a boxed double such as 1.5d throws
		// InvalidCastException here.
		_gradetemp = (float)obj[1];
		_grade = (int)obj[2];
		_brand = (string)obj[3];
		_model = (string)obj[4];
		_num = (string)obj[5];
		_memory = (int)obj[6];
		_lv = (int)obj[7];
		_minlv = (int)obj[8];
	}

	/// <summary>
	/// 数据返回拷贝。防止对static对象的修改
	/// </summary>
	public object[] CopyTo()
	{
		// The nine slots follow field order: name 0, gradetemp 1, grade 2, brand 3, model 4, num
		// 5, memory 6, lv 7, minlv 8.
		object[] obj = new object[9];
		obj[0] = _name;
		obj[1] = _gradetemp;
		obj[2] = _grade;
		obj[3] = _brand;
		obj[4] = _model;
		obj[5] = _num;
		obj[6] = _memory;
		obj[7] = _lv;
		obj[8] = _minlv;
		return obj;
	}
}
