using UnityEngine;

/// <summary>
/// 等待时间自动删除
/// </summary>
public class WaitDestroy : BaseEffect
{
    [SerializeField]
    private float MaxTime;
    private float time = 0f;
    /// <summary>
    /// Despawns the object over the network once it has lived longer than MaxTime seconds.
    /// </summary>
    void Start()
    {
    }
    

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > MaxTime)
        {
            PhotonNetwork.Destroy(this.gameObject);
        }
    }
}
