using UnityEngine;

public class ObjItem : MonoBehaviour
{
    public UISprite iocn;

    /// <summary>
    /// 当前的变换
    /// </summary>
    private Transform _transform;

    /// <summary>
    /// 关联的数据
    /// </summary>
    private object _data;

    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        // Cached in Awake so GetPostion works before Start.
        _transform = transform;
    }

  private void SetItemData(object data)
  {

  }

    /// <summary>
    /// 获取当前位置
    /// </summary>
    /// <returns>The postion.</returns>
  public Vector3 GetPostion()

  {
      // Returns world position, which MoveEffectManage assigns to a world-space transform.
      return _transform.position;
  }

}
