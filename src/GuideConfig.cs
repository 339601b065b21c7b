/*
 * Holds one row of tutorial-guide settings and fills it from either an XML element or a
 * GuideConfigScript asset. Both Parse overloads write the eighteen private fields first and then
 * pass the same source to the base Parse. The properties are read-only. A loaded row changes only
 * through another Parse call or through CopyFrom, which takes the positional array that CopyTo
 * builds. Copy returns a shallow MemberwiseClone, so the clone and the original share the same
 * string references.
 */
using System.Globalization;
using System.Xml;

/// <summary>
/// Fields with no matching XML child keep their initial values. Those are zero or null, except
/// _startNode and _saveNode, which start at -10 and stay -10 when the XML leaves them out.
/// </summary>
public class GuideConfig : XmlObject
{
	//引导行为类型
	private int _behaviourType;
	//提示显示
	private string _des;
	//关联窗口
	private string _window;
	//点击按钮名称
	private string _clickName;
	//点击按钮类型
	private int _clickType;
	//点击按钮路径
	private string _clickPath;
	//箭头指向
	private int _isPointer;
	//击杀都少个数引导
	private int _killCount;
	//指定第几个触发器开始
	private int _trggerIndex;
	//指定第几个触发器开始
	private int _attackIndex;
	//需要等待多久
	private float _waitForSecond;
	//是否强制开火
	private int _fireType;
	//播放的声音
	private string _soundPath;
	//1、检测节点，2保存节点3强制开始节点/
	private int _startNode = -10;
	//1、检测节点，2保存节点3强制开始节点/
    private int _saveNode = -10;
	//显示引导语的持续时间
	private int _second;
	//每次点击引导时，程序给该处于闲置状态的关卡绘制标记;
	private string _annotation;
	
	

	public GuideConfig () {
	}
	public override int id
	{
		get
		{
			return _id;
		}
	}
	public int behaviourType
	{
		get
		{
			return _behaviourType;
		}
	}
	
	public string des
	{
		get
		{
			return _des;
		}
	}
	
	public string window
	{
		get
		{
			return _window;
		}
	}
	
	public string clickName
	{
		get
		{
			return _clickName;
		}
	}
	public int clickType
	{
		get
		{
			return _clickType;
		}
	}
	public string clickPath
	{
		get
		{
			return _clickPath;
		}
	}
	public int isPointer
	{
		get
		{
			return _isPointer;
		}
	}
	public int killCount
	{
		get
		{
			return _killCount;
		}
	}
	public int trggerIndex
	{
		get
		{
			return _trggerIndex;
		}
	}
	public int attackIndex
	{
		get
		{
			return _attackIndex;
		}
	}
	public float waitForSecond
	{
		get
		{
			return _waitForSecond;
		}
	}
	
	public int fireType
	{
		get
		{
			return _fireType;
		}
	}
	
	public string soundPath
	{
		get
		{
			return _soundPath;
		}
	}
	
	/// <summary>
	/// Reads -10 when the startNode element was absent from the XML. Parse(ScriptableBase) always
	/// replaces it with the asset's value.
	/// </summary>
	public int startNode
	{
		get
		{
			return _startNode;
		}
	}
	
	public int saveNode
	{
		get
		{
			return _saveNode;
		}
	}
	
	public int second
	{
		get
		{
			return _second;
		}
	}
	
	public string annotation
	{
		get
		{
			return _annotation;
		}
	}
	
	
	
	
		/// <summary>
		/// Each element is looked up by name among the node's children, and a missing element
		/// leaves its field unchanged. Parsing a second node into the same object can therefore mix
		/// values from both nodes. Integer fields go through int.Parse, which throws
		/// FormatException on empty or non-numeric text, for example an empty killCount element.
		/// </summary>
		public override void Parse (XmlNode node)
		{
			
			if (node.SelectSingleNode ("id") != null) {
				_id = int.Parse (node.SelectSingleNode ("id").InnerText);
			}
			if (node.SelectSingleNode("behaviourType")!=null)
			{
				_behaviourType = int.Parse(node.SelectSingleNode("behaviourType").InnerText);
			}
			if (node.SelectSingleNode("des")!=null)
			{
				_des = node.SelectSingleNode("des").InnerText;
			}
			if (node.SelectSingleNode("window")!=null)
			{
				_window = node.SelectSingleNode("window").InnerText;
			}
			if (node.SelectSingleNode("clickName")!=null)
			{
				_clickName = node.SelectSingleNode("clickName").InnerText;
			}
			if (node.SelectSingleNode("clickType")!=null)
			{
				_clickType = int.Parse(node.SelectSingleNode("clickType").InnerText);
			}
			if (node.SelectSingleNode("clickPath")!=null)
			{
				_clickPath = node.SelectSingleNode("clickPath").InnerText;
			}
			if (node.SelectSingleNode("isPointer")!=null)
			{
				_isPointer = int.Parse(node.SelectSingleNode("isPointer").InnerText);
			}
			if (node.SelectSingleNode("killCount")!=null)
			{
				_killCount = int.Parse(node.SelectSingleNode("killCount").InnerText);
			}
			if (node.SelectSingleNode("trggerIndex")!=null)
			{
				_trggerIndex = int.Parse(node.SelectSingleNode("trggerIndex").InnerText);
			}
			if (node.SelectSingleNode("attackIndex")!=null)
				{
					_attackIndex = int.Parse(node.SelectSingleNode("attackIndex").InnerText);
				}
			
			if (node.SelectSingleNode("waitForSecond")!=null)
			{
				// float.Parse uses the invariant culture, so "0.5" reads as one half on every
				// device whatever its decimal mark.
				_waitForSecond = float.Parse(node.SelectSingleNode("waitForSecond").InnerText, CultureInfo.InvariantCulture);
			}
			if (node.SelectSingleNode("fireType")!=null)
			{
				_fireType = int.Parse(node.SelectSingleNode("fireType").InnerText);
			}	
			if (node.SelectSingleNode("soundPath")!=null)
			{
				_soundPath = node.SelectSingleNode("soundPath").InnerText;
			}
			if (node.SelectSingleNode("startNode")!=null)
			{
				_startNode = int.Parse(node.SelectSingleNode("startNode").InnerText);
			}	
			if (node.SelectSingleNode("saveNode")!=null)
			{
				_saveNode = int.Parse(node.SelectSingleNode("saveNode").InnerText);
			}
			if (node.SelectSingleNode("second")!=null)
			{
				_second = int.Parse(node.SelectSingleNode("second").InnerText);
			}
			if (node.SelectSingleNode("annotation")!=null)
			{
				_annotation = node.SelectSingleNode("annotation").InnerText;
			}
			
			
			// The base Parse runs last, after every field here has been filled.
			base.Parse (node);
		}
		/// <summary>
		/// The cast throws InvalidCastException when node is not a GuideConfigScript. Unlike the
		/// XML path, this path copies every field without a check, so an asset's 0 in startNode
		/// replaces the -10 initial value.
		/// </summary>
		public override void Parse (ScriptableBase node)
		{
			GuideConfigScript temp= (GuideConfigScript) node;
			_id = temp.id;
			_behaviourType = temp.behaviourType;
			_des = temp.des;
			_window = temp.window;
			_clickName = temp.clickName;
			_clickType = temp.clickType;
			_clickPath = temp.clickPath;
			_isPointer = temp.isPointer;
			_killCount = temp.killCount;
			_trggerIndex = temp.trggerIndex;
			_attackIndex = temp.attackIndex;
			_waitForSecond = temp.waitForSecond;
			_fireType = temp.fireType;
			_soundPath = temp.soundPath;
			_startNode = temp.startNode;
			_saveNode = temp.saveNode;
			_second = temp.second;
			_annotation = temp.annotation;
			base.Parse(node);
		}
		
		/// <summary>
		/// Builds a one-line dump with the values in the same order as CopyTo's slots 0 to 17. Null
		/// strings print as empty text.
		/// </summary>
		public override string ToString ()
		{
			return	string.Format("GuideConfig:[,id={0},behaviourType={1},des={2},window={3},clickName={4},clickType={5},clickPath={6},isPointer={7},killCount={8},trggerIndex={9},attackIndex={10},waitForSecond={11},fireType={12},soundPath={13},startNode={14},saveNode={15},second={16},annotation={17}]", new object[]{id, behaviourType, des, window, clickName, clickType, clickPath, isPointer, killCount, trggerIndex, attackIndex, waitForSecond, fireType, soundPath, startNode, saveNode, second, annotation});
		}
	
		//释放
		public override void Clear ()
		{
		}
	
		/// <summary>
		/// Returns a new GuideConfig with the same field values. The result is typed as object, so
		/// callers cast it back.
		/// </summary>
		public override object Copy ()
		{
			return this.MemberwiseClone ();
		}
		/// <summary>
		/// Needs at least 18 slots in CopyTo's layout. Each cast unboxes, so slot 11 must hold a
		/// boxed float and the int slots must hold boxed ints. Otherwise InvalidCastException is
		/// thrown part way, and the fields before it are already overwritten. A null array returns
		/// without changing anything.
		/// </summary>
		public void CopyFrom (object[] obj)
		{
			if (obj == null) {
				return;
			}
			_id=(int)obj[0];
			_behaviourType=(int)obj[1];
			_des=(string)obj[2];
			_window=(string)obj[3];
			_clickName=(string)obj[4];
			_clickType=(int)obj[5];
			_clickPath=(string)obj[6];
			_isPointer=(int)obj[7];
			_killCount=(int)obj[8];
			_trggerIndex=(int)obj[9];
			_attackIndex=(int)obj[10];
			_waitForSecond=(float)obj[11];
			_fireType=(int)obj[12];
			_soundPath=(string)obj[13];
			_startNode=(int)obj[14];
			_saveNode=(int)obj[15];
			_second=(int)obj[16];
			_annotation=(string)obj[17];
	
		}
		/// <summary>
		/// Boxes each field into a fixed slot, from 0 for id through 11 for waitForSecond as a
		/// float to 17 for annotation. CopyFrom reads the same layout, so a new field needs a new
		/// slot in both methods and a larger array here.
		/// </summary>
		public object[] CopyTo()
		{
			object[] obj = new object[18];
			obj[0] = _id;
			obj[1] = _behaviourType;
			obj[2] = _des;
			obj[3] = _window;
			obj[4] = _clickName;
			obj[5] = _clickType;
			obj[6] = _clickPath;
			obj[7] = _isPointer;
			obj[8] = _killCount;
			obj[9] = _trggerIndex;
			obj[10] = _attackIndex;
			obj[11] = _waitForSecond;
			obj[12] = _fireType;
			obj[13]=_soundPath;
			obj[14]=_startNode;
			obj[15]=_saveNode;
			obj[16]=_second;
			obj[17]=_annotation;
			
			return obj;
		}
	}
