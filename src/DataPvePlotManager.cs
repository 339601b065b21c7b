using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Player progress: stages the server reports as reached, keyed by stage id.
/// </summary>
public class DataPvePlotManager
{
    public bool isRefresh = false;

	public int curBigId = 0;


    public int curSmallId;

    private Dictionary<int, DataSmallChapter> _list = new Dictionary<int, DataSmallChapter>();

    /// <summary>
    /// Both selections stay -1 until a stage is started.
    /// </summary>
    public int curSelectChapterId = -1;

    public int curSelectPveId = -1;

    /// <summary>
    /// Gets the list.
    /// </summary>
    /// <value>The list.</value>
    public Dictionary<int, DataSmallChapter> list
    {
        get { return _list; }
    }

    /// <summary>
    /// Adds the or refresh data.
    /// </summary>
    /// <param name="vData">V data.</param>
    public void AddOrRefreshData(DataSmallChapter vData)
    {
        if (_list.ContainsKey(vData.id))
        {
            _list[vData.id] = vData;
        }
        else
        {
            _list.Add(vData.id, vData);
        }
        // Any add or replace raises isRefresh, which WinPVEPlotTaskManager consumes and clears.
        isRefresh = true;
    }

    /// <summary>
    /// Gets the data by identifier.
    /// </summary>
    /// <returns>The data by identifier.</returns>
    /// <param name="vId">V identifier.</param>
    public DataSmallChapter GetDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        // A null result means the stage is not yet unlocked for the player.
        return null;
    }
}
