/*
 * Fills one of two NGUI grids with achievement items. RefreshView empties both grids, then
 * ShowView reads the global sort type to pick the id list, grid and prefab, filters the tasks, and
 * instantiates one item per task, named after its id. Start and Update are empty, so nothing is
 * shown until RefreshView is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementContentManager : BaseWin
{
    public UIGrid runingGrid;
    public UIGrid completeGrid;
    public GameObject runingItemPrefab;
    public GameObject completeItemPrefab;

    void Start()
    {
    }

    void Update()
    {
    }

    /**
     * 当自己数据发生变化时通知，已获得或剩余数量发生变化时(UI必须刷新，数据全部拿本地sql数据-2)
     */
    public void RefreshView()
    {
        
        // Both grids are cleared because the sort type may have changed since the last refresh.
        // Unity's Destroy takes effect at the end of the frame, so the old items are still
        // children while the new ones are added.
        ClearAll();
        ShowView();
    }

    private void ShowView()
    {
        List<int> ids;
        UIGrid targetGrid;
        GameObject prefab = null;
        if (AchievementType.curSortType == AchievementType.SortType_Runing)
        {
            ids = GameProData.Inst().taskManager.GetTaskRuningIdsDataByType(AchievementType.Xml_Type_Achievement);
            // The running view lists tasks still in progress, followed by tasks whose reward can
            // be claimed.
            ids.AddRange(GameProData.Inst().taskManager.GetTaskCangetIdsDataByType(AchievementType.Xml_Type_Achievement));
            targetGrid = runingGrid;
            prefab = runingItemPrefab;
        }
        else
        {
            ids = GameProData.Inst().taskManager.GetTaskCompleteIdsDataByType(AchievementType.Xml_Type_Achievement);
            targetGrid = completeGrid;
            prefab = completeItemPrefab;
        }
        // The scroll parent's position and clip offset are reset to fixed values on every refresh,
        // even when the prefab is missing and nothing is added.
        targetGrid.transform.parent.localPosition = new Vector3(243f, -173f, 0f);
        UIPanel panel = targetGrid.transform.parent.GetComponent<UIPanel>();
        if (panel!=null)
        {
            panel.clipOffset = new Vector2(0,4f);
        }
        if(prefab==null)
            return;
        int num = ids.Count;
        List<DataTask> dataList = new List<DataTask>();
        // Skips ids with no task data, ids with no Mission config in the completed view, and tasks
        // whose behavior differs from curType unless curType is Type_All.
        while ((--num) > -1)
        {
            DataTask data = GameProData.Inst().taskManager.GetDataByID(ids[num]);
            if (data == null)
                continue;
            
            if (AchievementType.curSortType == AchievementType.SortType_Complete) 
            {
                Mission misData = XmlsManager.Inst.mission.getDataById(data.id);
                if (misData == null)
                {
                    continue;
                }
            }
			if (AchievementType.curType == AchievementType.Type_All || data.behavior == AchievementType.curType) {
				dataList.Add(data);
			}
        }
        num = dataList.Count;
        // This second reverse walk undoes the first, so items follow the order of ids. Example:
        // ids [5, 7, 9] give dataList [9, 7, 5] and create items 5, 7, 9.
        while ((--num) > -1)
        {
            GameObject tmp = (GameObject)Instantiate(prefab);
            tmp.name = dataList[num].id.ToString();
            tmp.transform.parent = targetGrid.transform;
            tmp.transform.localPosition = new Vector3(0f, 0f, 0f);
            tmp.transform.localScale = new Vector3(1f, 1f, 1f);
            targetGrid.AddChild(tmp.transform);
        }
        targetGrid.enabled = true;
    }

    private void ClearAll()
    {
        List<Transform> itemList = runingGrid.GetChildList();
        List<Transform> itemList2 = completeGrid.GetChildList();
        int num = itemList.Count;
        while ((--num) > -1)
        {
            Destroy(itemList[num].gameObject);
        }
        num = itemList2.Count;
        while ((--num) > -1)
        {
            Destroy(itemList2[num].gameObject);
        }
    }
}
