/*
 * Holds one row of a GPU matching table read from XML and tests a lowercased GPU name against it.
 * Parse fills the fields from child elements and lowercases the text fields, so Compare can match
 * them with IndexOf. A caller runs Compare once per row and passes the same level, find flag and
 * log builder to every call. Each row can then lower the running level on a partial match, or set
 * it outright on a full match.
 */
using System;
using System.Xml;

public class Device
{
    private string _name;
    private int _grade;
    private string _brand;
    private string _model;
    private string _num;
    private int _memory;
    private byte _lv;
    private byte _minlv;

    /// <summary>
    /// When true, a partial match lowers the level only if the memory passed to Compare is below
    /// this row's memory value.
    /// </summary>
    public bool isCheckMemory = false;

    public string name { get { return _name; } }
    public int grade { get { return _grade; } }
    public string brand { get { return _brand; } }
    public string model { get { return _model; } }
    public string num { get { return _num; } }
    public int memory { get { return _memory; } }
    public byte lv { get { return _lv; } }
    public byte minlv { get { return _minlv; } }

    /// <summary>
    /// A missing child element leaves its field at the default (null or 0). Empty memory, lv or
    /// minlv text falls back to 2048, 0 and 0. Grade has no such fallback, so empty or non-numeric
    /// grade text throws, and lv or minlv text above 255 makes byte.Parse throw.
    /// </summary>
    public void Parse(XmlNode node)
    {
        string value = null;
        if (node.SelectSingleNode("name") != null)
        {
            _name = node.SelectSingleNode("name").InnerText.ToLower();
        }
        if (node.SelectSingleNode("grade") != null)
        {
            _grade = int.Parse(node.SelectSingleNode("grade").InnerText);
        }
        if (node.SelectSingleNode("brand") != null)
        {
            _brand = node.SelectSingleNode("brand").InnerText.ToLower();
        }
        if (node.SelectSingleNode("model") != null)
        {
            _model = node.SelectSingleNode("model").InnerText.ToLower();
        }
        if (node.SelectSingleNode("num") != null)
        {
            _num = node.SelectSingleNode("num").InnerText.ToLower();
        }
        if (node.SelectSingleNode("memory") != null)
        {
            value = (node.SelectSingleNode("memory").InnerText);
            _memory = (value == null || value == string.Empty) ? 2048 : int.Parse(value);
        }
        if (node.SelectSingleNode("lv") != null)
        {
            value = (node.SelectSingleNode("lv").InnerText);
            _lv = (value == null || value == string.Empty) ? (byte)0 : byte.Parse(value);
        }
        if (node.SelectSingleNode("minlv") != null)
        {
            value = (node.SelectSingleNode("minlv").InnerText);
            _minlv = (value == null || value == string.Empty) ? (byte)0 : byte.Parse(value);
        }
    }

    public void Clear() { }
    public void Copy() { }

    public override string ToString()
    {
        return string.Format("[Device name={0},grade={1},brand={2},model={3},num={4},memory={5},lv={6},minlv={7}]", name, grade, brand, model, num, memory, lv, minlv);
    }

    /// <summary>
    /// A row matches in three steps: the brand is found in content (or the row has no brand), then
    /// the model and num are each found at a position after the brand's. Example: content "abc x
    /// 500", brand "abc" at 0, model "x" at 4, num "500" at 6; this sets find and sets level to lv.
    /// If num is "600", IndexOf gives -1, which is not above 0, so level only drops to minlv.
    /// </summary>
    public void Compare(string content, int memory, ref byte level, ref bool find, ref System.Text.StringBuilder error)
    {
        if (content != null)
        {
            int index;
            if (brand == null)
                index = -1;
            else
                index = content.IndexOf(brand);

            error.Append(string.Format("\ncontent:{0} [brand({1}:{2})", content, brand, index));
            if (index >= 0 || brand == null)
            {
                error.Append(string.Format(",model:({0}:{1})", model, model != null ? content.IndexOf(model) : -1));
                // With a null brand, index stays -1, so a model found at any position passes. A
                // model that is not found gives -1 and fails in both cases.
                if (string.IsNullOrEmpty(model) || content.IndexOf(model) > index)
                {
                    error.Append(string.Format(",number:({0}:{1})] <{2},{3}>", num, num != null ? content.IndexOf(num) : -1, _minlv, _minlv));
                    if (string.IsNullOrEmpty(num) || content.IndexOf(num) > index)
                    {
                        find = true;
                        level = _lv;
                    }
                    else if (isCheckMemory)
                    {
                        if (memory < _memory && level > _minlv)
                        {
                            level = _minlv;
                        }
                    }
                    else if (level > _minlv)
                    {
                        level = _minlv;
                    }
                }
            }
            error.Append("]");
        }
    }
}
