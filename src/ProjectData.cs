using UnityEngine;

/// <summary>
/// What a monster's projectile does: its skill, caster, target, speed and life.
/// </summary>
public class ProjectData
{
    public int type;
    public Vector3 tarPos;
    public int tarPlayerId;
    public float v;
    public float dur;
    public int skillId;
    public int caster;
    public float rayLength;
    public int skillIndexId;
    public float curvity;

    public ProjectData(int type, Vector3 tarPos, int tarPlayerId, float v, float dur, int skillId, int caster)
    {
        this.type = type;
        this.tarPos = tarPos;
        this.tarPlayerId = tarPlayerId;
        this.v = v;
        this.dur = dur;
        this.skillId = skillId;
        this.caster = caster;
    }
}
