/*
 * Holds one shop row of ten integer values (id, stall, money, rmbwepon, rmbweponnum, dimerpon,
 * dimerponnum, dimprice, nodiscount, discount), filled from XML, from a MarketScript asset or from
 * an object array. Getters expose them read-only, and in this class only the two Parse overloads
 * and CopyFrom write them. CopyTo and CopyFrom move all ten values through an array indexed by
 * MarketCopy, so that enum, the array size and both methods must change together.
 */
using UnityEngine;
using System.Xml;
using System;

//-商业-*商城数据
/// <summary>
/// Runtime shop row; only id is an override, every price and limit field is declared in this class.
/// </summary>
public class Market: XmlObject
{
        public Market(){ }
        public override int id{get {return _id;}}

        public int stall{get {return _stall;}}

        public int money{get {return _money;}}

        public int rmbwepon{get {return _rmbwepon;}}

        public int rmbweponnum{get {return _rmbweponnum;}}

        public int dimerpon{get {return _dimerpon;}}

        public int dimerponnum{get {return _dimerponnum;}}

        public int dimprice{get {return _dimprice;}}

        public int nodiscount{get {return _nodiscount;}}

        public int discount{get {return _discount;}}

        public override void Parse(XmlNode node)
        {
            // Every element is optional and must be an integer. A missing element keeps the prior
            // value, while an empty or non-numeric one makes int.Parse throw, leaving the fields
            // already parsed from this row set.
            if (node.SelectSingleNode("id") != null)
            {
                _id = int.Parse(node.SelectSingleNode("id").InnerText);
            }
            if (node.SelectSingleNode("stall") != null)
            {
                _stall = int.Parse(node.SelectSingleNode("stall").InnerText);
            }
            if (node.SelectSingleNode("money") != null)
            {
                _money = int.Parse(node.SelectSingleNode("money").InnerText);
            }
            if (node.SelectSingleNode("rmbwepon") != null)
            {
                _rmbwepon = int.Parse(node.SelectSingleNode("rmbwepon").InnerText);
            }
            if (node.SelectSingleNode("rmbweponnum") != null)
            {
                _rmbweponnum = int.Parse(node.SelectSingleNode("rmbweponnum").InnerText);
            }
            if (node.SelectSingleNode("dimerpon") != null)
            {
                _dimerpon = int.Parse(node.SelectSingleNode("dimerpon").InnerText);
            }
            if (node.SelectSingleNode("dimerponnum") != null)
            {
                _dimerponnum = int.Parse(node.SelectSingleNode("dimerponnum").InnerText);
            }
            if (node.SelectSingleNode("dimprice") != null)
            {
                _dimprice = int.Parse(node.SelectSingleNode("dimprice").InnerText);
            }
            if (node.SelectSingleNode("nodiscount") != null)
            {
                _nodiscount = int.Parse(node.SelectSingleNode("nodiscount").InnerText);
            }
            if (node.SelectSingleNode("discount") != null)
            {
                _discount = int.Parse(node.SelectSingleNode("discount").InnerText);
            }

            base.Parse(node);
        }

        public override void Parse(ScriptableBase node)
        {
            // The cast requires a MarketScript and throws InvalidCastException otherwise.
            var data = ( MarketScript )node;

            _id = data.id;

            _stall = data.stall;

            _money = data.money;

            _rmbwepon = data.rmbwepon;

            _rmbweponnum = data.rmbweponnum;

            _dimerpon = data.dimerpon;

            _dimerponnum = data.dimerponnum;

            _dimprice = data.dimprice;

            _nodiscount = data.nodiscount;

            _discount = data.discount;

            base.Parse(node);
        }

        public override string ToString()
        {
            // The format string has ten placeholders, 0 to 9, each bound to the getter in the same
            // position. Adding a field needs both a new placeholder and a new argument.
            return string.Format("Market:[,id={0},stall={1},money={2},rmbwepon={3},rmbweponnum={4},dimerpon={5},dimerponnum={6},dimprice={7},nodiscount={8},discount={9}]",this.id,this.stall,this.money,this.rmbwepon,this.rmbweponnum,this.dimerpon,this.dimerponnum,this.dimprice,this.nodiscount,this.discount );
        }

        private int _stall;


        private int _money;


        private int _rmbwepon;


        private int _rmbweponnum;


        private int _dimerpon;


        private int _dimerponnum;


        private int _dimprice;


        private int _nodiscount;


        private int _discount;

    /// <summary>
    /// 内存清理
    /// </summary>
    public override void Clear()
    {
    }
    /// <summary>
    /// 拷贝
    /// </summary>
    public override object Copy()
    {
        // Shallow copy; every field declared here is an int, so the clone holds its own copies of
        // those values.
        return this.MemberwiseClone();
    }

    /// <summary>
    /// 从object[]拷贝
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        // Null is ignored. Each of the ten slots must hold a boxed int, because unboxing a long or
        // a string throws InvalidCastException.
        if (obj == null) return;
        _id = (int)obj[(int)MarketCopy.id];
        _stall = (int)obj[(int)MarketCopy.stall];
        _money = (int)obj[(int)MarketCopy.money];
        _rmbwepon = (int)obj[(int)MarketCopy.rmbwepon];
        _rmbweponnum = (int)obj[(int)MarketCopy.rmbweponnum];
        _dimerpon = (int)obj[(int)MarketCopy.dimerpon];
        _dimerponnum = (int)obj[(int)MarketCopy.dimerponnum];
        _dimprice = (int)obj[(int)MarketCopy.dimprice];
        _nodiscount = (int)obj[(int)MarketCopy.nodiscount];
        _discount = (int)obj[(int)MarketCopy.discount];
    }

    /// <summary>
    /// 拷贝到object[]
    /// </summary>
    public object[] CopyTo()
    {
        // Ten slots for the ten MarketCopy members; for example, a row with id 7 and discount 80
        // puts 7 in slot 0 and 80 in slot 9.
        object[] objs=new object[10];
        objs[(int)MarketCopy.id]=_id;
        objs[(int)MarketCopy.stall]=_stall;
        objs[(int)MarketCopy.money]=_money;
        objs[(int)MarketCopy.rmbwepon]=_rmbwepon;
        objs[(int)MarketCopy.rmbweponnum]=_rmbweponnum;
        objs[(int)MarketCopy.dimerpon]=_dimerpon;
        objs[(int)MarketCopy.dimerponnum]=_dimerponnum;
        objs[(int)MarketCopy.dimprice]=_dimprice;
        objs[(int)MarketCopy.nodiscount]=_nodiscount;
        objs[(int)MarketCopy.discount]=_discount;
        return objs;
    }
}
/// <summary>
/// Slot indexes run from id at 0 to discount at 9 in declaration order, the same order ToString
/// uses.
/// </summary>
public enum MarketCopy{
    id,
    stall,
    money,
    rmbwepon,
    rmbweponnum,
    dimerpon,
    dimerponnum,
    dimprice,
    nodiscount,
    discount,
}
