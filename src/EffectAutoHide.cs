using UnityEngine;

/// <summary>
/// Effect auto hide.
/// </summary>
public class EffectAutoHide : MonoBehaviour
{
    #region Variable

    float _timing = 0f;

    public bool IsPool = true;

    /// <summary>
    /// 可删除的时间
    /// </summary>
    public float HideTime = 2f;

    #endregion

    #region Private方法


    /// <summary>
    /// Timer restarts on every enable, so a reused object gets its full HideTime again.
    /// </summary>
    void OnEnable()
    {
        this._timing = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        this._timing += Time.deltaTime;

        if (this._timing > HideTime)
        {
            // Pooled effects go back to the pool; others are only deactivated, and OnEnable resets
            // the timer when they return.
            if(IsPool)
                Pool.Inst.Destroygo(gameObject);
            else
                this.gameObject.SetActive(false);
        }
    }

    #endregion
}
