using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

/***
 * 相机配置
 * XML属性列表:
<Camera>
   <id></id>
   <type></type>
   <time></time>
   <param1></param1>
   <param2></param2>
   <delayTime></delayTime>
</Camera> 
 */

public class CameraData
{
    private int _id ;
	private int _type ;
	private int _time ;
	private string _param1 ;
	private int _param2 ;
	private int _delayTime ;


	public int id
    {
		get { return _id; }
		set { _id = value; }
	}

	public int type
    {
		get { return _type; }
		set { _type = value; }
	}

	public int time
    {
		get { return _time; }
		set { _time = value; }
	}

	public string param1
    {
		get { return _param1; }
		set { _param1 = value; }
	}

	public int param2
    {
		get { return _param2; }
		set { _param2 = value; }
	}

	public int delayTime
    {
		get { return _delayTime; }
		set { _delayTime = value; }
	}

	
	
    public void Parse(System.Xml.XmlNode node)
    {
		//解析表格
		if (node.SelectSingleNode("id") != null)
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		if (node.SelectSingleNode("type") != null)
			_type = int.Parse(node.SelectSingleNode("type").InnerText);
		if (node.SelectSingleNode("time") != null)
			_time = int.Parse(node.SelectSingleNode("time").InnerText);
		if (node.SelectSingleNode("param1") != null)
			_param1 = node.SelectSingleNode("param1").InnerText;
		if (node.SelectSingleNode("param2") != null)
			_param2 = int.Parse(node.SelectSingleNode("param2").InnerText);
		if (node.SelectSingleNode("delayTime") != null)
			_delayTime = int.Parse(node.SelectSingleNode("delayTime").InnerText);
		
    }

    public void Clear()
    {
    }

    public void Copy()
    {
    }

}
