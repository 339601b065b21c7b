/*
 * Moves effectObj from one ObjItem position to the next in _list, wrapping to the start, each time
 * an accumulated timer passes curSpeedValue. A repeating call lowers that threshold so the steps
 * speed up. Update and ChangeSpeedValue do nothing while _isStart is false.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoveEffectManage : MonoBehaviour
{
    //最大速度
    private const int maxSpeed = 50;
    //最小速度
    private const int minSpeed = 1;

    /// <summary>
    /// 当前移动速度控制
    /// </summary>
    private int curSpeedValue;

    /// <summary>
    /// 游戏物体列表
    /// </summary>
    public List<ObjItem> _list;

    /// <summary>
    /// 特效游戏物体
    /// </summary>
    public GameObject effectObj;

    //当前位置
    private Vector3 _pos;

    //移动时间的计数器
    private float _cd;

    //是否点击了启动游戏按钮
    private bool _isClick = false;

    //是否启动了游戏
    private bool _isStart = false;

    //当前的计数器
    private int _index = 1;

    //当前的冷却时间
    private float coolTime = 10f;

    #region 初始化
    void Start()
    {
        curSpeedValue = maxSpeed;
        effectObj.transform.position = _list[0].GetPostion();
        // After 0.2 s, ChangeSpeedValue runs every 10 s, subtracting 0 to 9 from the threshold and
        // clamping at minSpeed.
        InvokeRepeating("ChangeSpeedValue", 0.2f, 10);
    }
    #endregion 初始化
    #region 移动处理

    // Update is called once per frame
    void Update()
    {
        if (!_isStart) { return; }
        //时间计时单位*冷却时间

        _cd += Time.deltaTime * coolTime;
        //当前的移动控制速度 大于 当前移动的时间
        if (_cd > curSpeedValue)
        {
            // _cd grows by 10 per second (coolTime), so a threshold of 50 gives a step about every
            // 5 s and the floor of 1 about every 0.1 s. _index starts at 1 because Start already
            // placed the effect on slot 0.
            _pos = _list[_index].GetPostion();
            effectObj.transform.position = _pos;
            //如果当前到了最后一格了
            if (_index >= _list.Count - 1)
            {
                //回到第一格
                _index = 0;
            }
            else
            {
                _index++;
            }
            //重置移动时间计数器
            _cd = 0;
        }
    }
    #endregion 移动处理
    #region 运动控制
    /// <summary>
    /// 修改速度值
    /// </summary>
    private void ChangeSpeedValue()
    {
        if (!_isStart) { return; }
        int value = Random.Range(0, 10);
        int nowValue = (curSpeedValue - value);
        curSpeedValue = nowValue < minSpeed ? minSpeed : nowValue;
    }
    #endregion 运动控制
}
