/*
 * Base class for the guild module panels; subclasses override the Init variant they need, and most
 * of those variants do nothing here. OpenPanel and ClosePanel toggle Root. If no Root was
 * assigned, they look up a child named "root" on first use.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using UnityEngine;
using Broadcast;

/// <summary>
/// 工会那些模块的基类 只需覆盖自己需要的方法
/// </summary>
public class TeamOperateBase : ScrollDragListBase
{
    public TeamOperateType OperateType;
    private WinTeam _winTeam;
    public GameObject Root;
    /// <summary>
    /// Set only by the parameterless Init; the overloads that take lists leave it false.
    /// </summary>
    protected bool _Inited = false;

    public virtual void Init()
    {
        _Inited = true;
    }

    public virtual void Init(List<List<ShopData>> dataList)
    {

    }

    public virtual void Init(List<List<CSDataBase>> dataList)
    {

    }

    public virtual void Init(List<DataRank> dataList)
    {

    }

    public virtual void Init(List<FriendData> dataList)
    {

    }

    public virtual void OpenPanel()
    {
        if (Root == null)
        {
            Root = transform.FindChild("root").gameObject;
        }
        Root.SetActive(true);
    }

    public virtual void ClosePanel()
    {
        if (Root == null)
        {
            Root = transform.FindChild("root").gameObject;
        }
        Root.SetActive(false);
    }

}
