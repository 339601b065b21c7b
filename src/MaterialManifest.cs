/*
 * Holds serialized material records, each a shader name plus parallel arrays of property keys and
 * typed values, and turns them into a lookup by record name. ParseToDic must run after the asset
 * loads and before GetMaterialProperty, because the dictionary is private and deserialization does
 * not fill it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MaterialManifest : ScriptableObject
{
	public string name;
	public string[] shaders;
	public MaterialProperty[] elems;
	
	public enum ValType : byte
	{
		Float,
		String,
		Texture,
		Color,
		Vector4
	}
	
	[Serializable]
	public class MaterialProperty
	{
		public string name;
		public string shader;
		public string[] keys;
		public Property[] property;
		public MaterialProperty ()
		{
		}
		
		public void parse()
		{			
			int len = property.Length;
			for(int i = 0; i < len; i++)
			{
				property[i].parse();
			}			
		}
		
		public override string ToString ()
		{
			return string.Format ("[MaterialProperty name={0}, shader={1}, keys={2}]", name, shader, ExtendLog.ToLog(keys));
		}
	}
	
	[Serializable]
	public class Property
	{
		public ValType type;
		public string val;
		public float[] arr;
		
		/// <summary>
		/// Color and vector4 read arr[0..3], so these records need four floats; an entry of
		/// {1,0,0,1} yields opaque red.
		/// </summary>
		public Color color
		{
			get
			{
				return new Color(arr[0], arr[1], arr[2], arr[3]);
			}
		}
		
		public Vector4 vector4
		{
			get
			{
				return new Vector4(arr[0], arr[1], arr[2], arr[3]);
			}
		}
		
		public Property ()
		{
		}
		
		public void parse()
		{
			switch(type)
			{
				case ValType.Float:
					val = null;
					break;
			}
		}
	}

	private Dictionary<string, MaterialProperty> dic = new Dictionary<string, MaterialProperty>();
	public void ParseToDic()
	{
		int len = elems.Length;
        for (int i = 0; i < len; i++)
        {
            // When two records share a name the first is kept, and running this again adds nothing
            // new.
            if (!dic.ContainsKey(elems[i].name))
            {
                dic.Add(elems[i].name, elems[i]);
                elems[i].parse();
            }
		} 
	}

	public MaterialProperty GetMaterialProperty(string key)
	{
		if (dic.ContainsKey (key))
			return dic [key];
		else
			return null;
	}
}
