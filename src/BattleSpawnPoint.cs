/*
 * Spawn point that keeps track of players standing in its trigger. IsCanBorn is true only when the
 * list is empty; the gizmo shows the team color and the facing direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleSpawnPoint : MonoBehaviour
{
    public enum Team
    {
        A=0,
        B=1
    }

    //出生检测，检测到玩家进入走出来判定是否出生
    private List<string> collisionList = null;
    public Team targetTeam = Team.A;

    void Start()
    {
        // The list is created in Start, so the trigger callbacks and IsCanBorn depend on Start
        // having run first.
        collisionList = new List<string>();
    }

    void OnDrawGizmos()
    {
        if (targetTeam == Team.A)
        {
            Gizmos.color = Color.red;
        }
        else
        {
            Gizmos.color = Color.blue;
        }
        // A 0.1-unit sphere marks the spot, and a one-unit line raised 0.01 shows the forward
        // direction.
        Gizmos.DrawWireSphere(transform.position, 0.1f);
        Gizmos.DrawLine(transform.position + Vector3.up * 0.01f, transform.position + Vector3.up * 0.01f + transform.forward);
    }

    void OnTriggerEnter(Collider collisionInfo)
    {
        // Entries are keyed by game object name, so two players with the same name count as one,
        // and the first of them to leave clears the entry.
        string collisionObjName = collisionInfo.gameObject.name;

        if (collisionInfo.CompareTag(BattleNormalConst.CtrlerPlayerTag) || collisionInfo.CompareTag(BattleNormalConst.OtherPlayerTag))
        {
            if (!collisionList.Contains(collisionObjName))
            {
                collisionList.Add(collisionObjName);
            }
        }
    }

    void OnTriggerExit(Collider collisionInfo)
    {
        string collisionObjName = collisionInfo.gameObject.name;

        if (collisionInfo.gameObject.CompareTag(BattleNormalConst.CtrlerPlayerTag) || collisionInfo.gameObject.CompareTag(BattleNormalConst.OtherPlayerTag))
        {
            if (collisionList.Contains(collisionObjName))
            {
                collisionList.Remove(collisionObjName);
            }
        }
    }

    public bool IsCanBorn
    {
        get
        {
            if (collisionList.Count > 0)
            {
                return false;
            }
            return true;
        }
    }
}
