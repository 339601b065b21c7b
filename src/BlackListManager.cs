/*
 * Keeps a UIGrid of FriendItemManager rows in step with the black list held in GameProData.
 * ReSetCount and the black-list writers set the shared isRefreshBlackList flag. On the next Update
 * while the panel is active, the rows are rebuilt and the flag is cleared. Rows are reused by
 * position, extra ones are made from the prefab and leftovers are destroyed. ClickInteractive
 * forwards a chosen action to the owning ManagerFriendWin, so Init must have run before it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlackListManager : MonoBehaviour
{
    public GameObject friendItemPrefab;
    public UIGrid list;

    private ManagerFriendWin _manager;

    public void Init(ManagerFriendWin manager)
    {
        _manager = manager;
    }

    void Start()
    {
        inintData();
    }

    void Update()
    {
        // The flag is cleared only after a rebuild, so a refresh requested while the panel is
        // hidden waits until the panel is shown.
        if (GameProData.Inst().FriendListManager.isRefreshBlackList && this.gameObject.activeSelf)
        {
            initObject();
            GameProData.Inst().FriendListManager.isRefreshBlackList = false;
        }
    }

    public void ReSetCount()
    {
        if (list != null) list.repositionNow = true;
        GameProData.Inst().FriendListManager.isRefreshBlackList = true;
    }

    private void inintData()
    { }

    private void initObject()
    {
        List<Transform> vChildTransformList = list.GetChildList();
        int vListOldChildCount = vChildTransformList.Count;
        int vI = 0;
        GameObject vChildObj;
        FriendItemManager vChildMgr;

        foreach (DataFriend vData in GameProData.Inst().FriendListManager.blackList.Values)
        {
            if (vListOldChildCount > vI)
            {
                vChildObj = vChildTransformList[vI].gameObject;
            }
            else
            {
                vChildObj = (GameObject)Object.Instantiate(friendItemPrefab);
                vChildObj.transform.parent = list.transform;
                vChildObj.name = vData.friendId.ToString();
                vChildObj.transform.localScale = new Vector3(1, 1, 1);
                vChildObj.transform.localPosition = new Vector3(0, 0, 0);
                list.AddChild(vChildObj.transform);
            }

            vChildObj.SetActive(true);
            vChildMgr = vChildObj.GetComponent<FriendItemManager>();
            vChildMgr.Init(this);

            vChildMgr._data = vData;

            vChildMgr.isRefresh = true;
            vI++;
        }

        // For example, five old rows and three black-list entries reuse rows 0 to 2 and then
        // destroy rows 3 and 4.
        for (; vI < vListOldChildCount; vI++)
        {
            Destroy(vChildTransformList[vI].gameObject);
        }

        list.enabled = true;

    }

    public void ClickInteractive(string vInteractiveName)
    {
        if(gameObject.GetActive())
        {
            _manager.InteractiveForBlackButtonPanel.InteractiveToSomebodyForBlack(vInteractiveName);
        }
    }
}
