/*
 * Queues kick notices from other players and shows each one as an item in a grid. UIFightKickQueue
 * is a lazily created singleton shared by producers and the UIFightKickOut component. That
 * component empties it on Awake, takes one notice per frame in Update, and leaves the room when
 * the kickout flag is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIFightKickQueue
{
    public Queue<DataKick> queue = new Queue<DataKick>();
    public bool kickout = false;
    private static UIFightKickQueue mInst;
    public static UIFightKickQueue Inst
    {
        get
        {
            if (mInst == null) mInst = new UIFightKickQueue();
            return mInst;
        }
    }
    /// <summary>
    /// Drops notices in which the local player is either the target or the sender, so only kicks
    /// between other players are queued.
    /// </summary>
    public void AddKickData(DataKick data)
    {
        if (data.kickPlayerId == GameProData.Inst().player.me.playerID)//我自己
            return;
        if (data.sendPlayerId == GameProData.Inst().player.me.playerID)//我发的
            return;
        queue.Enqueue(data);
    }
    /// <summary>
    /// Queue.Dequeue throws on an empty queue, so callers check has first, as Update does.
    /// </summary>
    public DataKick GetKickData()
    {
        return queue.Dequeue();
    }
    public bool has { get { return queue.Count > 0; } }
    public void Clear()
    {
        queue.Clear();
        kickout = false;
    }
}
/// <summary>
/// 踢掉显示
/// </summary>
public class UIFightKickOut : VRMonoBehaviour
{
    [System.NonSerialized]
    public GameObject prefab;
    public UIGrid grid;

    private int count = 0;

    void Awake()
    {
        UIFightKickQueue.Inst.Clear();
        prefab = transform.FindChild("KickPrefab").gameObject;
        prefab.SetActive(false);
    }

    public void CloseCallback(GameObject go)
    {
        UnityEngine.Object.Destroy(go);
        grid.repositionNow = true;
    }

    void Update()
    {
        // Only one notice is taken per frame, so a burst of several is shown over that many
        // frames.
        if(UIFightKickQueue.Inst.has)
        {
            DataKick data = UIFightKickQueue.Inst.GetKickData();
            AddChildToGrid(grid.transform, data);
        }

        if (UIFightKickQueue.Inst.kickout)
        {
            LeaveRoom();
            UIFightKickQueue.Inst.kickout = false;
        }
    }

    private void AddChildToGrid(Transform root,DataKick data)
    {
        count++;
        GameObject go = Instantiate(prefab) as GameObject;
        go.transform.parent = root;
        ExpandTools.Reset(go.transform);
        go.name = "kickOrderNum"+ count;
        go.GetComponent<PartKickOutItem>().Init(data, new Callback<GameObject>(CloseCallback));
        go.SetActive(true);
    }
}
