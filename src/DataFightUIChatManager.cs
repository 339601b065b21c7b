/*
 * Holds chat lines added during a fight in a lazily created shared instance, handing them out
 * oldest first so that each line is consumed once.
 */
using UnityEngine;
using System.Collections.Generic;


//战斗界面中的聊天管理器，聊天中添加的数据，都添加在这里
/// <summary>
/// 保存队列用的聊天数据
/// </summary>
public class DataFightUIChatManager
{
    private static DataFightUIChatManager _inst;
    /// <summary>
    /// 队列
    /// </summary>
    public List<string> _list = new List<string>();

    /// <summary>
    /// 单例
    /// </summary>
    /// <returns></returns>
    public static DataFightUIChatManager Inst()
    {
        if (_inst == null)
        {
            _inst = new DataFightUIChatManager();
        }
        return _inst;
    }


    /// <summary>
    /// 添加一个聊天
    /// </summary>
    public void AddFightChat(string vData)
    {
        if (_list != null)
        {
            _list.Add(vData);
        }
    }

    /// <summary>
    /// 最新一条数据
    /// </summary>
    /// <returns></returns>
    public string GetData()
    {
        // Returns the oldest line and removes it, or null when the queue is empty. For lines A
        // then B, the first call gives A and the next gives B.
        string data = null;
        if (_list != null)
        {
            if (_list.Count > 0)
            {
                data = _list [0];
                _list.RemoveAt(0);
            }
        }
        return data;
    }
   
    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        _list.Clear();
    }
}
