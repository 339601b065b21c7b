// The project's projectile driver: the component on a projectile effect that runs its ProjectModeBase.
using UnityEngine;

public class ProjectCtrl : MonoBehaviour
{
    public Transform tfSelf;
    public GameObject gobjSelf;
    public ProjectModeBase mode;

    /// <summary>
    /// Projectile types as the server sends them (ProjectData.type); 7 is the item left on the ground that
    /// CombatModeRaid removes by id.
    /// </summary>
    public static ProjectModeBase CreateMode(ProjectData data, string effOnDead)
    {
        switch (data.type)
        {
            case 2:
                return new ProjectModeTarPlayer(data, effOnDead);
            case 3:
                return new ProjectModeLineEff(data, effOnDead);
            case 4:
                return new ProjectModeRoteLine(data, effOnDead);
            case 5:
                return new ProjectModeTarPlayerAndHitAll(data, effOnDead);
            case 6:
                return new ProjectModeToPosInTimeAndCheckHit(data, effOnDead, data.curvity);
            case 7:
                return new ProjectModeIdleItem(data, effOnDead);
            default:
                return new ProjectModeToPosInTime(data, effOnDead, data.curvity);
        }
    }

    public void Init(ProjectModeBase mode)
    {
        tfSelf = transform;
        gobjSelf = gameObject;
        this.mode = mode;
        mode.projCtrl = this;
        mode.StartAct();
    }

    void Update()
    {
        if (mode != null)
        {
            mode.OnUpdate();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (mode != null)
        {
            mode.OnTriggerWithPhy(other);
        }
    }
}
