/*
 * Drives a prize-wheel panel. InitList fills the visible slots and the price label for a given
 * type from ProxyLuckRanage, and Invoke_SuperArmsBuy sends a buy request for that type. The reply
 * reaches UpdateArms through the broadcast listener registered in Start. On success, UpdateArms
 * finds the slot whose data id matches the won item and runs coRotateEff, which walks a highlight
 * around the slots, stops on the won one, reloads the slot data and shows the reward. The isClick
 * flag is cleared when a request is sent and set again on a handled error, at the end of the
 * animation or when the reward popup calls back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CSUI.Core;
#region MS_7898_JunbeifireBuyRespond
/// <summary>
/// 消息提示
/// </summary>

public class LuckSuperArmsPanel : MonoBehaviour
{
    /// <summary>
    /// 抽到的物品列表
    /// </summary>
    public List<RanageItem> ranageItemList;

    /// <summary>
    /// 装奖励物品panel
    /// </summary>
    public GameObject ItemGroup;
    /// <summary>
    /// Item预设
    /// </summary>
    public GameObject ItemPrefabs;
    /// <summary>
    /// 兑换类型的图标
    /// </summary>
    public UISprite buyTypeIcon;

    /// <summary>
    /// 字符
    /// </summary>
    public UILabel buyTypcPirce;

    /// <summary>
    /// 是否刷新指引的标识
    /// </summary>
    private bool isRefresh = false;

    /// <summary>
    /// 背景
    /// </summary>
    public UITexture texturebg;

    /// <summary>
    /// 说明提示
    /// </summary>
    public UIButton BtnNotice;

    //说明面板
    public WinVipNoticePanel NoticePanel;
    /// <summary>
    /// 摇奖声音
    /// </summary>
    public AudioClip Clip;
    void Start()
    {
        // Listeners are keyed by the message number as a string; OnDestroy releases the same two
        // keys and handlers, so both methods must change together.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7898).ToString(), UpdateArms);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7896).ToString(), RefresheArms);
        UIEventListener.Get(BtnNotice.gameObject).onClick +=new UIEventListener.VoidDelegate(OnBtnNoticeClick);
    }
    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7898).ToString(), UpdateArms);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7896).ToString(), RefresheArms);
        UIEventListener.Get(BtnNotice.gameObject).onClick -= new UIEventListener.VoidDelegate(OnBtnNoticeClick);
    }


    /// <summary>
    /// 提示点击
    /// </summary>
    /// <param name="clickObj"></param>
    private void OnBtnNoticeClick(GameObject clickObj)
    {
        if (NoticePanel != null)
        {
            NoticePanel.Show(WinVipNoticePanel.NoticeType.SuperArms, string.Empty);
        }
    }

    /// <summary>
    /// 刷新列表数据
    /// </summary>
    /// <param name="Type"></param>
    public void InitList(int Type)
    {
        for (int i = 0; i < ranageItemList.Count; i++)
        {
            ranageItemList[i].gameObject.SetActive(false);
        }
        _Type = Type;
        if (texturebg != null)
        {
            // Type is 1-based here: Type 1 reads element 0 of LuckRange_Texture, so Type must be
            // at least 1 and no larger than the array length.
            string TexturePath = GameException.LuckRange_Texture[Type - 1];
            texturebg.mainTexture = Resources.Load("Txus/UITexs/" + TexturePath) as Texture;
        }
        //显示的兑换物品
        Uibase uibase = new Uibase();

        //获取兑换物品
        MsgJunBeiLuckRefresh refreshRespond = ProxyLuckRanage.Instance.getSuperArmsItemData(Type);
        // The price icon and label are only updated when a refresh response exists for this type;
        // otherwise they keep their previous contents.
        if (refreshRespond != null)
        {
            int DeityCardId = refreshRespond.BuyOneItemId;
            EquipTool.GetUIBaseByID(DeityCardId, ref uibase);
            buyTypeIcon.spriteName = uibase.spriteid;
            buyTypeIcon.atlas = UITools.UpdateAtlas(uibase.spriteid);
            buyTypeIcon.MakePixelPerfect();
            buyTypcPirce.text = refreshRespond.BuyOneItemCount.ToString();
        }

        List<RanageData> rl = ProxyLuckRanage.Instance.GetListDataByType(Type);

        // With no data for the type, the slots hidden above stay hidden, while the texture and
        // price changes already made still stand.
        if (rl == null) { return; }

        //创建随机宝箱
        if (rl.Count > ranageItemList.Count)
        {
            // Slots are built only when the data outnumbers the current slots, and then 16 copies
            // of the prefab are created under ItemGroup. The prefab is activated during copying so
            // each copy starts active, and deactivated afterwards so the template itself stays
            // hidden.
            List<GameObject> GoList = new List<GameObject>();
            ItemPrefabs.SetActive(true);
            for (int i = 0; i < 16; i++)
            {
                GameObject _Go = GameObject.Instantiate(ItemPrefabs) as GameObject;
                _Go.transform.SetParent(ItemGroup.transform, false);
                GoList.Add(_Go);
            }
            ItemPrefabs.SetActive(false);
            ranageItemList = new List<RanageItem>();
            //显示真实的转盘道具
            for (int i = 0; i < GoList.Count; i++)
            {
                GameObject _Go = GoList[i];
                // Four of the 16 copies (indices 5, 6, 9 and 10) are hidden and left out of
                // ranageItemList, so the list ends up with 12 slots, the count that the 12-entry
                // walking order in coRotateEff covers.
                if (i == 5 || i == 6 || i == 9 || i == 10)
                {
                    _Go.SetActive(false);
                }
                else
                {
                    ranageItemList.Add(_Go.GetComponent<RanageItem>());
                }
            }

        }
        // Runs on every call, whether or not new slots were built, so existing slots are
        // reconfigured with the latest data.
        InitDataByRanageItemList(rl);
    }

    //重新配置所有道具信息
    private void InitDataByRanageItemList(List<RanageData> list)
    {
        RanageItem _Item = null;
        RanageData _Data = null;
        // Reads list[i] for each slot that has an entry; slots beyond the data list stay hidden.
        for (int i = 0; i < ranageItemList.Count && i < list.Count; i++)
        {
            _Item = ranageItemList[i];
            _Data = list[i];
            // InitData is run on each entry before the slot reads it through Config; the slot
            // index i is passed along with it.
            _Data.InitData();
            _Item.Config(_Data, i, LUCKPANELTYPE.SUPERTYPEARMS);
            ranageItemList[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 兑换，购买
    /// </summary>
    public bool isClick = true;
    public void Invoke_SuperArmsBuy()
    {
        if (isClick)
        {
            // The flag works as a lock: while a request or its animation is pending, further calls
            // return without sending. It is set again by UpdateArms on error codes 1 to 4, at the
            // end of coRotateEff and by ChangeClickState.
            isClick = !isClick;
        }
        else
        {
            return;
        }
        // The type sent is the one stored by the last InitList call, which starts at 1; the reply
        // comes back through UpdateArms.
        new NetSendJunBeiLuckBuy(_Type);
    }
    private RanageItem testitem = null;
    private int _Type = 1;
    //购买或兑换
    private void UpdateArms(MsgBase msg)
    {
        MsgJunBeiLuckBuy arms = msg as MsgJunBeiLuckBuy;

          // ErrorId 0 means success. A nonzero code other than 1 to 4 leaves isClick false, so
          // later buy calls keep returning early.
          if (arms.ErrorId == 0)
         { 
            {
                for (int i = 0; i < ranageItemList.Count; i++)
                {
                    // The won item is matched by id against each slot's data, and a coroutine
                    // starts for every matching slot whose data is also found in ProxyLuckRanage,
                    // so i is the list index the animation stops on.
                    if (arms.ItemId == ranageItemList[i].data.id){

                        RanageData _RanageData = ProxyLuckRanage.Instance.GetRanageDataByTypeAndId(_Type, arms.ItemId);

                        if (_RanageData != null)
                        {
                            //转动指针
                            StartCoroutine(coRotateEff(i,arms));
                        }
                    }
                }
            }
        }
         else
         {
             if (arms.ErrorId == 1)//太菜了，1000个军贝都出不了好东西，看看别人吧
             {
                 InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_1));//太菜了，1000个军贝都出不了好东西，看看别人吧
                 isClick = true;
             }
             else if (arms.ErrorId == 2)//钻石不足
             {
                 // The dialog passes the player's choice to a handler that ignores it; isClick is
                 // reset right away rather than after the dialog closes.
                 TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_CREATE_LESS_DIA) }, (sel) =>
                 {
                     SureExchangeDiamond(sel);

                 }, null);
                 isClick = true;
             }
             else if (arms.ErrorId == 3)//金币不足
             {
                 TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_CREATE_LESS_DIA) }, (sel) =>
                 {
                     SureExchangGold(sel);
                 }, null);
                 isClick = true;
             }
             else if (arms.ErrorId == 4)
             {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_15));
                isClick = true;
             }
        }
    }
    /// <summary>
    /// 钻石不足
    /// </summary>
    /// <param name="obj"></param>
    void SureExchangeDiamond(object obj)
    {
        UITools.ShowRecharge();
    }
    /// <summary>
    /// 金币不足
    /// </summary>
    /// <param name="obj"></param>
    void SureExchangGold(object obj)
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESExchange, null);
    }

    private void RefresheArms(MsgBase msg)
    {
        // Only the flag is set here; the slots are not rebuilt by this message.
        isRefresh = true;
    }

    //转动奖励
    IEnumerator coRotateEff(int Index, MsgJunBeiLuckBuy msgG) 
    {
        // Walking order over the 12 list indices; each of 0 to 11 appears once, so one pass of the
        // loops below visits every slot in this sequence.
        int[] Rota = new int[] { 0, 1, 2, 3, 5, 7, 11, 10, 9, 8, 6, 4 };
        // Random.Range with int arguments excludes the upper bound, so Round is 2 or 3 full laps.
        // At 0.1 s a step, 12 slots take 1.2 s per lap, 2.4 s or 3.6 s in all.
        int Round = 2 + UnityEngine.Random.Range(0, 2);
        for (int j = 0; j < Round; j++)
        {
            for (var i = 0; i < ranageItemList.Count; i++)
            {
                ranageItemList[Rota[i]].hight.gameObject.SetActive(true);
                if (Clip != null) AudioSource.PlayClipAtPoint(Clip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
                yield return new WaitForSeconds(0.1f);
                ranageItemList[Rota[i]].hight.gameObject.SetActive(false);
            }
        }

        // The last lap slows to 0.4 s a step and stops at the slot whose index equals Index. For
        // example, Index 7 sits at position 5 of Rota, so the lap ends after 6 steps, 2.4 s, with
        // that slot left highlighted.
        for (int i = 0; i < ranageItemList.Count; i++)
        {
            ranageItemList[Rota[i]].hight.gameObject.SetActive(true);
            if (Clip != null) AudioSource.PlayClipAtPoint(Clip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
            yield return new WaitForSeconds(0.4f);
            ranageItemList[Rota[i]].hight.gameObject.SetActive(false);
            if (Index == Rota[i])
            {
                // testitem keeps the winning slot so its highlight can be switched off after the
                // reward is shown; it is only assigned when Index appears in Rota.
                testitem = ranageItemList[Rota[i]];
                testitem.hight.gameObject.SetActive(true);
                break;
            }
        }
        yield return new WaitForSeconds(0.7f);
        // After the 0.7 s pause the slots are filled again from the proxy and the price label is
        // read from the proxy's stored refresh response, so the panel shows the proxy's state
        // after the draw.
        List<RanageData> _list = ProxyLuckRanage.Instance.GetListDataByType(_Type);
        if (_list != null)
        {
            InitDataByRanageItemList(_list);
            buyTypcPirce.text = ProxyLuckRanage.Instance.MsgJunBeiLuckRefresh.BuyOneItemCount.ToString();
        }
            // The reward popup is opened before the winning highlight is cleared, and isClick is
            // reset here as well as in ChangeClickState.
            ShowResultByFire(msgG);
            testitem.hight.gameObject.SetActive(false);
        isRefresh = !isRefresh;
        isClick = true;
    }
    private void ShowResultByFire(MsgJunBeiLuckBuy msgG)
    {
        List<object> lst = new List<object>();

        GetReward(ref lst, msgG);
        if (lst.Count > 0)
        {
            // When no reward entry could be built, no popup appears and only the coroutine's own
            // reset of isClick applies.
            TipPropSubWin.ShowPropReward(new object[] { 0, lst.ToArray() }, ChangeClickState);
        }
    }
    /// <summary>
    /// 获取奖励列表
    /// </summary>
    /// <param name="lst"></param>
    /// <param name="elem"></param>
    private void GetReward(ref List<object> lst, MsgJunBeiLuckBuy elem)
    {
        if (elem == null) return;

        TipsUibase tipuse = null;
        // Only a nonzero ItemId yields an entry, so for an ItemId of 0 lst stays empty and no
        // popup is shown.
        if (elem.ItemId != 0)//道具
        {
            tipuse = GetRewardElem(elem.ItemId, elem.ItemCount);
            if (tipuse != null) lst.Add(tipuse);
        }
    }

    private TipsUibase GetRewardElem(int id, int count)
    {
        if (id != 0)
        {

            TipsUibase tipuse = new TipsUibase();
            // The entry is filled by EquipTool from the id, then its num is overwritten with the
            // count from the reply.
            EquipTool.GetTipsUIBaseByID(id, ref tipuse);
            if (tipuse != null)
            {
                tipuse.num = count;
            }
            else
            {
                return null;
            }
            return tipuse;

        }
        return null;
    }
    private void ChangeClickState()
    {
        isClick = true;
    }

}

#endregion
