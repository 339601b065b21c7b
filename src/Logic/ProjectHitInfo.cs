/*
 * Records which skill projectile produced a hit, on which player, cast by whom and in which cast
 * sequence.
 */
namespace Logic
{
    /// <summary>
    /// 用于记录发射的子弹信息
    /// </summary>
    public struct ProjectHitInfo
    {
        public int skillId;         //子弹或其他投掷物的技能ID
        public int playerId;        //产生击中效果的玩家ID
        public int casterId;        //产生击中效果的技能施法者ID
        public int skillIndexId;    //产生击中效果的技能施法序号

        /// <summary>
        /// All four ids must be passed here; a default value leaves each of them zero.
        /// </summary>
        public ProjectHitInfo(int skillId, int playerId, int casterId, int skillIndexId)
        {
            this.skillId = skillId;
            this.playerId = playerId;
            this.casterId = casterId;
            this.skillIndexId = skillIndexId;
        }
    }
}
