/*
 * Places a spawn point and runs its spawn rule every frame while enabled. Mission broadcasts turn
 * it off on pause or mission over, and back on at begin.
 */
using UnityEngine;
using Broadcast;

public class MonsterSpawn : MonoBehaviour
{
    private MonsterDisBase _dis;

    public void Init(Pvemonsterdis disData)
    {
        transform.position = FightTools.ParseVec(disData.itemPos);
        _dis = SpawnRuleFactory.Instance.CreateRule(disData, transform.position);
    }

	// Use this for initialization
	void Start () 
    {
        // Listeners are added in Start and released only in OnDestroy, so a disabled spawner still
        // hears MSBegin and can resume.
        BroadcastMsg.Instance.AddListener<bool>(MissionState.MSOver.ToString(), MissionOver);
        BroadcastMsg.Instance.AddListener(MissionState.MSPause.ToString(), MissionPause);
        BroadcastMsg.Instance.AddListener(MissionState.MSBegin.ToString(), MissionBegin);
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The rule is null until Init has run.
        if (_dis != null)
        {
            _dis.Update();
        }
	}

    private void MissionOver(bool isWin)
    {
        enabled = false;
    }

    private void MissionPause()
    {
        enabled = false;
    }

    private void MissionBegin()
    {
        enabled = true;
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<bool>(MissionState.MSOver.ToString(), MissionOver);
        BroadcastMsg.Instance.ReleaseListener(MissionState.MSPause.ToString(), MissionPause);
        BroadcastMsg.Instance.ReleaseListener(MissionState.MSBegin.ToString(), MissionBegin);
    }
}
