/*
 * Holds one question row read from XML. Parse stores the question text and answer1 to answer4 with
 * their back fields as raw strings, but answer5 to answer8 and their back fields as integers
 * through int.Parse. ToString prints all twenty-four fields in declaration order. Build the object
 * with the empty constructor and call Parse with the row's node; missing elements keep their
 * defaults, null for strings and 0 for integers.
 */
using System.Xml;
[System.Serializable]
public class QuestionScript : ScriptableBase
{
	public int id;
	public string name;
	public string question;
	public int questionmode;
	public int questiontype;
	public int questionlv;
	public string answer1;
	public string answer1back;
	public string answer2;
	public string answer2back;
	public string answer3;
	public string answer3back;
	public string answer4;
	public string answer4back;
	/// <summary>
	/// From answer5 on, the answer fields are int, not string, so a text answer in these elements
	/// makes int.Parse throw. An unused slot must be omitted or hold a number, because an empty
	/// &lt;answer5/&gt; also throws.
	/// </summary>
	public int answer5;
	public int answer5back;
	public int answer6;
	public int answer6back;
	public int answer7;
	public int answer7back;
	public int answer8;
	public int answer8back;
	public int reward;
	public int num;
	public QuestionScript() {
	}
	#region implemented abstract members of ScriptableBase
	/// <summary>
	/// Absent elements are skipped, so calling Parse twice on one instance merges the two nodes:
	/// the second node overwrites only the fields it contains. Each element is looked up twice,
	/// once in the test and once in the read, and if child elements repeat, the first one is used.
	/// </summary>
	public override void Parse (XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("question") != null)
		{
			this.question = node.SelectSingleNode("question").InnerText;
		}
		if(node.SelectSingleNode("questionmode") != null)
		{
			this.questionmode = int.Parse(node.SelectSingleNode("questionmode").InnerText);
		}
		if(node.SelectSingleNode("questiontype") != null)
		{
			this.questiontype = int.Parse(node.SelectSingleNode("questiontype").InnerText);
		}
		if(node.SelectSingleNode("questionlv") != null)
		{
			this.questionlv = int.Parse(node.SelectSingleNode("questionlv").InnerText);
		}
		if(node.SelectSingleNode("answer1") != null)
		{
			this.answer1 = node.SelectSingleNode("answer1").InnerText;
		}
		if(node.SelectSingleNode("answer1back") != null)
		{
			this.answer1back = node.SelectSingleNode("answer1back").InnerText;
		}
		if(node.SelectSingleNode("answer2") != null)
		{
			this.answer2 = node.SelectSingleNode("answer2").InnerText;
		}
		if(node.SelectSingleNode("answer2back") != null)
		{
			this.answer2back = node.SelectSingleNode("answer2back").InnerText;
		}
		if(node.SelectSingleNode("answer3") != null)
		{
			this.answer3 = node.SelectSingleNode("answer3").InnerText;
		}
		if(node.SelectSingleNode("answer3back") != null)
		{
			this.answer3back = node.SelectSingleNode("answer3back").InnerText;
		}
		if(node.SelectSingleNode("answer4") != null)
		{
			this.answer4 = node.SelectSingleNode("answer4").InnerText;
		}
		if(node.SelectSingleNode("answer4back") != null)
		{
			this.answer4back = node.SelectSingleNode("answer4back").InnerText;
		}
		// Integer parsing begins here. For example, <answer5>3</answer5> stores 3, but
		// <answer5>C</answer5> throws FormatException after answer1 through answer4back have
		// already been assigned.
		if(node.SelectSingleNode("answer5") != null)
		{
			this.answer5 = int.Parse(node.SelectSingleNode("answer5").InnerText);
		}
		if(node.SelectSingleNode("answer5back") != null)
		{
			this.answer5back = int.Parse(node.SelectSingleNode("answer5back").InnerText);
		}
		if(node.SelectSingleNode("answer6") != null)
		{
			this.answer6 = int.Parse(node.SelectSingleNode("answer6").InnerText);
		}
		if(node.SelectSingleNode("answer6back") != null)
		{
			this.answer6back = int.Parse(node.SelectSingleNode("answer6back").InnerText);
		}
		if(node.SelectSingleNode("answer7") != null)
		{
			this.answer7 = int.Parse(node.SelectSingleNode("answer7").InnerText);
		}
		if(node.SelectSingleNode("answer7back") != null)
		{
			this.answer7back = int.Parse(node.SelectSingleNode("answer7back").InnerText);
		}
		if(node.SelectSingleNode("answer8") != null)
		{
			this.answer8 = int.Parse(node.SelectSingleNode("answer8").InnerText);
		}
		if(node.SelectSingleNode("answer8back") != null)
		{
			this.answer8back = int.Parse(node.SelectSingleNode("answer8back").InnerText);
		}
		if(node.SelectSingleNode("reward") != null)
		{
			this.reward = int.Parse(node.SelectSingleNode("reward").InnerText);
		}
		if(node.SelectSingleNode("num") != null)
		{
			this.num = int.Parse(node.SelectSingleNode("num").InnerText);
		}
	}

	public override string ToString ()
	{
		// string.Format writes null arguments as empty text, so unset string answers show nothing
		// after their equals sign.
		return string.Format("QuestionScript:[,id={0},name={1},question={2},questionmode={3},questiontype={4},questionlv={5},answer1={6},answer1back={7},answer2={8},answer2back={9},answer3={10},answer3back={11},answer4={12},answer4back={13},answer5={14},answer5back={15},answer6={16},answer6back={17},answer7={18},answer7back={19},answer8={20},answer8back={21},reward={22},num={23}]"
			,id,name,question,questionmode,questiontype,questionlv,answer1,answer1back,answer2,answer2back,answer3,answer3back,answer4,answer4back,answer5,answer5back,answer6,answer6back,answer7,answer7back,answer8,answer8back,reward,num);
	}
	#endregion


}
