/*
 * Synthesis panel where three of one UAV skill material are combined. A quality popup filters the
 * owned UAVSKILLMATERIAL items into a pooled grid. Picking one with enough stock shows it in the
 * three input slots and makes it the target of the quantity buttons, which allow up to Num / 3
 * syntheses. Confirming sends the request. The reply is only heard while the panel is enabled, and
 * it either runs an animation that merges the slot images into the result slot and then shows the
 * reward, or shows an error text. The quality filter is static, so it is shared and survives
 * closing the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class winUavSynthesisPanel : MonoBehaviour
{
    /// <summary>
    /// All is -1 and the named qualities count up from 0 (White) to 5 (Gold); ShowQualityList
    /// compares these values with each item's quality field.
    /// </summary>
    public enum EQualitySort
    {
        All = -1,
        White,
        Green,
        Blue,
        Purple,
        Orange,
        Gold,
    }

    public static EQualitySort currEQualitySort = EQualitySort.All;

    [SerializeField] public GameObject GoodsPrefab;

    /// <summary>
    /// 制作物品生成的父节点
    /// </summary>
    [SerializeField] public UIGrid ItemContain;
    /// <summary>
    /// Pool of grid entries. It only grows, and entries beyond the current filter result stay
    /// hidden.
    /// </summary>
    private List<UavStuffItem> ItemCountList = new List<UavStuffItem>();
    [SerializeField] public GameObject DataPanel;
    /// <summary>
    /// Input slots. UpdateUI fills indexes 0 to 2 with the same item, and show() animates every
    /// entry.
    /// </summary>
    [SerializeField] public List<UavStuffItem> ItemList;
    /// <summary>
    /// Result slot that the input images fly toward during the success animation.
    /// </summary>
    [SerializeField] public UavStuffItem UavStuffItem;

    [SerializeField] public UILabel CountLab;
    [SerializeField] public List<UISprite> AniPicList;
    [SerializeField] public GameObject _effectObj;

    public UIPopupList mQualityPopupList;

    private int _SynthesisId;
    private int _Makecount = 1;
    /// <summary>
    /// Selected material's data. canMakeUAV fetches it again on each call, and show() clears it
    /// after a success.
    /// </summary>
    private CsItemData _item = new CsItemData();
    /// <summary>
    /// Stays false until the first popup change; from then on, each list refresh blanks the input
    /// slot images.
    /// </summary>
    private bool firstSelect;


    /// <summary>
    /// Opening entry. It shows the panel, hides the effect and the row template, adds
    /// OnChangePopupList to the popup, and refills the popup with seven labels whose order matches
    /// EQualitySort from All to Gold. It then shows Id in the slots.
    /// </summary>
    public void InitSynthesisPanel(int Id)
    {
        gameObject.SetActive(true);
        _effectObj.SetActive(false);
        GoodsPrefab.SetActive(false);
        EventDelegate.Add(mQualityPopupList.onChange, OnChangePopupList);
        mQualityPopupList.items.Clear();
        mQualityPopupList.value = LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_1);
        mQualityPopupList.items.Add(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_1));
        mQualityPopupList.items.Add(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_2));
        mQualityPopupList.items.Add(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_3));
        mQualityPopupList.items.Add(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_4));
        mQualityPopupList.items.Add(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_5));
        mQualityPopupList.items.Add(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_6));
        mQualityPopupList.items.Add(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_7));
        CountLab.text = _Makecount.ToString();
        UpdateUI(Id);
        _SynthesisId = Id;
    }

    private void OnEnable()
    {
        // The reply listener exists only between enable and disable, so a closed panel ignores
        // synthesis results.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7132).ToString(), SynthesisSuccess);
    }

    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7132).ToString(), SynthesisSuccess);
    }

    /// <summary>
    /// Fills the input slots only when the item is owned and has a uavskillstone record under the
    /// same id; otherwise the slots keep what they showed.
    /// </summary>
    public void UpdateUI(int Id)
    {
        _SynthesisId = Id;
        _item = ServerItemData.Inst().GetPropItemData(Id);
        if (_item != null)
        {
            Uavskillstone uavskillstone =
                Combat.VirtualData.Inst.uavskillstone.GetDataByID(_SynthesisId);
            if (uavskillstone != null)
            {
                ItemList[0].UpdateUI(_item);
                ItemList[1].UpdateUI(_item);
                ItemList[2].UpdateUI(_item);
            }
        }
    }

    #region 数据交代码

    private void OnChangePopupList()
    {
        if (UIPopupList.current != null)
        {
            // Labels are tested in order with Contains, so the first label text found inside the
            // chosen value decides the filter. A value that matches none keeps the previous
            // filter.
            if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_1)))
            {
                currEQualitySort = EQualitySort.All;
            }
            else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_2)))
            {
                currEQualitySort = EQualitySort.White;
            }
            else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_3)))
            {
                currEQualitySort = EQualitySort.Green;
            }
            else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_4)))
            {
                currEQualitySort = EQualitySort.Blue;
            }
            else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_5)))
            {
                currEQualitySort = EQualitySort.Purple;
            }
            else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_6)))
            {
                currEQualitySort = EQualitySort.Orange;
            }
            else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINUAV_UAV_COLORTYPE_7)))
            {
                currEQualitySort = EQualitySort.Gold;
            }
        }

        // The list is refreshed even when no popup is current, and the flag then marks that a
        // choice was made.
        ShowQualityList();
        firstSelect = true;
    }

    private void ShowQualityList()
    {
        // Hides every pooled entry, collects the matches for the current filter, grows the pool to
        // fit and shows the first partList.Count entries. With 5 pooled and 8 matches, 3 are
        // added; a later result of 2 matches shows 2 and leaves 6 hidden.
        List<CsItemData> partList = new List<CsItemData>();
        for (int i = 0; i < ItemCountList.Count; i++)
        {
            ItemCountList[i].gameObject.SetActive(false);
        }

        foreach (CsItemData item in ServerItemData.Inst().ServerDataDic.Values)
        {
            if (item.type == CUSTOMTYPE.UAVSKILLMATERIAL)
            {
                if (item.quality == (int) currEQualitySort || currEQualitySort== EQualitySort.All)
                {
                    partList.Add(item);
                }
            }
        }
        
        if (partList.Count >ItemCountList.Count )
        {
            int needAddCount = partList.Count - ItemCountList.Count;
            for (int i = 0; i <needAddCount ; i++)
            {
                // Clones start inactive because the template was deactivated in
                // InitSynthesisPanel; the fill loop below activates them.
                UavStuffItem itemUi =
                    Instantiate(GoodsPrefab.gameObject).GetComponent<UavStuffItem>();
                itemUi.onCallback = SynthesisItem;
                itemUi.transform.SetParent (ItemContain.transform, false);
                ItemCountList.Add(itemUi);
            }      
        }

        for (int i = 0; i < partList.Count; i++)
        {
            ItemCountList[i].UpdateUI(partList[i]);
            ItemCountList[i].gameObject.SetActive(true);
        }
        ItemContain.enabled = true;
        if (firstSelect)
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                ItemList[i].Image.spriteName = string.Empty;
            }
        }
    }

    #endregion

    /// <summary>
    /// Grid click handler. An owned item with fewer than 3 opens the access window instead of being
    /// selected; otherwise, including when the item is not found, the highlight moves to it and it
    /// is loaded into the slots.
    /// </summary>
    private void SynthesisItem(int Id)
    {
        CsItemData itemData = ServerItemData.Inst().GetPropItemData(Id);
        if (itemData != null && itemData.Num < 3)
        {
            WinUAV.Inst.AccessCtrl.Show(Id);
        }
        else
        {
            for (int i = 0; i < ItemCountList.Count; i++)
            {
                ItemCountList[i].hight.gameObject.SetActive(ItemCountList[i]._Id == Id ? true : false);
            }

            _item = itemData;
            UpdateUI(Id);
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void OnClose()
    {
        gameObject.SetActive(false);
    }


    /// <summary>
    /// 增加次数
    /// </summary>
    public void Invoke_plusbtn()
    {
        // Caps the quantity at Num / 3 using integer division, so owning 10 allows 3 syntheses.
        if (canMakeUAV())
        {
            if (_Makecount >= (_item.Num / 3))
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
        // The count can go down to 0, which Invoke_Synthesis rejects with a message.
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
    /// Sets the count to 1 when at least three are owned, otherwise to 0.
    /// </summary>
    public void Invoke_minbtn()
    {
        if (canMakeUAV())
        {
            _Makecount = 1;
            CountLab.text = "1";
        }
        else
        {
            _Makecount = 0;
            CountLab.text = "0";
        }
    }

    public void Invoke_maxbtn()
    {
        if (canMakeUAV())
        {
            _Makecount = _item.Num / 3;
            CountLab.text = _Makecount.ToString();
        }
    }

    private bool canMakeUAV()
    {
        // Fetches the item again on every call, so after show() nulls _item the next button press
        // restores it.
        _item = ServerItemData.Inst().GetPropItemData(_SynthesisId);
        if (_item != null && _item.Num >= 3)
        {
            return true;
        }

        return false;
    }

    public void Invoke_Synthesis()
    {
        // Uses the cached _item without fetching it again, unlike canMakeUAV; the request carries
        // the item id and the quantity.
        if (_item != null && _item.Num >= 3 && _Makecount >= 1)
        {
            new NetSendUavSynthesis(_SynthesisId, _Makecount);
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

    private void SynthesisSuccess(MsgBase msg)
    {
        MsgUavSynthesis msgG = msg as MsgUavSynthesis;
        // errorId 0 runs the success animation and 2 to 6 map to their texts; 1 and any other
        // value show nothing.
        if (msgG.errorId == 0)
        {
            StartCoroutine(show(msgG.itemId, msgG));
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
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVMAKEPANEDES_ERROR_6"));
        }
        else if (msgG.errorId == 5)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVMAKEPANEDES_ERROR_9"));
        }
        else if (msgG.errorId == 6)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVMAKEPANEDES_ERROR_8"));
        }
    }

    /// <summary>
    /// Success sequence. It restarts the effect and its sound, waits 1.55 s, then moves each slot
    /// image under DataPanel so it can slide to the result slot in 0.1 s, while the result slot
    /// shows the produced item.
    /// </summary>
    private IEnumerator show(int itemId, MsgUavSynthesis msg)
    {
        _effectObj.gameObject.SetActive(false);
        UITools.PlaySound(_effectObj);
        _effectObj.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.55f);
        List<GameObject> parents = new List<GameObject>();
        List<GameObject> images = new List<GameObject>();

        for (int i = 0; i < ItemList.Count; i++)
        {
            GameObject parent = ItemList[i].gameObject;
            GameObject image = ItemList[i].Image.gameObject;
            // SetParent keeps the world position here, so each tween starts from where the image
            // already appears.
            image.transform.SetParent(DataPanel.transform);
            parents.Add(parent);
            images.Add(image);
            TweenPosition tp = image.AddComponent<TweenPosition>();
            tp.from = image.transform.localPosition;
            tp.to = UavStuffItem.transform.localPosition;
            tp.duration = 0.1f;
        }

        CsItemData stone = ServerItemData.Inst().GetPropItemData(msg.MakeItemId);
        if (stone != null)
        {
            UavStuffItem.UpdateUI(stone);
        }

        yield return new WaitForSeconds(0.1f);

        // Each image goes back under its own slot at the origin, hidden, and the temporary tween
        // is removed so the next run adds a fresh one.
        for (int i = 0; i < parents.Count; i++)
        {
            GameObject image = images[i];
            image.transform.SetParent(parents[i].transform, false);
            image.transform.localPosition = Vector3.zero;
            image.SetActive(false);
            TweenPosition tp = image.GetComponent<TweenPosition>();
            if (tp != null) Destroy(tp);
        }

        // Resets the selection and quantity, puts the add frame back on the input slots and, after
        // further delays, clears the result slot.
        _item = null;
        _Makecount = 1;
        CountLab.text = _Makecount.ToString();
        ItemList[0].Quality.spriteName = "comm_1_skill_add";
        ItemList[1].Quality.spriteName = "comm_1_skill_add";
        ItemList[2].Quality.spriteName = "comm_1_skill_add";
        yield return new WaitForSeconds(0.7f);
        UavStuffItem.Quality.spriteName = "comm_1_skill_add";
        UavStuffItem.Image.spriteName = string.Empty;
        yield return new WaitForSeconds(0.5f);
        // Shows the produced item and amount as a reward tip, then rebuilds the grid from the item
        // data.
        TipsUibase itembase = new TipsUibase();
        EquipTool.GetTipsUIBaseByID(msg.MakeItemId, ref itembase);
        itembase.num = msg.MakeItemCount;
        TipPropSubWin.ShowPropReward(new object[] {0, new object[] {itembase}}, null);
        ShowQualityList();
    }
}
