/*
 * Crafting panel for UAVs. It lists every owned blueprint item as a selectable entry; selecting
 * one loads its drawing record, shows the UAV model and fills four material slots: the blueprint
 * itself plus three materials named by the drawing. The number of crafts each slot's stock can pay
 * for is gathered into _makeNumList, and MaxCount and canMakeUAV use it to bound the quantity
 * counter driven by the plus, minus, min and max buttons. Confirming sends the craft request. The
 * reply arrives through a broadcast listener that is only live while the panel is enabled, and it
 * either plays the success sequence or shows an error text.
 */
using System.Collections;
using System.Collections.Generic;
using Combat;
using UnityEngine;

public class winUavMakePanel : MonoBehaviour
{
    /// <summary>
    /// 制作材料Prefab
    /// </summary>
    [SerializeField] private GameObject GoodsPrefab;

    /// <summary>
    /// 制作材料物品生成的父节点
    /// </summary>
    [SerializeField] private UIGrid ItemContain;
    /// <summary>
    /// Spawned blueprint entries. InitmaterialList destroys and rebuilds them on every open, and
    /// ClickPicture walks them to move the highlight.
    /// </summary>
    private List<UavStuffItem> MakeItems = new List<UavStuffItem>();
    /// <summary>
    /// 制作说明
    /// </summary>
    [SerializeField] private UILabel des;
    /// <summary>
    /// 制作数量提示
    /// </summary>
    [SerializeField] private UILabel CountLab;

    [SerializeField] private GameObject UavObj;
    /// <summary>
    /// 制作UAV特效
    /// </summary>
    [SerializeField] private GameObject UavMakeEffect;

    [SerializeField] private List<UIUAVMakePanelmaterialItem> MaterialItemList;
    [SerializeField] private UIButton ConfirmBtn;

    /// <summary>
    /// Parallel to _makeItemList: entry i holds how many crafts material i's stock covers. UpdateUI
    /// recreates both lists, and a slot only gets an entry when it passes its add check, so indexes
    /// follow insertion order rather than slot numbers.
    /// </summary>
    private List<int> _makeNumList;
    private List<CsItemData> _makeItemList;

    /// <summary>
    /// Drawing id chosen by ClickPicture. UpdateUI looks the drawing up by this field, not by its
    /// own argument, so it must be set first.
    /// </summary>
    private int _makeId = 0;
    /// <summary>
    /// Quantity to craft, starting at 1. It is kept across reopenings and across new blueprint
    /// selections.
    /// </summary>
    private int _Makecount = 1;
    private Uavdrawing _drawItem = new Uavdrawing();

    /// <summary>
    /// Runs each time the panel is shown. It hides the craft effect, activates the panel (which
    /// registers the reply listener through OnEnable) and rebuilds the blueprint list, handing Id
    /// on to the matching entry.
    /// </summary>
    public void InitMakePanel(int Id)
    {
        UavMakeEffect.SetActive(false);
        gameObject.SetActive(true);
        InitmaterialList(Id);
        if (des != null) des.text = LanguageManager.GetText("WINUAV_TIP_UAVMAKEPANEDES_ERROR_0");
    }

    private void OnEnable()
    {
        // The listener is registered on enable and released on disable with the same key and
        // handler, so only a visible panel reacts to craft replies.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7128).ToString(), MakeSuccess);
    }

    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7128).ToString(), MakeSuccess);
    }

    /// <summary>
    /// Rebuilds the slot display and the craft counts for drawing _makeId; Id is the blueprint item
    /// itself, shown in slot 0. Nothing changes when the drawing is not found.
    /// </summary>
    void UpdateUI(int Id)
    {
        _makeNumList = new List<int>();
        _makeItemList = new List<CsItemData>();
        _drawItem = Combat.VirtualData.Inst.uavdraw.GetDataByID(_makeId);
        if (_drawItem != null)
        {
            int chirdCount = 0;
            string count = string.Empty;

            WinUAV.Inst.SetUAV(UavObj, _drawItem.uavid, 1);

            Color color = Color.white;

            // Slot 0 always needs exactly one blueprint and always adds an entry, even when the
            // item is null, so the lists never start empty. For example, 3 blueprints show 3/1 in
            // white with a count of 3.
            CsItemData item1 = ServerItemData.Inst().GetPropItemData(Id);
            if (item1 != null)
            {
                count = string.Format("{0}/{1}", item1.Num, 1);
                color = item1.Num / 1 >= 1 ? Color.white : Color.red;
                MaterialItemList[0].Init(Id, count, color);
                MaterialItemList[0].callback = ClickPos;
                _makeNumList.Add(item1.Num / 1);
                _makeItemList.Add(item1);
            }
            else
            {
                count = string.Format("{0}/{1}", 0, 1);
                color = Color.red;
                MaterialItemList[0].Init(Id, count, color);
                MaterialItemList[0].callback = ClickPos;
                _makeNumList.Add(0);
                _makeItemList.Add(item1);
            }

            // isenough covers slots 1 to 3 only. Slot 0 never clears it, so the confirm button
            // state does not depend on owning the blueprint.
            bool isenough = true;
            CsItemData item2 = ServerItemData.Inst().GetPropItemData(_drawItem.itemid1);
            count = string.Format("{0}/{1}", item2 == null ? 0 : item2.Num, _drawItem.num1);
            // A requirement of zero is divided as 1 to avoid dividing by zero. For example, owning
            // 7 with 3 needed shows 7/3, and 7 / 3 = 2 gives white and a count of 2; owning 2
            // gives 0, red, and clears isenough.
            color = (item2 == null ? 0 : item2.Num) / (_drawItem.num1 == 0 ? 1 : _drawItem.num1) >= 1
                ? Color.white
                : Color.red;
            // A material that is short or missing entirely clears the flag here.
            if ((item2 == null ? 0 : item2.Num) < _drawItem.num1) isenough = false;
            chirdCount = (item2 == null ? 0 : item2.Num) / (_drawItem.num1 == 0 ? 1 : _drawItem.num1);
            // With no stock and a requirement of 0 the slot reads 0/0 in red, because 0 / 1 is 0,
            // while isenough stays true.
            MaterialItemList[1].Init(_drawItem.itemid1, count, color);
            MaterialItemList[1].callback = ClickPos;
            // A missing material with no requirement adds no entry, so later entries shift down and
            // the list becomes shorter.
            if (item2 != null || _drawItem.num1 > 0)
            {
                _makeNumList.Add(chirdCount);
                _makeItemList.Add(item2);
            }

            // Slots 2 and 3 repeat the slot 1 steps with itemid2/num2 and itemid3/num3.
            CsItemData item3 = ServerItemData.Inst().GetPropItemData(_drawItem.itemid2);
            count = string.Format("{0}/{1}", item3 == null ? 0 : item3.Num, _drawItem.num2);
            color = (item3 == null ? 0 : item3.Num) / (_drawItem.num2 == 0 ? 1 : _drawItem.num2) >= 1
                ? Color.white
                : Color.red;
            if ((item3 == null ? 0 : item3.Num) < _drawItem.num2) isenough = false;
            chirdCount = (item3 == null ? 0 : item3.Num) / (_drawItem.num2 == 0 ? 1 : _drawItem.num2);
            MaterialItemList[2].Init(_drawItem.itemid2, count, color);
            MaterialItemList[2].callback = ClickPos;
            if (item3 != null || _drawItem.num2 > 0)
            {
                _makeNumList.Add(chirdCount);
                _makeItemList.Add(item3);
            }

            CsItemData item4 = ServerItemData.Inst().GetPropItemData(_drawItem.itemid3);
            count = string.Format("{0}/{1}", item4 == null ? 0 : item4.Num, _drawItem.num3);
            color = (item4 == null ? 0 : item4.Num) / (_drawItem.num3 == 0 ? 1 : _drawItem.num3) >= 1
                ? Color.white
                : Color.red;
            if ((item4 == null ? 0 : item4.Num) < _drawItem.num3) isenough = false;
            chirdCount = (item4 == null ? 0 : item4.Num) / (_drawItem.num3 == 0 ? 1 : _drawItem.num3);
            MaterialItemList[3].Init(_drawItem.itemid3, count, color);
            MaterialItemList[3].callback = ClickPos;
            if (item4 != null || _drawItem.num3 > 0)
            {
                _makeNumList.Add(chirdCount);
                _makeItemList.Add(item4);
            }

            ConfirmBtn.isEnabled = isenough;
        }
    }

    /// <summary>
    /// Callback from every material slot, passing the slot's tint. Only a red (short) slot opens
    /// WinUAV's AccessCtrl for that item id.
    /// </summary>
    public void ClickPos(Color col, int Id)
    {
        if (col == Color.red)
        {
            WinUAV.Inst.AccessCtrl.Show(Id);
        }
    }

    /// <summary>
    /// 初始化制作材料列表
    /// </summary>
    void InitmaterialList(int id)
    {
        // GoodsPrefab is a scene template kept inactive, and each clone is activated separately.
        // The counter label is refreshed with the retained _Makecount.
        GoodsPrefab.gameObject.SetActive(false);
        CountLab.text = _Makecount.ToString();
        if (MakeItems.Count > 0)
        {
            for (int i = 0; i < MakeItems.Count; i++)
            {
                Destroy(MakeItems[i].gameObject);
            }

            MakeItems.Clear();
        }

        // One entry per UAVPICTURE item, in the dictionary's enumeration order; only the entry
        // whose _Id equals id gets Invokematerial.
        foreach (CsItemData data in ServerItemData.Inst().ServerDataDic.Values)
        {
            if (data.type == CUSTOMTYPE.UAVPICTURE)
            {
                UavStuffItem item = CreateMakeItem(data);

                if (item._Id == id)
                {
                    item.Invokematerial();
                }
            }
        }
    }

    /// <summary>
    /// Clones the template under the grid (SetParent with false keeps the clone's local layout),
    /// routes its clicks to ClickPicture and records it in MakeItems for later cleanup.
    /// </summary>
    private UavStuffItem CreateMakeItem(CsItemData data)
    {
        UavStuffItem makeItem = Instantiate(GoodsPrefab.gameObject).GetComponent<UavStuffItem>();
        makeItem.transform.SetParent(ItemContain.transform, false);
        makeItem.gameObject.SetActive(true);
        ItemContain.enabled = true;
        makeItem.UpdateUI(data);
        makeItem.onCallback = ClickPicture;
        MakeItems.Add(makeItem);
        return makeItem;
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Invoke_close()
    {
        gameObject.SetActive(false);
    }


    /// <summary>
    /// 增加次数
    /// </summary>
    public void Invoke_plusbtn()
    {
        // The count only rises while every material covers at least one craft, and it stops at
        // MaxCount: with counts 3, 2 and 5 it can reach 2.
        if (canMakeUAV())
        {
            int _MaxMakeCount = MaxCount();
            if (_Makecount >= _MaxMakeCount)
            {
                return;
            }

            _Makecount += 1;
            CountLab.text = _Makecount.ToString();
        }
    }

    /// <summary>
    /// 减少次数
    /// </summary>
    public void Invoke_minusbtn()
    {
        // The count can go down to 0, which Invoke_Yesbtn rejects with its own message.
        if (_Makecount <= 0)
        {
            return;
        }

        if (canMakeUAV())
        {
            _Makecount -= 1;
            CountLab.text = _Makecount.ToString();
        }
    }

    /// <summary>
    /// Unlike the other buttons, this one ignores material stock.
    /// </summary>
    public void Invoke_minbtn()
    {
        _Makecount = 1;
        CountLab.text = _Makecount.ToString();
    }

    public void Invoke_maxbtn()
    {
        if (canMakeUAV())
        {
            _Makecount = MaxCount();
            CountLab.text = _Makecount.ToString();
        }
    }

    /// <summary>
    /// Returns the minimum of the recorded counts, which is how many crafts every material can pay
    /// for; for example, 4, 2, 3 and 5 give 2. With only the slot 0 entry recorded it returns 0.
    /// The third branch tests _makeNumList, which always has the same length as _makeItemList.
    /// </summary>
    private int MaxCount()
    {
        int count = 0;

        if (_makeItemList.Count > 3)
        {
            count = _makeNumList[0] < _makeNumList[1] ? _makeNumList[0] : _makeNumList[1];
            count = count < _makeNumList[2] ? count : _makeNumList[2];
            count = count < _makeNumList[3] ? count : _makeNumList[3];
        }
        else if (_makeItemList.Count > 2)
        {
            count = _makeNumList[0] < _makeNumList[1] ? _makeNumList[0] : _makeNumList[1];
            count = count < _makeNumList[2] ? count : _makeNumList[2];
        }
        else if (_makeNumList.Count > 1)
        {
            count = _makeNumList[0] < _makeNumList[1] ? _makeNumList[0] : _makeNumList[1];
        }

        return count;
    }

    /// <summary>
    /// Sends the drawing and quantity when the materials cover at least one craft. A quantity below
    /// 1 and short materials each get their own message. The result comes back as a MsgUavMake in
    /// MakeSuccess.
    /// </summary>
    public void Invoke_Yesbtn()
    {
        if (canMakeUAV() && _Makecount >= 1)
        {
            new NetSendUavMake(_drawItem, _Makecount);
        }
        else if (_Makecount < 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVMAKEPANEDES_ERROR_6"));
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVMAKEPANEDES_ERROR_7"));
        }
    }

    /// <summary>
    /// True only when at least two entries exist and each covers one craft or more, following the
    /// same length cases as MaxCount.
    /// </summary>
    private bool canMakeUAV()
    {
        if (_makeItemList.Count > 3)
        {
            if (_makeNumList[0] >= 1 && _makeNumList[1] >= 1 && _makeNumList[2] >= 1 && _makeNumList[3] >= 1)
            {
                return true;
            }
        }
        else if (_makeItemList.Count > 2)
        {
            if (_makeNumList[0] >= 1 && _makeNumList[1] >= 1 && _makeNumList[2] >= 1)
            {
                return true;
            }
        }
        else if (_makeItemList.Count > 1)
        {
            if (_makeNumList[0] >= 1 && _makeNumList[1] >= 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Selection handler for blueprint entries. It stores the id, loads its drawing, keeps the
    /// highlight on the matching entry only, then rebuilds the slots; _makeId must be set before
    /// UpdateUI reads it.
    /// </summary>
    void ClickPicture(int Id)
    {
        _makeId = Id;
        _drawItem = Combat.VirtualData.Inst.uavdraw.GetDataByID(_makeId);
        for (int i = 0; i < MakeItems.Count; i++)
        {
            MakeItems[i].hight.gameObject.SetActive(Id == MakeItems[i]._Id ? true : false);
        }

        UpdateUI(Id);
    }

    private void MakeSuccess(MsgBase msg)
    {
        // errorId 0 starts the success sequence, 1 to 4 each show their own text, and any other
        // value is ignored.
        MsgUavMake msgG = msg as MsgUavMake;
        if (msgG.errorId == 0)
        {
            StartCoroutine(ShowResult(msgG));
        }
        else if (msgG.errorId == 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVMAKEPANEDES_ERROR_2"));
        }
        else if (msgG.errorId == 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVMAKEPANEDES_ERROR_3"));
        }
        else if (msgG.errorId == 3)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVMAKEPANEDES_ERROR_4"));
        }
        else if (msgG.errorId == 4)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVMAKEPANEDES_ERROR_5"));
        }
    }

    /// <summary>
    /// Shows the craft effect for 2 s, opens the result view with the reply, then hides the effect
    /// 0.5 s later. Deactivating the panel stops this coroutine, and InitMakePanel hides the effect
    /// again on the next open.
    /// </summary>
    private IEnumerator ShowResult(MsgUavMake msgG)
    {
        UavMakeEffect.SetActive(true);
        yield return new WaitForSeconds(2f);
        WinUAV.Inst.UavMakeResultCtrl.InitDate(msgG);
        yield return new WaitForSeconds(0.5f);
        UavMakeEffect.SetActive(false);
    }
}
