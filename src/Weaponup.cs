/*
 * Holds one Weaponup row of level, conditions, two int arrays and melee. It is filled from an XML
 * element or from a WeaponupScript, and CopyTo and CopyFrom pass the five values through an object
 * array in a fixed slot order.
 */
using System.Xml;
using UnityEngine;

// This is an item class from xml
public class Weaponup : XmlObject
{
    private int _level;
    public int level { get { return _level; } }

    private int _conditions;
    public int conditions { get { return _conditions; } }

    private int[] _randomweapon;
    public int[] randomweapon { get { return _randomweapon; } }

    private int[] _specifiedweapon;
    public int[] specifiedweapon { get { return _specifiedweapon; } }

    private int _melee;
    public int melee { get { return _melee; } }


    // Constructor
    public Weaponup()
    {
    }

    /// <summary>
    /// Missing elements leave their fields unchanged. Integer elements go through int.Parse and the
    /// two lists through ParseToIntArr, and then the base class parses the same node.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("level") != null)
        {
            _level = int.Parse(node.SelectSingleNode("level").InnerText);
        }
        if (node.SelectSingleNode("conditions") != null)
        {
            _conditions = int.Parse(node.SelectSingleNode("conditions").InnerText);
        }
        if (node.SelectSingleNode("randomweapon") != null)
        {
            _randomweapon = this.ParseToIntArr(node.SelectSingleNode("randomweapon").InnerText);
        }
        if (node.SelectSingleNode("specifiedweapon") != null)
        {
            _specifiedweapon = this.ParseToIntArr(node.SelectSingleNode("specifiedweapon").InnerText);
        }
        if (node.SelectSingleNode("melee") != null)
        {
            _melee = int.Parse(node.SelectSingleNode("melee").InnerText);
        }
        base.Parse(node);
    }

    /// <summary>
    /// Requires a WeaponupScript; any other type makes the as-cast null and the first read throw.
    /// Both arrays are shared by reference with the script.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        WeaponupScript temp = node as WeaponupScript;
        _level = temp.level;
        _conditions = temp.conditions;
        _randomweapon = temp.randomweapon;
        _specifiedweapon = temp.specifiedweapon;
        _melee = temp.melee;
        base.Parse(node);
    }

    public override string ToString()
    {
        // The two int[] values print as their type name, not their contents.
        return string.Format("Weaponup:[,level={0},conditions={1},randomweapon={2},specifiedweapon={3},melee={4}]", level, conditions, randomweapon, specifiedweapon, melee);
    }

    public override void Clear()
    {

    }


    public override object Copy()
    {
        return base.MemberwiseClone();
    }

    /// <summary>
    /// Slots 0 to 4 must follow CopyTo's order and hold exactly int, int, int[], int[], int; a null
    /// obj changes nothing.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
        {
            return;
        }
        _level = (int)obj[0];
        _conditions = (int)obj[1];
        _randomweapon = (int[])obj[2];
        _specifiedweapon = (int[])obj[3];
        _melee = (int)obj[4];
    }

    public object[] CopyTo()
    {
        object[] obj = new object[5];
        obj[0] = _level;
        obj[1] = _conditions;
        obj[2] = _randomweapon;
        obj[3] = _specifiedweapon;
        obj[4] = _melee;
        return obj;
    }

}
