/*
 * Fills the UAV special attribute slots for one piece of equipment and keeps them in step with
 * server replies. Refresh configures up to two child UIUAVSpecialAttr components and records them
 * in specialList in slot order, so a reply's index picks the matching slot. While enabled, the
 * panel listens for refresh replies, which preview a new attribute, and for replace replies, which
 * commit it and push the updated equipment to other WinUAV parts. It also hosts the old/new
 * confirmation panel that the slots share.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UAV技能组
/// </summary>
public class UIUAVSpecial : MonoBehaviour
{

    #region Variable

    [SerializeField]
    private Transform SpecialGroup;

    [SerializeField]
    private GameObject ConfirmPanel;

    [SerializeField]
    private UILabel OldAttrLabel;

    [SerializeField]
    private UILabel NewAttrLabel;

    [SerializeField]
    private GameObject OkBtn;

    [SerializeField]
    private GameObject QXBtn;

    private CSEquipData _data;

    private Dictionary<int, UIUAVSpecialItem> uavDic = new Dictionary<int, UIUAVSpecialItem>();

    private List<UIUAVSpecialAttr> specialList = new List<UIUAVSpecialAttr>();

    #endregion Variable

    #region MonoBehaviour

    /// <summary>
    /// Listeners are added on enable and released on disable with the same keys and handlers, so a
    /// hidden panel receives no replies.
    /// </summary>
    void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7134).ToString(), OnRefreshCallBack);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7136).ToString(), OnRelpaceCallBack);
    }

    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7134).ToString(), OnRefreshCallBack);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7136).ToString(), OnRelpaceCallBack);
    }

    private void OnRefreshCallBack(MsgBase msg)
    {
        MsgUavSpecialRefresh res = msg as MsgUavSpecialRefresh;

        // Only error id 0 updates the slot, and res.index must be a valid position in specialList.
        if (res.errorId == 0)
        {
            specialList[res.index].SetNewAttr(res.newId);
        }
    }

    private void OnRelpaceCallBack(MsgBase msg)
    {
        MsgUavSpecialReplace res = msg as MsgUavSpecialReplace;
        if (res.errorId == 0)
        {
            // Besides updating the slot, this re-reads the stored equipment by server id and hands
            // it to the manager list and the operation panel so they show the replaced attribute.
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINUAV_TIP_RELPACESUCC));
            specialList[res.index].SetData(res.newId);
            CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(res.serverId);
            WinUAV.Inst.Manager.UpdateItem(data);
            WinUAV.Inst.Operation.Data = data;
        }
    }

    #endregion MonoBehaviour

    #region Function

    public void Refresh(CSEquipData data)
    {
        gameObject.SetActive(true);
        // The panel is shown before the null checks, so missing data or table entries still leave
        // it visible.
        if (data == null) { return; }
        _data = data;
        specialList.Clear();
        Uavui uav = UavTool.GetUavUIByConId(_data.vXmlId);
        if (uav == null) { return; }
        Parameter diamondParameter = Combat.VirtualData.Inst.parameter.GetDataByID(134);
        // The refresh price scales with quality squared. For example, quality 3 and a parameter
        // value of 10 give 9 × 10 = 90 diamonds.
        int diamond = (int)((uav.quality * uav.quality) * diamondParameter.num[0]);
        Uavcontainer container = UavTool.GetUavcontainerById(_data.vXmlId);
        if (container == null) { return; }


Parameter levelParameter = Combat.VirtualData.Inst.parameter.GetDataByID(132);
        for (int i = 0; i < SpecialGroup.childCount; i++)
        {
            // Only slots 0 and 1 are configured; reaching child 2 hides it and ends the loop.
            if (i >= 2)
            {
                SpecialGroup.GetChild(i).gameObject.SetActive(false);
                break;
            }
            int id = _data.EQUNUMITEM[i];
            // A non-positive stored id falls back to the container's default attribute for that
            // slot.
            if (id <= 0)
            {
                switch (i)
                {
                    case 0:
                        id = container.itemparameterid1;
                        break;
                    case 1:
                        id = container.itemparameterid2;
                        break;
                    case 2:
                        id = container.itemparameterid3;
                        break;
                    default:
                        break;
                }
            }

            // Slot i unlocks at the advancement level in entry i of parameter 132, and a UAV below
            // that level gets an inactive slot.
            int level = (int)levelParameter.num[i];
            bool isActiva = true;
            if (uav.advanced < level)
            {
                isActiva = false;
            }

            UIUAVSpecialAttr attr = SpecialGroup.GetChild(i).GetComponent<UIUAVSpecialAttr>();
            attr.Config(i, _data.ServerId, id, level, diamond, isActiva);
            specialList.Add(attr);
        }
    }

    /// <summary>
    /// Each call replaces the OK and cancel handlers, so only the latest callbacks run. Both
    /// buttons close the panel before calling their callback.
    /// </summary>
    public void ShowConfirmPanel(string oldAttr, string newAttr, Callback okCallback, Callback qxCallback)
    {
        OldAttrLabel.text = oldAttr;
        NewAttrLabel.text = newAttr;

        UIEventListener.Get(OkBtn).onClick = (GameObject go) =>
        {
            ConfirmPanel.SetActive(false);
            if (okCallback != null)
            {
                okCallback();
            }
        };

        UIEventListener.Get(QXBtn).onClick = (GameObject go) =>
        {
            ConfirmPanel.SetActive(false);
            if (qxCallback != null)
            {
                qxCallback();
            }
        };

        ConfirmPanel.SetActive(true);
    }

    public void HideConfirmPanel()
    {
        ConfirmPanel.SetActive(false);
    }

    /// <summary>
    /// Clears the data and resets every configured slot's buttons, mask and depth without hiding
    /// the panel.
    /// </summary>
    public void Close()
    {
        _data = null;
        foreach (var item in specialList)
        {
            item.Reset();
        }
    }

    #endregion Function
}
