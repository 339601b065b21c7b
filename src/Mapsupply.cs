/*
 * Holds one map supply-point row (id, name, ScenceName, supply, preinstall, supplynumber), filled
 * from XML, from a MapsupplyScript asset or from an object array. Getters expose the values, and
 * in this class only the Parse overloads and CopyFrom write them. CopyTo and CopyFrom exchange all
 * six through an array laid out by MapsupplyCopy, with strings at slots 1 and 2 and ints in the
 * other slots.
 */
using UnityEngine;
using System.Xml;
using System;

//-通用-*地图刷新点
/// <summary>
/// Runtime supply-point row; id and name are inherited from XmlObject, the scene and supply counts
/// are declared here.
/// </summary>
public class Mapsupply: XmlObject
{
        public Mapsupply(){ }
        public override int id{get {return _id;}}

        public override string name{get {return _name;}}

        public string ScenceName{get {return _ScenceName;}}

        public int supply{get {return _supply;}}

        public int preinstall{get {return _preinstall;}}

        public int supplynumber{get {return _supplynumber;}}

        public override void Parse(XmlNode node)
        {
            // Missing elements keep their earlier values. ScenceName is copied as raw text, and an
            // empty element gives an empty string. The three counts go through int.Parse and throw
            // on non-numeric or out-of-range text such as 3000000000.
            if (node.SelectSingleNode("id") != null)
            {
                _id = int.Parse(node.SelectSingleNode("id").InnerText);
            }
            if (node.SelectSingleNode("name") != null)
            {
                _name = node.SelectSingleNode("name").InnerText;
            }
            if (node.SelectSingleNode("ScenceName") != null)
            {
                _ScenceName = node.SelectSingleNode("ScenceName").InnerText;
            }
            if (node.SelectSingleNode("supply") != null)
            {
                _supply = int.Parse(node.SelectSingleNode("supply").InnerText);
            }
            if (node.SelectSingleNode("preinstall") != null)
            {
                _preinstall = int.Parse(node.SelectSingleNode("preinstall").InnerText);
            }
            if (node.SelectSingleNode("supplynumber") != null)
            {
                _supplynumber = int.Parse(node.SelectSingleNode("supplynumber").InnerText);
            }

            base.Parse(node);
        }

        public override void Parse(ScriptableBase node)
        {
            // Throws InvalidCastException for anything but a MapsupplyScript.
            var data = ( MapsupplyScript )node;

            _id = data.id;

            _name = data.name;

            _ScenceName = data.ScenceName;

            _supply = data.supply;

            _preinstall = data.preinstall;

            _supplynumber = data.supplynumber;

            base.Parse(node);
        }

        public override string ToString()
        {
            return string.Format("Mapsupply:[,id={0},name={1},ScenceName={2},supply={3},preinstall={4},supplynumber={5}]",this.id,this.name,this.ScenceName,this.supply,this.preinstall,this.supplynumber );
        }

        private string _ScenceName;


        private int _supply;


        private int _preinstall;


        private int _supplynumber;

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
        // Shallow copy; the fields declared here are ints and immutable strings, so calling
        // CopyFrom on the clone does not touch the original's values.
        return this.MemberwiseClone();
    }

    /// <summary>
    /// 从object[]拷贝
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        // Null leaves the row unchanged. Otherwise the array needs six slots with strings at 1 and
        // 2, and a mismatch throws partway, after earlier fields were overwritten.
        if (obj == null) return;
        _id = (int)obj[(int)MapsupplyCopy.id];
        _name = (string)obj[(int)MapsupplyCopy.name];
        _ScenceName = (string)obj[(int)MapsupplyCopy.ScenceName];
        _supply = (int)obj[(int)MapsupplyCopy.supply];
        _preinstall = (int)obj[(int)MapsupplyCopy.preinstall];
        _supplynumber = (int)obj[(int)MapsupplyCopy.supplynumber];
    }

    /// <summary>
    /// 拷贝到object[]
    /// </summary>
    public object[] CopyTo()
    {
        // Six slots, one per MapsupplyCopy member.
        object[] objs=new object[6];
        objs[(int)MapsupplyCopy.id]=_id;
        objs[(int)MapsupplyCopy.name]=_name;
        objs[(int)MapsupplyCopy.ScenceName]=_ScenceName;
        objs[(int)MapsupplyCopy.supply]=_supply;
        objs[(int)MapsupplyCopy.preinstall]=_preinstall;
        objs[(int)MapsupplyCopy.supplynumber]=_supplynumber;
        return objs;
    }
}
public enum MapsupplyCopy{
    id,
    name,
    ScenceName,
    supply,
    preinstall,
    supplynumber,
}
