/*
 * Lazily creates one shared factory. The factory turns a monster type number into a patrol
 * controller. The caller then has to call Init on the result, as PveAIBase.Init does.
 */
using UnityEngine;

public class MoveCtrlFactory
{

    private static MoveCtrlFactory _instance;

    public static MoveCtrlFactory Instance
    {
        get {

            if (_instance == null)
            {
                _instance = new MoveCtrlFactory();
            }
            return _instance;

        }
    }

    /// <summary>
    /// Hostage gets a HostagePatrol and every other value gets a plain PatrolBase, so the result is
    /// never null.
    /// </summary>
    public PatrolBase CreateMoveCtrl(int msType, PveAIBase ai)
    {

        PatrolBase patrol = null;
        MonsterType mst = (MonsterType)msType;

        switch (mst)
        {
            case MonsterType.Hostage:
                patrol = new HostagePatrol();
                break;
            default:
                patrol = new PatrolBase();
                break;
        }
        return patrol;



    }



}
