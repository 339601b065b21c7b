using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 十连抽特效管理
/// </summary>
public class MultipleFireEffectManage : MonoBehaviour
{
    public List<GameObject> targetList;
    /// <summary>
    /// 目标预设
    /// </summary>
    public GameObject target;
    public GameObject agienTenFireBtn;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject closeBtn;
    /// <summary>
    /// 目标Grid
    /// </summary>
    public Transform grid;
    /// <summary>
    /// 起始位置
    /// </summary>
    public Vector3 startPos;
    /// <summary>
    /// 结束位置
    /// </summary>
    private Vector3 endPos;

    private Vector3 gridPos;
    /// <summary>
    /// 移动时间
    /// </summary>
    public float duration = 1;
    /// <summary>
    /// 删除组建时间延迟
    /// </summary>
    public float delTweenDuration = 0.1f;

    /// <summary>
    /// 当前移动物体的计数器
    /// </summary>
    private int _curIndex = 0;

    /// <summary>
    /// 列表中总的物体个数
    /// </summary>
    private float itemCount;

    public int baseIconWidth;

    public int baseIconHight;
    // Use this for initialization
    void Start()
    {
        // Stored as float and compared against _curIndex; the chain stops once the last target is
        // reached.
        itemCount = targetList.Count;
        if (grid != null)
        {
            gridPos = grid.localPosition;
        }
    }

    void OnEnabled()
    {
        CreateItem();
    }

    /// <summary>
    /// 一键十连购买点击
    /// </summary>
    public void StarFire()
    {
        itemCount = targetList.Count;
        gridPos = grid.localPosition;
        _curIndex = 0;
        CreateItem();
    }
	/// <summary>
    /// 创建购买成功的紫色道具
	/// </summary>

    private void CreateItem()
    {
        // Each clone flies to one target cell; the next is created only when the previous position
        // tween finishes, so items arrive one after another.
        Transform _t = Instantiate(target.transform) as Transform;
        _t.parent = target.transform.parent;
        _t.localScale = Vector3.one;
        _t.localPosition = Vector3.zero;
      TweenPosition  tp = _t.gameObject.AddComponent<TweenPosition>();
        tp.from = startPos;
        // Target offset is grid position plus the cell's local position, so the grid must share
        // the parent space of target.
        tp.to = gridPos + targetList[_curIndex].transform.localPosition;
        tp.duration = duration;
        EventDelegate.Add(tp.onFinished,()=>{ AddOnFinished(tp); });

        TweenRotation tr = _t.gameObject.AddComponent<TweenRotation>();
        tr.from = Vector3.zero;
        // 1800 degrees about z is five full turns during the flight.
        tr.to = Vector3.forward * 1800;
        EventDelegate.Add(tr.onFinished, () => { Destroy(tr, delTweenDuration); });


        TweenScale ts = _t.gameObject.AddComponent<TweenScale>();
        ts.from = Vector3.zero;
        ts.to = Vector3.one;
        EventDelegate.Add(ts.onFinished, () => { Destroy(ts, delTweenDuration); });

    }

    /// <summary>
    /// 当前这个UITween播放完毕
    /// </summary>
    /// <param name="uit">播放完毕的UITween</param>
    private void AddOnFinished(UITweener uit)
    {
        Destroy(uit, delTweenDuration);
        // Reaching the last index ends the chain; StarFire resets _curIndex, so a second StarFire
        // starts from the first index.
        if (_curIndex == itemCount - 1)
        {
            Debug.Log("End..........");
        }
        else
        {
            _curIndex++;
            CreateItem();
        }
    }
}
