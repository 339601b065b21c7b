using Fighting;
using Combat.Data;
namespace Fighting
{
    /// <summary>
    /// 加速ID
    /// </summary>
    public enum ESpeedUpType
    {
        /// <summary>
        /// The only member, so it has the value 0, which is also the default.
        /// </summary>
        Bio,
    }
}
