/*
 * Holds one 24-value record read from XML, from a QuestionScript asset, or from a CopyTo array,
 * and exposes it through get-only properties. The answerN/answerNback pairs for N from 1 to 4 are
 * strings, while the pairs for N from 5 to 8 are ints. The same naming therefore carries two
 * types, and each half goes through a different parse and cast. All three loaders write the same
 * private fields, so the last one called decides the values.
 */
using UnityEngine;
using System.Xml;

public class Question : XmlObject
{
	/// <summary>
	/// Declaration order, with the inherited _id and _name at slots 0 and 1, is the slot order
	/// CopyTo writes and CopyFrom reads.
	/// </summary>
	private string _question;
	private int _questionmode;
	private int _questiontype;
	private int _questionlv;
	private string _answer1;
	private string _answer1back;
	private string _answer2;
	private string _answer2back;
	private string _answer3;
	private string _answer3back;
	private string _answer4;
	private string _answer4back;
	private int _answer5;
	private int _answer5back;
	private int _answer6;
	private int _answer6back;
	private int _answer7;
	private int _answer7back;
	private int _answer8;
	private int _answer8back;
	private int _reward;
	private int _num;
	public Question()
	{
	}
	
	public override int id
	{
		get { return _id; }
	}
	
	public override string name
	{
		get { return _name; }
	}
	
	public string question
	{
		get { return _question; }
	}
	
	public int questionmode
	{
		get { return _questionmode; }
	}
	
	public int questiontype
	{
		get { return _questiontype; }
	}
	
	public int questionlv
	{
		get { return _questionlv; }
	}
	
	public string answer1
	{
		get { return _answer1; }
	}
	
	public string answer1back
	{
		get { return _answer1back; }
	}
	
	public string answer2
	{
		get { return _answer2; }
	}
	
	public string answer2back
	{
		get { return _answer2back; }
	}
	
	public string answer3
	{
		get { return _answer3; }
	}
	
	public string answer3back
	{
		get { return _answer3back; }
	}
	
	public string answer4
	{
		get { return _answer4; }
	}
	
	public string answer4back
	{
		get { return _answer4back; }
	}
	
	public int answer5
	{
		get { return _answer5; }
	}
	
	public int answer5back
	{
		get { return _answer5back; }
	}
	
	public int answer6
	{
		get { return _answer6; }
	}
	
	public int answer6back
	{
		get { return _answer6back; }
	}
	
	public int answer7
	{
		get { return _answer7; }
	}
	
	public int answer7back
	{
		get { return _answer7back; }
	}
	
	public int answer8
	{
		get { return _answer8; }
	}
	
	public int answer8back
	{
		get { return _answer8back; }
	}
	
	public int reward
	{
		get { return _reward; }
	}
	
	public int num
	{
		get { return _num; }
	}
	
    	/// <summary>
    	/// Reads each child element by exact name when present; absent elements leave their fields
    	/// unchanged, so on a reused instance a node with only
    	/// &lt;question&gt;text&lt;/question&gt; changes just _question.
    	/// </summary>
    	public override void Parse (XmlNode node)
	{
		if(node.SelectSingleNode("id")!=null){
			_id = int.Parse (node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("name")!=null){
			_name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("question")!=null){
			_question = node.SelectSingleNode("question").InnerText;
		}
		if(node.SelectSingleNode("questionmode")!=null){
			_questionmode = int.Parse (node.SelectSingleNode("questionmode").InnerText);
		}
		if(node.SelectSingleNode("questiontype")!=null){
			_questiontype = int.Parse (node.SelectSingleNode("questiontype").InnerText);
		}
		if(node.SelectSingleNode("questionlv")!=null){
			_questionlv = int.Parse (node.SelectSingleNode("questionlv").InnerText);
		}
		// answer1 through answer4back are copied as raw InnerText, so an empty element gives an
		// empty string and numeric-looking text such as 3 stays the string "3".
		if(node.SelectSingleNode("answer1")!=null){
			_answer1 = node.SelectSingleNode("answer1").InnerText;
		}
		if(node.SelectSingleNode("answer1back")!=null){
			_answer1back = node.SelectSingleNode("answer1back").InnerText;
		}
		if(node.SelectSingleNode("answer2")!=null){
			_answer2 = node.SelectSingleNode("answer2").InnerText;
		}
		if(node.SelectSingleNode("answer2back")!=null){
			_answer2back = node.SelectSingleNode("answer2back").InnerText;
		}
		if(node.SelectSingleNode("answer3")!=null){
			_answer3 = node.SelectSingleNode("answer3").InnerText;
		}
		if(node.SelectSingleNode("answer3back")!=null){
			_answer3back = node.SelectSingleNode("answer3back").InnerText;
		}
		if(node.SelectSingleNode("answer4")!=null){
			_answer4 = node.SelectSingleNode("answer4").InnerText;
		}
		if(node.SelectSingleNode("answer4back")!=null){
			_answer4back = node.SelectSingleNode("answer4back").InnerText;
		}
		// From answer5 on, values go through int.Parse: <answer5>3</answer5> sets 3, while
		// <answer5></answer5> throws FormatException and ends the method, so reward, num and the
		// base call are skipped.
		if(node.SelectSingleNode("answer5")!=null){
			_answer5 = int.Parse (node.SelectSingleNode("answer5").InnerText);
		}
		if(node.SelectSingleNode("answer5back")!=null){
			_answer5back = int.Parse (node.SelectSingleNode("answer5back").InnerText);
		}
		if(node.SelectSingleNode("answer6")!=null){
			_answer6 = int.Parse (node.SelectSingleNode("answer6").InnerText);
		}
		if(node.SelectSingleNode("answer6back")!=null){
			_answer6back = int.Parse (node.SelectSingleNode("answer6back").InnerText);
		}
		if(node.SelectSingleNode("answer7")!=null){
			_answer7 = int.Parse (node.SelectSingleNode("answer7").InnerText);
		}
		if(node.SelectSingleNode("answer7back")!=null){
			_answer7back = int.Parse (node.SelectSingleNode("answer7back").InnerText);
		}
		if(node.SelectSingleNode("answer8")!=null){
			_answer8 = int.Parse (node.SelectSingleNode("answer8").InnerText);
		}
		if(node.SelectSingleNode("answer8back")!=null){
			_answer8back = int.Parse (node.SelectSingleNode("answer8back").InnerText);
		}
		if(node.SelectSingleNode("reward")!=null){
			_reward = int.Parse (node.SelectSingleNode("reward").InnerText);
		}
		if(node.SelectSingleNode("num")!=null){
			_num = int.Parse (node.SelectSingleNode("num").InnerText);
		}
		// Called only after every field above has been read, so the base sees this object's values
		// filled in.
		base.Parse(node);
	}
	
	/// <summary>
	/// The cast throws InvalidCastException for any ScriptableBase that is not a QuestionScript.
	/// Otherwise all 24 fields are overwritten without presence checks, and then the base receives
	/// the same node.
	/// </summary>
	public override void Parse (ScriptableBase node)
	{
		QuestionScript questionScript = (QuestionScript)node;
		_id = questionScript.id;
		_name = questionScript.name;
		_question = questionScript.question;
		_questionmode = questionScript.questionmode;
		_questiontype = questionScript.questiontype;
		_questionlv = questionScript.questionlv;
		_answer1 = questionScript.answer1;
		_answer1back = questionScript.answer1back;
		_answer2 = questionScript.answer2;
		_answer2back = questionScript.answer2back;
		_answer3 = questionScript.answer3;
		_answer3back = questionScript.answer3back;
		_answer4 = questionScript.answer4;
		_answer4back = questionScript.answer4back;
		_answer5 = questionScript.answer5;
		_answer5back = questionScript.answer5back;
		_answer6 = questionScript.answer6;
		_answer6back = questionScript.answer6back;
		_answer7 = questionScript.answer7;
		_answer7back = questionScript.answer7back;
		_answer8 = questionScript.answer8;
		_answer8back = questionScript.answer8back;
		_reward = questionScript.reward;
		_num = questionScript.num;
		base.Parse(node);
	}
	
	public override string ToString ()
	{
		// Prints the 24 values in slot order through the properties; any placeholder index above
		// {23} would make string.Format throw FormatException, so the format text and the argument
		// list must change together.
		return string.Format ("Question:[,id={0},name={1},question={2},questionmode={3},questiontype={4},questionlv={5},answer1={6},answer1back={7},answer2={8},answer2back={9},answer3={10},answer3back={11},answer4={12},answer4back={13},answer5={14},answer5back={15},answer6={16},answer6back={17},answer7={18},answer7back={19},answer8={20},answer8back={21},reward={22},num={23}]", id, name, question, questionmode, questiontype, questionlv, answer1, answer1back, answer2, answer2back, answer3, answer3back, answer4, answer4back, answer5, answer5back, answer6, answer6back, answer7, answer7back, answer8, answer8back, reward, num);
	}
	
	public override void Clear ()
	{
	}
	
	/// <summary>
	/// Shallow clone: the clone gets its own copies of the int fields and shares the same string
	/// instances.
	/// </summary>
	public override object Copy ()
	{
		return this.MemberwiseClone();
	}
	
	/// <summary>
	/// Slots 0, 3 to 5 and 14 to 23 must be boxed ints, and slots 1, 2 and 6 to 13 strings or null.
	/// For example, a boxed long in slot 22 throws InvalidCastException after slots 0 to 21 are
	/// written. A null array returns at once.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if(obj==null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_question = (string)obj[2];
		_questionmode = (int)obj[3];
		_questiontype = (int)obj[4];
		_questionlv = (int)obj[5];
		_answer1 = (string)obj[6];
		_answer1back = (string)obj[7];
		_answer2 = (string)obj[8];
		_answer2back = (string)obj[9];
		_answer3 = (string)obj[10];
		_answer3back = (string)obj[11];
		_answer4 = (string)obj[12];
		_answer4back = (string)obj[13];
		_answer5 = (int)obj[14];
		_answer5back = (int)obj[15];
		_answer6 = (int)obj[16];
		_answer6back = (int)obj[17];
		_answer7 = (int)obj[18];
		_answer7back = (int)obj[19];
		_answer8 = (int)obj[20];
		_answer8back = (int)obj[21];
		_reward = (int)obj[22];
		_num = (int)obj[23];
	}
	
	/// <summary>
	/// Builds a fresh 24-slot array on each call, so changing it does not touch this object; ints
	/// are boxed and strings are stored by reference.
	/// </summary>
	public object[] CopyTo()
	{
		object[] obj = new object[24];
		obj[0] = _id ;
		obj[1] = _name ;
		obj[2] = _question ;
		obj[3] = _questionmode ;
		obj[4] = _questiontype ;
		obj[5] = _questionlv ;
		obj[6] = _answer1 ;
		obj[7] = _answer1back ;
		obj[8] = _answer2 ;
		obj[9] = _answer2back ;
		obj[10] = _answer3 ;
		obj[11] = _answer3back ;
		obj[12] = _answer4 ;
		obj[13] = _answer4back ;
		obj[14] = _answer5 ;
		obj[15] = _answer5back ;
		obj[16] = _answer6 ;
		obj[17] = _answer6back ;
		obj[18] = _answer7 ;
		obj[19] = _answer7back ;
		obj[20] = _answer8 ;
		obj[21] = _answer8back ;
		obj[22] = _reward ;
		obj[23] = _num ;
		return obj;
	}
}
