/*
 * One mission stage. The constructor creates monster spawners and map items from the stage data,
 * builds the win condition through ConditionFactory and starts the stage music and ambient sound.
 * Update forwards to the condition each frame. Remove destroys the spawners and tracked items.
 */
using UnityEngine;
using System.Collections.Generic;

public class PveMissionComponent
{
    Pvemissioncomp _data;
    MissionConBase _curConBase;
    List<GameObject> spawnObjects;
    List<GameObject> itemObjects;
    public PveMissionComponent(Pvemissioncomp data) {
        _data = data;
        spawnObjects = new List<GameObject>();
        itemObjects = new List<GameObject>();
        BuildMonsterSpawn();
        BuildItemPos();
        // The condition is built after spawners and items exist. Conditions such as NpcReachPosCon
        // collect the AIs present when they initialise.
        _curConBase =ConditionFactory.CreateCondition(data);
        PveAudioPlayer.Instance.PlayBySource(PveMissionManager.Instance.MusicSource,data.musicId);
        PveAudioPlayer.Instance.PlayBySource(PveMissionManager.Instance.EvrSource,data.evrSoundId);


    }

    public MissionConBase CurConBase{
        get{
            return _curConBase;
        }
    }
    public void Update()
    {
        if (_curConBase != null)
        {
            _curConBase.Update();
        }
    }

    /// <summary>
    /// Each position id is looked up in the monster distance table. Ids without an entry are
    /// skipped. Each found entry gets its own MonsterSpawn object.
    /// </summary>
    private void BuildMonsterSpawn()
    {

        int[] monsterposes = _data.monsterPosIds;
        if (monsterposes != null)
        {

            for (int i = 0; i < monsterposes.Length; i++)
            {
                Pvemonsterdis data = XmlsManager.Inst.pvemonsterdis.getDataById(monsterposes[i]);
                if (data != null)
                {
                    GameObject go = new GameObject("MonsterSpawn");
                    MonsterSpawn spawn = go.AddComponent<MonsterSpawn>();
                    spawn.Init(data);
                    spawnObjects.Add(go);
                }
            }


        }

    }


    private void BuildItemPos() {
        int[] itempos = _data.itemPos;
        if (itempos != null) {
            for (int i = 0; i < itempos.Length; i++)
            {
                Pvemap data = XmlsManager.Inst.pvemap.getDataById(itempos[i]);
                if (data != null)
                {
                    GameObject go = MapItemManager.Instance.CreateMapItem(data);
                    // Only created objects that carry a MapItemBase are recorded, so only those
                    // are destroyed by Remove.
                    if (go.GetComponent<MapItemBase>() != null) {
                        itemObjects.Add(go);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Destroys the recorded spawn and item objects. The condition object is left as it is.
    /// </summary>
    public void Remove()
    {
        foreach (GameObject go in spawnObjects)
        {
            GameObject.Destroy(go);
        }

        foreach (GameObject item in itemObjects)
        {
            GameObject.Destroy(item);
        }


    }



}
