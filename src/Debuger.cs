/*
 * Captures runtime errors and produces debug text. BugCollect is a persistent component that, for
 * each error-level log entry with a stack trace not seen before, builds a report with player,
 * platform, scene and hardware details and sends it over UDP. CSDebug routes messages to the Unity
 * log and an in-game console according to two flags set by Initialize, and its LogRecord builds
 * numbered step traces. ExtendLog turns arrays, lists, sets, dictionaries and network streams into
 * one-line strings for those calls. WatchVar subclasses register themselves with the console when
 * they are constructed.
 */
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine;

public class BugCollect : MonoBehaviour, IException
{
    public static System.String battleStartTime;

    /// <summary>
    /// Shared LogCollect whose RegisterLogCallback is added to onLogCallback beside this
    /// component's handler.
    /// </summary>
    public static LogCollect logfile = new LogCollect();
    /// <summary>
    /// Static multicast delegate that carries both handlers; anything invoking it reaches this
    /// component and logfile.
    /// </summary>
    public static Application.LogCallback onLogCallback;

    /// <summary>
    /// Stack traces already reported. Nothing here clears the list, so a trace is sent only the
    /// first time it is seen.
    /// </summary>
    List<System.String> bug = new List<System.String>();
    /// <summary>
    /// Reused builder, emptied at the start of each handled entry.
    /// </summary>
    System.Text.StringBuilder sb = new System.Text.StringBuilder();

    void Awake()
    {
        // Keeps the collector alive across scene loads, so the list of reported traces persists
        // with it.
        DontDestroyOnLoad(gameObject);
    }
    void OnEnable()
    {
        // Each OnEnable adds both handlers again. OnDisable resets the whole delegate, so an
        // enable/disable pair does not leave duplicates.
        onLogCallback += new Application.LogCallback(RegisterLogCallback);
        onLogCallback += new Application.LogCallback(logfile.RegisterLogCallback);
    }


    void OnDisable()
    {
        // Drops every subscriber, including any added outside this class.
        onLogCallback = null;
        // Also clears whatever callback Unity itself holds.
        Application.RegisterLogCallback(null);
    }

    void RegisterLogCallback(System.String logString, System.String stackTrace, LogType type)
    {
        // Only Error, Assert and Exception entries get past this check.
        if (type == LogType.Log || type == LogType.Warning) return;

        sb.Remove(0, sb.Length);
        // Deduplication keys on the stack trace, not the message, so two messages raised from the
        // same trace are reported once.
        if (!bug.Contains(stackTrace))
        {
            bug.Add(stackTrace);
            // Dereferences the current player record; if player or me is null, this line throws
            // inside the log handler.
            var sendLogString = "[" + GameProData.Inst().player.me.playerID + " - " + GameStaticData.GetNormalName(GameProData.Inst().player.me.playerName) + "]";
            sb.Append("\r\n>>> ");
            sb.Append(" - time:");
            sb.Append(System.DateTime.Now);
            sb.Append("\r\n\tuser: ");
            sb.Append(sendLogString);
            sb.Append("\r\n\tPlatform: ");
            sb.Append(Application.platform);
            sb.Append(" version: " + VersionParameter.versionCode);
            sb.Append("\r\n\tScene: ");
            sb.Append(Application.loadedLevelName);
            sb.Append("\r\n\tLogType: ");
            sb.Append(type);
            sb.Append("\r\n\tLogString: ");
            sb.Append(logString);
            sb.Append("\r\n\tStackTrace:\r\n\t\t ");
            // Puts a line break and indent after every ")", so each frame tends to start a new
            // line. For example, "A.B ()" becomes "A.B ()\r\n\t\t".
            sb.Append(stackTrace.Replace(")", ")\r\n\t\t"));
            sb.Append("\r\n\tprocessor:");
            sb.Append(SystemInfo.processorCount);
            sb.Append("\r\n\tsystemMemory:");
            sb.Append(SystemInfo.systemMemorySize);
            sb.Append("\r\n\tgraphicsMemory:");
            sb.Append(SystemInfo.graphicsMemorySize);
            sb.Append("\r\n\tPixelFillrate:");
            sb.Append(SystemInfo.graphicsPixelFillrate);
            sb.Append("\r\n\t---------------------------------------------------------");
            sb.Append("\r\n\t");
            // Hands the finished report to ErrorException, which sends it over UDP.
            ErrorException(sb.ToString(), null);
        }
    }


    /// <summary>
    /// Finds or creates the single "__BugCollect" object, so repeated calls reuse one component.
    /// The UDP start below still runs on every call.
    /// </summary>
    public static void Initialize() {
        GameObject cs = GameObject.Find("__BugCollect");
        if (cs == null)
        {
            cs = new GameObject("__BugCollect");
            cs.AddComponent<BugCollect>();
        }
        
        UDP.Inst.Start(NetReceiveRoleBasicData.UdpIP, NetReceiveRoleBasicData.UdpPort);
    }
    public BugCollect()
    {

    }

    /// <summary>
    /// Sends the error report to the bug collector started by Initialize.
    /// </summary>
    public void ErrorException(string exception, object obj)
    {
        // Depends on Initialize having started UDP.Inst with the configured address and port.
        UDP.Inst.SendTo(exception);
    }
}

public static class CSDebug
{
    /// <summary>
    /// Written into the header of every LogRecord.Begin.
    /// </summary>
    public static string battleStartTime;
    /// <summary>
    /// Accumulates a numbered trace. Begin resets it and writes a header, then each Append adds one
    /// line.
    /// </summary>
    public class LogRecord
    {
        public StringBuilder sb = new StringBuilder();//用来记录数据
        int count;//用来记录次数
        long timestamp;//记录时间

        public LogRecord()
        {

        }
        public void Begin(string text)//开始记录
        {
            // The start ticks are stored once; every line passes this same value to
            // DateHandle.GetTimeStampMs.
            timestamp = DateTime.UtcNow.Ticks;//得到当前时间
            count = 0;//清空次数
            //清空sb并且记录string开始的参数（传进来的参数）
            sb.Remove(0, sb.Length);
            sb.Append(text);
            sb.Append(" - ");
            sb.Append(CSDebug.battleStartTime);
            sb.Append(" - ");
            sb.Append(DateTime.Now.ToString());
            sb.Append(";");
            sb.Append(DateHandle.GetTimeStampMs(timestamp).ToString());
            sb.Append('\n');


        }

        /// <summary>
        /// Because obj is typed UnityEngine.Object, the null test uses Unity's equality operator,
        /// so a destroyed object also prints "null".
        /// </summary>
        public void Append(UnityEngine.Object obj)//记录UnityEngine.Object
        {
            count++;
            sb.Append(" ");
            // The counter gives 1-based sequence numbers. After Begin, Append("a") then
            // Append("b") yields lines starting " 1-a;" and " 2-b;".
            sb.Append(count);
            sb.Append("-");
            sb.Append(obj == null ? "null" : obj.ToString());//根据Object是否为空来判断，赋值为Null或者Object
            sb.Append(";");
            sb.Append(DateHandle.GetTimeStampMs(timestamp).ToString());
            sb.Append('\n');
        }

        public void Append(object obj)//记录Object类型
        {
            count++;
            sb.Append(" ");
            sb.Append(count);
            sb.Append("-");
            sb.Append(obj == null ? "null" : obj.ToString());
            sb.Append(";");
            sb.Append(DateHandle.GetTimeStampMs(timestamp).ToString());
            sb.Append('\n');
        }

        /// <summary>
        /// A null string appends nothing, leaving " 1-;" with an empty text field.
        /// </summary>
        public void Append(string text)//记录字符串
        {
            count++;
            sb.Append(" ");
            sb.Append(count);
            sb.Append("-");
            sb.Append(text);
            sb.Append(";");
            sb.Append(DateHandle.GetTimeStampMs(timestamp).ToString());
            sb.Append('\n');

        }

        public override string ToString()
        {
            return sb.ToString();
        }
    }

    /// <summary>
    /// One shared record; callers that Begin on it overwrite each other's trace.
    /// </summary>
    public static LogRecord lr = new LogRecord();

    static bool mIsShowConsole;
    /// <summary>
    /// The setter keeps DebugConsole.IsOpen in step with the flag and clears the console log
    /// whenever it is opened.
    /// </summary>
    static bool isShowConsole
    {
        get
        {
            return mIsShowConsole;
        }
        set
        {
            mIsShowConsole = value;
            DebugConsole.IsOpen = value;

            if (DebugConsole.IsOpen)
            {
                DebugConsole.Instance.ClearLog();
            }
        }
    }

    /// <summary>
    /// The Unity log is on and the console off until Initialize changes them.
    /// </summary>
    static bool isShowLog = true;

    public static void Initialize(bool Log, bool Console)
    {
        isShowLog = Log;
        isShowConsole = Console;
    }

    /// <summary>
    /// Each sink is checked independently, so an error can reach both, either or neither.
    /// </summary>
    public static void LogError(string content)
    {
        if (isShowLog)
        {
            Debug.LogError(string.Format(" Error:  [ -- {0} -- ]", content));
        }
        if (isShowConsole)
        {
            DebugConsole.LogError(string.Format(" Error:  [ -- {0} -- ]", content));
        }
    }

    /// <summary>
    /// Plain messages go only to the console; isShowLog is not consulted, so Log never writes to
    /// the Unity log.
    /// </summary>
    public static void Log(string content)
    {
        if (isShowConsole)
        {
            DebugConsole.Log(string.Format("[ -- {0} -- ]", content));
        }
    }
    /// <summary>
    /// This and the following collection overloads format through ExtendLog, then pass the text to
    /// Log(string).
    /// </summary>
    public static void Log(int[] self)//对象                                    
    {
        Log(self.ToLog());
    }

    public static void Log(float[] self)//对象                                    
    {
        Log(self.ToLog());
    }

    public static void Log(string[] self)//对象                                    
    {
        Log(self.ToLog());
    }

    public static void Log(object[] self)//对象                                    
    {
        Log(self.ToLog());
    }

    public static void Log(object[] self, int length)//对象                                    
    {
        Log(self.ToLog(length));
    }

    public static void Log(System.Collections.Generic.List<int> self)//对象       
    {
        Log(self.ToLog());
    }

    public static void Log(System.Collections.Generic.List<float> self)//对象       
    {
        Log(self.ToLog());
    }

    public static void Log(System.Collections.Generic.List<string> self)//对象       
    {
        Log(self.ToLog());
    }

    public static void Log(System.Collections.Generic.List<object> self)//对象       
    {
        Log(self.ToLog());
    }

    /// <summary>
    /// Formatting the stream logs a "1-&gt;" line itself before this call logs the "2-&gt;" line,
    /// so the console gets two entries.
    /// </summary>
    public static void Log(UnityNetwork.NetBitStream self)//对象       
    {
        Log(self.ToLog());
    }
}
/// <summary>
/// 对象扩展
/// </summary>
public static class ExtendLog
{
    /// <summary>
    /// 返回字符串
    /// 格式： type:类型 [a,b,c,d]
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string ToLog(this int[] self)
    {
        return ToLog<int>(self);
    }

    public static string ToLog(this float[] self)
    {
        return ToLog<float>(self);
    }

    public static string ToLog(this string[] self)
    {
        return ToLog<string>(self);
    }

    public static string ToLog(this object[] self)
    {
        return ToLog<object>(self);
    }

    public static string ToLog(this object[] self, int length)
    {
        return ToLog<object>(self,length);
    }

    public static string ToLog(this UnityEngine.Object[] self)
    {
        return ToLog<UnityEngine.Object>(self);
    }

    public static string ToLog(this UnityNetwork.NetBitStream self)
    {
        // Logs the whole byte array first.
        CSDebug.Log("1->" + self.BYTES.ToLog());
        // Returns only the first BodyLength + 2 elements; the length-limited ToLog clamps this to
        // the array size.
        return "2->" + self.BYTES.ToLog(self.BodyLength + 2);
    }

    /// <summary>
    /// 泛型数组转换
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string ToLog<T>(this T[] self)
    {
        // Produces text such as "type:System.Int32[] [1,2,3]", printing null elements as "null".
        StringBuilder sb = new StringBuilder();

        sb.Append("type:");
        sb.Append(self.GetType());
        sb.Append(" [");

        int length = self.Length;

        if (length > 0)
            sb.Append(self[0] == null ? "null" : self[0].ToString());

        for (int i = 1; i < length; i++)
        {
            sb.Append(",");
            sb.Append(self[i] == null ? "null" : self[i].ToString());
        }
        sb.Append("]");

        return sb.ToString();
    }

    /// <summary>
    /// 泛型数组转换
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <param name="length">截取的长度</param>
    /// <returns></returns>
    public static string ToLog<T>(this T[] self, int length)
    {
        StringBuilder sb = new StringBuilder();

        sb.Append("type:");
        sb.Append(self.GetType());
        sb.Append(" [");
        // Caps the count at the array length. Five requested on three elements prints three, and
        // zero or a negative count prints none.
        length = length < self.Length ? length : self.Length;

        if (length > 0)
            sb.Append(self[0] == null ? "null" : self[0].ToString());

        for (int i = 1; i < length; i++)
        {
            sb.Append(",");
            sb.Append(self[i] == null ? "null" : self[i].ToString());
        }
        // Closes with " ]" (with a space), unlike the unlimited array version.
        sb.Append(" ]");

        return sb.ToString();
    }

    /// <summary>
    /// 泛型链表转换
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string ToLog(this List<int> self)
    {
        return ToLog<int>(self);
    }

    public static string ToLog(this List<float> self)
    {
        return ToLog<float>(self);
    }

    public static string ToLog(this List<string> self)
    {
        return ToLog<string>(self);
    }

    public static string ToLog(this List<object> self)
    {
        return ToLog<object>(self);
    }

    public static string ToLog(this List<UnityEngine.Object> self)
    {
        return ToLog<UnityEngine.Object>(self);
    }

    
    /// <summary>
    /// A null list prints "type:null ( )". GetType().Name gives the bare generic name such as
    /// "List`1", and elements are not null-checked.
    /// </summary>
    public static string ToLog<T>(this List<T> self)
    {
        StringBuilder sb = new StringBuilder();

        sb.Append("type:");
        sb.Append(self == null ? "null" : self.GetType().Name);
        sb.Append(" (");

        int length = self == null ? 0 : self.Count;

        if (length > 0)
            sb.Append(self[0].ToString());

        for (int i = 1; i < length; i++)
        {
            sb.Append(",");
            sb.Append(self[i].ToString());
        }
        sb.Append(" )");

        return sb.ToString();
    }

    /// <summary>
    /// 泛型集合转换
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string ToLog(this HashSet<int> self)
    {
        return ToLog<int>(self);
    }

    public static string ToLog(this HashSet<string> self)
    {
        return ToLog<string>(self);
    }

    public static string ToLog(this HashSet<Vector3> self)
    {
        return ToLog<Vector3>(self);
    }

    public static string ToLog(this HashSet<Vector2> self)
    {
        return ToLog<Vector2>(self);
    }

    public static string ToLog(this HashSet<Quaternion> self)
    {
        return ToLog<Quaternion>(self);
    }

    
    public static string ToLog<T>(this HashSet<T> self)
    {
        StringBuilder sb = new StringBuilder();

        sb.Append("type:");
        sb.Append(self.GetType());
        sb.Append(" [");

        // Elements are written in enumeration order with no separator, so {1,2} prints as "12".
        foreach (T t in self)
        {
            sb.Append(t.ToString());
        }
        sb.Append(" ]");

        return sb.ToString();
    }

    public static string ToLog(this Dictionary<int, int> self)
    {
        return ToLog<int, int>(self);
    }

    public static string ToLog(this Dictionary<int, string> self)
    {
        return ToLog<int, string>(self);
    }

    public static string ToLog(this Dictionary<int, object> self)
    {
        return ToLog<int, object>(self);
    }

    public static string ToLog(this Dictionary<string, int> self)
    {
        return ToLog<string, int>(self);
    }

    public static string ToLog(this Dictionary<string, string> self)
    {
        return ToLog<string, string>(self);
    }

    public static string ToLog(this Dictionary<string, object> self)
    {
        return ToLog<string, object>(self);
    }
    /// <summary>
    /// 泛型字典转换
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string ToLog<T, U>(this Dictionary<T, U> self)
    {
        StringBuilder sb = new StringBuilder();

        sb.Append("type:");
        sb.Append(self.GetType());
        sb.Append(" [");

        // Each pair goes on its own line as " {key,value } ". A null value throws when ToString is
        // called on it.
        foreach (var kvp in self)
        {
            sb.Append("\n {");
            sb.Append(kvp.Key.ToString());
            sb.Append(",");
            sb.Append(kvp.Value.ToString());
            sb.Append(" } ");
        }

        sb.Append(" ]");

        return sb.ToString();
    }
}

/// <summary>
/// Base for named values the console can display; GetValue supplies the current value as an object.
/// </summary>
public abstract class WatchVar
{
    public WatchVar(string name)
    {
        _name = name;
        // Registers under the constructor's name. Changing Name later only changes _name, not the
        // name passed to RegisterWatchVar.
        DebugConsole.RegisterWatchVar(_name, this);
    }
    /// <summary>
    /// The initializer runs before the constructor body, so this default is always replaced by the
    /// constructor argument.
    /// </summary>
    string _name = "Default WatchVar";
    public string Name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }

    public abstract object GetValue();
}

/// <summary>
/// Float watch; GetValue boxes the current value on each call.
/// </summary>
public class WatchFloat : WatchVar
{
    public WatchFloat(string name) : base(name) { }

    float _value;
    public float Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
        }
    }

    public override object GetValue()
    {
        return _value;
    }
}

/// <summary>
/// Integer watch, read by the console through GetValue.
/// </summary>
public class WatchInt : WatchVar
{
    public WatchInt(string name) : base(name) { }

    int _value;
    public int Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
        }
    }

    public override object GetValue()
    {
        return _value;
    }
}

/// <summary>
/// Boolean watch, read by the console through GetValue.
/// </summary>
public class WatchBool : WatchVar
{
    public WatchBool(string name) : base(name) { }

    bool _value;
    public bool Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
        }
    }

    public override object GetValue()
    {
        return _value;
    }
}
