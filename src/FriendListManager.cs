/*
 * Keeps a UIGrid of friend items in step with the shared friend data held by GameProData.
 * ReSetCount raises a refresh flag in that shared store. Update polls the flag every frame and,
 * while this object is active, rebuilds the items and clears the flag. The rebuild lists online
 * friends before offline ones, gives each item its data and a back reference, removes surplus
 * children and asks the grid to reposition. ClickInteractive forwards an interaction to the panel
 * of the manager given to Init, so Init must run before any click.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendListManager : MonoBehaviour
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

    public void ReSetCount()
    {
        if (list != null)
        {
            list.repositionNow = true;
        }
        // If this object is inactive, the flag stays set and the rebuild waits until it is active
        // again.
        GameProData.Inst().FriendListManager.isRefreshFriendList = true;
    }
    void Update()
    {
        if (GameProData.Inst().FriendListManager.isRefreshFriendList && gameObject.activeSelf)
        {
            initObject();
            GameProData.Inst().FriendListManager.isRefreshFriendList = false;
            
        }
    }
    void initObject()
    {
        List<Transform> list_obj = list.GetChildList();
        int children_length = list_obj.Count;

        GameObject item_obj;
        FriendItemManager item_script;
        List<int> id_list = new List<int>();
        // Online ids are added first, so online friends take the first grid positions.
        id_list.AddRange(GameProData.Inst().FriendListManager.onLineFriendIdList);
        id_list.AddRange(GameProData.Inst().FriendListManager.offLineFriendIdList);
        int index = -1;

        DataFriend data;
        int length = id_list.Count;
        while ((++index) < length)
        {
            data = GameProData.Inst().FriendListManager.friendList[id_list[index]];
            // Existing children are reused by position; only the shortfall is instantiated, and a
            // reused item is renamed to the new friend id.
            if (children_length > index)
            {
                item_obj = list_obj[index].gameObject;
                item_obj.name = data.friendId.ToString();
            }
            else
            {
                item_obj = (GameObject)Instantiate(friendItemPrefab);
                item_obj.transform.parent = list.transform;
                item_obj.name = data.friendId.ToString();
                item_obj.transform.localScale = new Vector3(1, 1, 1);
                list.AddChild(item_obj.transform);

            }
            item_obj.SetActive(true);
            item_script = item_obj.GetComponent<FriendItemManager>();
            item_script.Init(this);
            item_script._data = data;
            item_script.isRefresh = true;
        }
        // Surplus children are removed, for example 5 children and 3 ids destroys children 3 and
        // 4.
        for (; length < children_length; length++)
        {
            Destroy(list_obj[length].gameObject);
        }
        list.enabled = true;
        list.repositionNow = true;
    }
    void inintData()
    {
    }

    void inintTestData()
    {
        DataFriend data;
        for (int i = 0; i < 10; i++)
        {
            data = new DataFriend();
            data.friendId = i;
            data.friendName = "ceshi_" + i;
            // Test friends get fightpower 100*i+1, and even ids are online, so i=3 gives 301 and
            // offline.
            data.fightpower = 100 * i + 1;
            data.isOnline = (i % 2) == 0 ? true : false;
            data.rank = 1234;
            GameProData.Inst().FriendListManager.AddFriendOrRefreshFriend(data);
        }
    }
    public void ClickInteractive(string vInteractiveName)
    {
        // Interactions are dropped while this list is hidden.
        if (gameObject.GetActive())
        {
            _manager.InteractiveButtonPanel.InteractiveToSomebody(vInteractiveName);
        }
    }


}
