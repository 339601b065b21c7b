using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In-game debug console: keeps the log lines written while it is open and the watched variables
/// registered by WatchVar, by name, and draws them while open. Debuger opens and closes it and
/// clears the log on opening.
/// </summary>
public class DebugConsole : MonoBehaviour
{
    /// <summary>
    /// Lines kept; older lines are dropped first.
    /// </summary>
    public const int MaxLines = 200;

    private static DebugConsole instance;
    private static bool isOpen;
    private static Dictionary<string, WatchVar> watchVars = new Dictionary<string, WatchVar>();

    private List<string> lines = new List<string>();
    private Vector2 scroll;

    public static DebugConsole Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("DebugConsole");
                instance = go.AddComponent<DebugConsole>();
                DontDestroyOnLoad(go);
            }
            return instance;
        }
    }

    public static bool IsOpen
    {
        get { return isOpen; }
        set { isOpen = value; }
    }

    public List<string> Lines
    {
        get { return lines; }
    }

    public static Dictionary<string, WatchVar> WatchVars
    {
        get { return watchVars; }
    }

    public void ClearLog()
    {
        lines.Clear();
    }

    public static void Log(string message)
    {
        Instance.AddLine(message);
    }

    public static void LogError(string message)
    {
        Instance.AddLine("[Error] " + message);
    }

    /// <summary>
    /// A second variable with the same name replaces the first.
    /// </summary>
    public static void RegisterWatchVar(string name, WatchVar watchVar)
    {
        watchVars[name] = watchVar;
    }

    private void AddLine(string message)
    {
        lines.Add(message);
        if (lines.Count > MaxLines)
        {
            lines.RemoveAt(0);
        }
    }

    /// <summary>
    /// The watched variables first, "name: value" a line each, then the log lines.
    /// </summary>
    void OnGUI()
    {
        if (!isOpen)
        {
            return;
        }
        scroll = GUILayout.BeginScrollView(scroll, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height));
        foreach (KeyValuePair<string, WatchVar> each in watchVars)
        {
            GUILayout.Label(each.Key + ": " + each.Value.GetValue());
        }
        for (int i = 0; i < lines.Count; i++)
        {
            GUILayout.Label(lines[i]);
        }
        GUILayout.EndScrollView();
    }
}
