/*
 * Scrolls a UIGrid's children upward in groups and moves them to the bottom again, so the list
 * repeats without end. Init must run first to fetch the grid and timings. StartScoll then runs a
 * coroutine that waits stayTime, tweens the whole object up by teamcount cells over moveTime, and
 * meanwhile moves one child at a time below the last.
 */
using UnityEngine;
using System.Collections;

public class LoopListView : UnityEngine.MonoBehaviour
{
    private UIGrid grid;

    private bool moveing = false;

    private float stayTime = 3;//每个固定的时间

    private float moveTime = 1;//移动一格需要花的时间

    private int teamcount = 3;//每组个数

    private int indexToMove = -1;

    public void Init(float stayTime, float moveTime, int teamcount)
    {
        grid = GetComponent<UIGrid>();

        this.stayTime = stayTime;
        this.moveTime = moveTime;
        this.teamcount = teamcount;
    }

    //开始滚动
    public void StartScoll()
    {
        // With no more children than one group, there is nothing to scroll.
        if (grid.transform.GetChildCount() <= teamcount)
        {
            return;
        }

        StopAllCoroutines();
        StartCoroutine(CoScoll());
    }

    //停止滚动
    public void StopScoll()
    {
        StopAllCoroutines();
    }

    IEnumerator CoScoll()
    {
        // Loops until the object is disabled or StopScoll is called, which ends this
        // loop.
        while (true)
        {
            if (moveing)
            {
                yield return 0;
            }
            else
            {
                yield return new WaitForSeconds(stayTime);
                ShowNextTeam();
                for(int i = 0; i < teamcount; i++)
                {
                    // Spreads the moves over the tween; for example, teamcount 3 and moveTime 1
                    // moves one child every third of a second.
                    yield return new WaitForSeconds(moveTime / teamcount);
                    LoopHandle();
                }
            }
        }
    }

    //显示下一组
    private void ShowNextTeam()
    {
        TweenPosition tp = this.transform.GetComponent<TweenPosition>();
        if (tp == null)
        {
            tp = this.gameObject.AddComponent<TweenPosition>();
        }
        Vector3 vo = this.transform.localPosition;
        tp.from = vo;
        tp.to = vo + new Vector3(0, grid.cellHeight * teamcount, 0);
        tp.duration = moveTime;
        // The tween is reused for each move, so the finish callback is added only once.
        if (tp.onFinished.Count == 0)
        {
            tp.onFinished.Add(new EventDelegate(OnMoveFinish));
        }
   
        tp.ResetToBeginning();
        tp.PlayForward();
  
        moveing = true;
    }

    //滚动结束
    private void OnMoveFinish()
    {
        moveing = false;
    }

    //循环处理
    private void LoopHandle()
    {
        // Goes through the children in turn from 0, and drops each one by the full list height so
        // it sits below the others.
        indexToMove++;
        if (indexToMove > this.transform.GetChildCount() - 1)
        {
            indexToMove = 0;
        }
        Transform item = grid.transform.GetChild(indexToMove);
        if(item != null)
        {
            item.localPosition -= new Vector3(0, grid.transform.GetChildCount() * grid.cellHeight);
        }
    }
}
