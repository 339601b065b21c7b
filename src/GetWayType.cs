public enum GetWayType
{
    /// <summary>
    /// Implicit values from 0, set by declaration order.
    /// </summary>
    Synthetic,//合成
    WashsPractice,//洗练石训练
    Intensify,//强化
    Buy,
}
