/*
 * Spawns a copy of the Model prefab from an [id, position] array. The copy is initialised as a
 * team B bot with no patrol points, named after its owner id, placed at the position, and has its
 * NavMeshAgent enabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GuideBOTManager
{
    public GameObject Model;

    public GuideBOTManager()
    {
    }
   
    void Start()
    {
    }

    void OnDestroy()
    {
    }

    private void CreaOnGetDatateBOTs(object[] objList)
    {
        // Arrays longer than two are ignored. Index 0 must hold an int id and index 1 a Vector3,
        // or the casts below throw.
        if (objList.Length > 2)
        {
            return;
        }
        Debug.Log("objectList -----------"+ ExtendLog.ToLog(objList));
        Vector3 vec = (Vector3)objList[1];
        
        GameObject bot = UnityEngine.Object.Instantiate(Model) as GameObject;
        BOTBase script = bot.GetComponent<BOTBase>();
     
        script.Init((int)objList[0], RoomMultiplayerMenuStrs.TeamBName, 1, new List<PartolPoint>());
        // The GameObject is named after the owner id that Init assigned.
        script.name = script.FightData.ownerID.ToString();
        script.transform.position = vec;
        script.GetComponent<NavMeshAgent>().enabled = true;
    }
}
