/*
 * Remembers which report ids were already seen, per room, in a lazily created shared instance so
 * that duplicates can be recognised.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 缓存收到的举报数据
/// </summary>
public class DataJubaoManager 
{
    private static DataJubaoManager _Inst;
    public static DataJubaoManager Inst
    {
        get
        {
            if (_Inst == null)
            {
                _Inst = new DataJubaoManager();
            }
            return _Inst;
        }
    }

    public string _roomName = string.Empty;   
    /// <summary>
    /// Entries are the current _roomName followed by the id, so room Alpha and id 3 give Alpha3.
    /// _roomName must therefore be set before adding or checking, and the same id counts again in
    /// another room.
    /// </summary>
    private List<string> _list = new List<string>();    //缓存被举报的玩家，举报套餐
    /// <summary>
    /// 添加收到的举报
    /// </summary>
    /// <param name="vJubaoId">举报套餐</param>
    public void AddJubaoData(int vJubaoId)
    {
        //如果列表中不存在该举报
        if (!_list.Contains( _roomName + vJubaoId.ToString()))
        {
            _list.Add(_roomName + vJubaoId.ToString());
        }
    }
    


    /// <summary>
    /// 是否已经有举报
    /// </summary>
    /// <returns></returns>
    public bool CheckIsHasJubao(int vJubaoId)
    {
        if (_list.Contains(_roomName + vJubaoId.ToString()))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        _list.Clear();
    }
}
