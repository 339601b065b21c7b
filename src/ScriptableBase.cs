using System.Xml;
using System.Globalization;

/// <summary>
/// Base for rows parsed from XML; the array helpers split on '|'.
/// </summary>
public class ScriptableBase : UnityEngine.ScriptableObject
{
	///<summary>
	///xml文件数组分割的区分符。
	///</summary>
	private const char SPLIT = '|';
	public ScriptableBase ()
	{
		
	}
	///<summary>
	///对象中成员变量得一步到位赋值。参数为解析包过后的axml文件的根节点。
	///</summary>
	public virtual void Parse (XmlNode node)
	{
		
	}
	
	///<summary>
	///实例化复杂数据。与class sub_as_class 相关联 
	///</summary>
	public virtual void Parse (ScriptableBase node)
	{
		
	}
	
	/// <summary>
	/// 解析成int数组
	/// </summary>
	/// <param name="InnerText">解析的xml文件中的文本</param>
	/// <returns>返回该文本解析后的int数组</returns>
	protected int[] ParseToIntArr(string InnerText)
	{
		// An empty string still splits to one empty entry, which int.Parse rejects with
		// FormatException.
		if(InnerText == null){
			return null;
		}
		
		string[] arr = InnerText.Split(SPLIT);
		int num = arr.Length;
		int[] intArr = new int[num];
		for(int i = 0;i<num;i++){
			intArr[i] = int.Parse(arr[i]);
		}
		return intArr;
	}
	
	/// <summary>
	/// 解析成float数组
	/// </summary>
	/// <param name="InnerText">解析的xml文件中的文本</param>
	/// <returns>返回该文本解析后的float数组</returns>
	protected float[] ParseToFloatArr(string InnerText)
	{
		// Null or empty text gives null rather than an empty array.
		if(InnerText == null || InnerText == string.Empty)
		{
			return null;
		}
		string[] arr = InnerText.Split(SPLIT);
		int num = arr.Length;
		float[] floatArr = new float[num];
		for(int i = 0;i<num;i++){
			// Values are parsed with the invariant culture, so a decimal point is expected
			// as in "1.5".
			floatArr[i] = float.Parse(arr[i], CultureInfo.InvariantCulture);
		}
		return floatArr;
	}
	
	/// <summary>
	/// 解析成string数组
	/// </summary>
	/// <param name="InnerText">解析的xml文件中的文本</param>
	/// <returns>返回该文本解析后的string数组</returns>
	protected string[] ParseToStrArr(string InnerText)
	{
		// An empty string yields a one-element array holding an empty string.
		if(InnerText == null){
			return null;
		}
		return InnerText.Split(SPLIT);
	}
	
}
