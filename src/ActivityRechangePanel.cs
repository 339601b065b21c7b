/*
 * Recharge panel. Init sets the background texture for recharge activities. Start adds one
 * ActivityRechangeItem row to RechangeGrid for each known task of type 5 and pairs it with its
 * mission entry.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 充值钻石面板
/// </summary>
public class ActivityRechangePanel : ActivityPanelBase
{
    public ActivityRechangeItem ItemPrefab;
    public UIGrid RechangeGrid;
    public UITexture bgTexture;
    private List<ActivityRechangeItem> _RechangeList = new List<ActivityRechangeItem>();
    public override void Init(DataActivity data)
    {
        // Only a non-null recharge activity loads its icon as the background; a failed load keeps
        // the previous texture, and base.Init runs in every case.
        if (data!=null&&data.type == ActivityType.Recharge)
        {
            Texture texture = (UnityEngine.Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, data.icon);
            if (texture != null)
            {
                bgTexture.mainTexture = texture;
            }
       
        }
        base.Init(data);
    }

    void Start()
    {
        // The template is hidden so only cloned rows appear; CreateInfoItem activates each clone
        // itself.
        ItemPrefab.gameObject.SetActive(false);
        if (ProxyTask.Instance.TaskDict != null && ProxyTask.Instance.TaskDict.Count != 0)
        {
            foreach (DataTask item in ProxyTask.Instance.TaskDict.Values)
            {
                if (item.type == 5)
                {
                    Mission mData = XmlsManager.Inst.mission.getDataById(item.id);
                    CreateInfoItem(item, mData);
                }
            }
        }
    }

    private void CreateInfoItem(DataTask dataTask, Mission taskData)
    {
        ActivityRechangeItem item = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(ItemPrefab.gameObject)).GetComponent<ActivityRechangeItem>();
        item.transform.parent = RechangeGrid.transform;
        item.transform.localScale = UnityEngine.Vector3.one;
        RechangeGrid.AddChild(item.transform);
        item.gameObject.SetActive(true);
        // A row with a missing task or mission is still shown and kept, but holds the template's
        // content.
        if (dataTask != null && taskData != null)
        {
            item.RefreshInit(dataTask, taskData);
        }

        _RechangeList.Add(item);
    }
}
