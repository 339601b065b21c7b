/*
 * Parent window that links the two lists. OnClickBigChapter, reached by SendMessageUpwards from
 * the big-chapter list, passes the chosen id to the small-chapter list. Each frame, if the shared
 * plot data's isRefresh is set, the window passes it on to both lists and clears it.
 */
using UnityEngine;

public class WinPVEPlotTaskManager : BaseWin
{
    /// <summary>
    /// 大关管理类
    /// </summary>
    public BigChapterObjectManager _bigManager;

    /// <summary>
    /// 小关管理类
    /// </summary>
    public SmallChapterObjectManager _smallManager;

    /// <summary>
    /// 当前大关id
    /// </summary>
    private int curBigChapterId;

    private void Awake()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameProData.Inst().pvePlotManager.isRefresh)
        {
            _bigManager.isRefresh = true;
            _smallManager.isRefresh = true;
            GameProData.Inst().pvePlotManager.isRefresh = false;
        }
    }
    void OnClickBigChapter(int vId)
    {
        curBigChapterId = vId;
        _smallManager.SecletedTask(curBigChapterId);
    }
}
