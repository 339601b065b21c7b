/*
 * Keeps track of open windows and provides a common parent for them. IntoRoot re-parents a window
 * under this transform at local origin with unit scale, without adding it to the list. OutRoot
 * removes and returns the first listed window with a matching name, FindWin returns it without
 * removing it, and Clear calls Close on each listed window.
 */
using System.Collections.Generic;
using UnityEngine;


public class WindowsRoot :MonoBehaviour
{
    /// <summary>
    /// 主界面
    /// </summary>
    private List<BaseWin> _baseWins = new List<BaseWin>();
    public List<BaseWin> BaseWins
    {
        get { return _baseWins; }
    }

    /// <summary>
    /// 主界面打开统一入口
    /// </summary>
    /// <param name="baseWin"></param>
    public void IntoRoot(BaseWin baseWin)
    {
        baseWin.transform.parent = transform;
        // Assigning transform.parent keeps the world position, so the local position and scale are
        // reset afterward.
        baseWin.transform.localPosition = new Vector3(0, 0, 0);
        baseWin.transform.localScale = new Vector3(1, 1, 1);
    }

    //是否有对应名称的窗口
    public BaseWin OutRoot(string name)
    {
        for(int i=0;i<_baseWins.Count;i++)
        {
            // A component's name is its GameObject's name, so this matches the same name FindWin
            // checks.
            if(_baseWins[i].name == name)
            {
                BaseWin destroyObj = _baseWins[i];

                // The method returns right after Remove, so the index shift caused by removal
                // never affects the loop.
                _baseWins.Remove(destroyObj);

                return destroyObj;
            }
    
        
        }
        return null;
    }
    public void Clear()
    {
        for (int i = 0;i < _baseWins.Count;i++)
        {
            // This loop does not remove entries from the list.
            _baseWins[i].Close();
        }
        
    }

    /// <summary>
    /// 通过名字查找指定窗口
    /// </summary>
    /// <param name="winName"></param>
    /// <returns></returns>
    public BaseWin FindWin(string winName)
    {
        foreach (var baseWin in _baseWins)
        {
            if (baseWin.gameObject.name == winName)
            {
                return baseWin;
            }
        }
        return null;
    }
}
