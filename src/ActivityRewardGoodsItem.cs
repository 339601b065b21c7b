/*
 * Builds one reward row of an activity. Init picks up to two reward entries from an
 * ActivityRewardData, clones a GoodsItem for each under Grid, sets the OR logo and grid spacing,
 * and shows the button that matches the row's MsgActivityRewardProgress state.
 * ActivityRewardGoodsPanel creates the rows and later pushes fresh progress through
 * UpdateProgress. On PreRewardId -2 rows, Invoke_Choose_Reward highlights one item and stores its
 * btn.index in SelectRewardId, which Invoke_Get turns into the ChangeId of the claim request.
 * Invoke_GoTo follows the row's link and may hide the activity window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CSUI.Core;

/// <summary>
/// 此类主要用于构造单个里面带物品的
/// </summary>
public class ActivityRewardGoodsItem : MonoBehaviour
{
    public GameObject ItemPref;
    public UIGrid Grid;
    public UILabel GoodsTitleLbl;
    public GameObject CanGetBtn;
    public GameObject HaveBtn;
    public GameObject GoToBtn;
    public GameObject DeadLineBtn;
    public GameObject UnFinishBtn;
    public GameObject UnOpenBtn;
    /// <summary>
    /// Holds the clones in creation order; Invoke_Choose_Reward walks this list, and the automatic
    /// choice in Init takes index 0.
    /// </summary>
    private List<GoodsItem> _items;
    private ActivityRewardGoodsPanel _manager;
    /// <summary>
    /// Invoke_Get reads this value; it sends ChangeId 0 while the value is 0.
    /// </summary>
    private int SelectRewardId = 0;
    public GameObject ORlogo;

    public UILabel des;

    // 当前所属的活动内容数据
    private ActivityRewardData _data;
    /// <summary>
    /// Stays null when the proxy has no progress entry; in that case no button is shown and des
    /// keeps its old text.
    /// </summary>
    private MsgActivityRewardProgress _progressData;

    public ActivityRewardData Data
    {
        get { return _data; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="manager"></param>
    /// <param name="data"></param>
    public void Init(ActivityRewardGoodsPanel manager, ActivityRewardData data)
    {
        // The list is replaced on every Init, so items from an earlier call stay in the scene but
        // are no longer tracked.
        _items = new List<GoodsItem>();
        _manager = manager;
        // When data is null, the previously stored _data is kept and used below.
        if (null != data)
        {
            _data = data;
        }
        // Progress is looked up by the row's Id; a null result is tolerated by UpdateProgress and
        // by the checks at the end of Init.
        _progressData = ProxyActivity.Instance.FindActivityRewardProgress(_data.Id);

        // Hides the template object that CreateItem clones.
        ItemPref.gameObject.SetActive(false);
        // The exchange-count label is shown only on PreRewardId -3 rows.
        des.gameObject.SetActive(_data.PreRewardId == -3 ? true : false);
        
        
        // Other rows list RewardId1 and RewardId2 with their counts. -3 rows list the Param2 item
        // with Param3 as its count, then RewardId1. An id of 0 makes no item, so a row can end
        // with zero, one or two items.
        if (_data.PreRewardId!=-3)
        {
            //获取物品1
            if (data.RewardId1 != 0)
            {
                Uibase baseInfo = new Uibase();
                EquipTool.GetUIBaseByID(data.RewardId1, ref baseInfo);
                _items.Add(CreateItem(baseInfo, data.RewardCount1));
            }
            //获取物品2
            if (data.RewardId2 != 0)
            {
                Uibase baseInfo = new Uibase();
                EquipTool.GetUIBaseByID(data.RewardId2, ref baseInfo);
                _items.Add(CreateItem(baseInfo, data.RewardCount2));
            }
        }
		else 
        {
            if (data.Param2 != 0)
            {
                Uibase baseInfo = new Uibase();
                EquipTool.GetUIBaseByID(data.Param2, ref baseInfo);
                _items.Add(CreateItem(baseInfo, data.Param3));
            }

            if (data.RewardId1 != 0)
            {
                Uibase baseInfo = new Uibase();
                EquipTool.GetUIBaseByID(data.RewardId1, ref baseInfo);
                _items.Add(CreateItem(baseInfo, data.RewardCount1));
            }
        }
		
        SelectRewardId = 0;
        //判断“或”是否显示
        if (_data.PreRewardId == -2 || _data.PreRewardId == -3)
        {
            // Cells are 268 wide instead of 168, which leaves room for the OR logo between the two
            // items.
            Grid.cellWidth = 268;

            // -2 rows get the yellow sprite and -3 rows the exchange sprite; MakePixelPerfect
            // resizes the sprite to its source size after the name changes.
            ORlogo.GetComponent<UISprite>().spriteName = _data.PreRewardId == -2 ? "comm_1_icon_yellow" : "comm_1_icon_exchange";
            ORlogo.GetComponent<UISprite>().MakePixelPerfect();
            ORlogo.SetActive(true);
        }
        else
        {
            Grid.cellWidth = 168;
            ORlogo.SetActive(false);
        }

        //设置标题
        GoodsTitleLbl.text = _data.Descript;
        //更新当前进度
        UpdateProgress(_progressData);
        // Asks the grid to lay out the new children on its next update.
        Grid.repositionNow = true;
        //如果可以领取
        if (_data.PreRewardId == -2 && null != _progressData && _progressData.State == AchievementType.Task_CanGet)
        {
            // A claimable -2 row starts with its first item selected, so SelectRewardId holds that
            // item's btn.index even if the player never taps.
            _items[0].Invoke_Choose_Reward();
        }
        // The remaining count is Param1 - Param0 wrapped in colour tags; for example, Param1 5 and
        // Param0 2 give "[ffd700]3[-]" after the localized prefix.
        if (null != _progressData)
        des.text = string.Format("{0}{1}", LanguageManager.GetText(LanguageKey.WINACHIEVE_EXCHANGE_TIMES), "[ffd700]" +  (data.Param1 - _progressData.Param0) + "[-]");
    }

    /// <summary>
    /// 构造单个物品
    /// </summary>
    /// <param name="dataitem"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public GoodsItem CreateItem(Uibase dataitem, int num)
    {
        // Each call clones ItemPref and passes the current SelectRewardId as the creation index;
        // with two rewards the items get 0 and 1, and the counter ends at 2.
        var item = ((GameObject)Instantiate(ItemPref.gameObject)).GetComponent<GoodsItem>();
        item.Init(Grid, this, SelectRewardId);
        item.UpdateUI(dataitem, num);
        // Init resets this counter to 0 once the items are created; Invoke_Choose_Reward later
        // overwrites it with the chosen item's index.
        SelectRewardId += 1;
        return item;
    }

    /// <summary>
    /// 更新进度
    /// </summary>
    /// <param name="progressData"></param>
    public void UpdateProgress(MsgActivityRewardProgress progressData)
    {
        //记录数据
        _progressData = progressData;
        // With null progress, all buttons stay as they were.
        if (null == _progressData)
        {
            return;
        }
        //刷新按钮
        UpdateBtnDisplay(_progressData);
    }

    /// <summary>
    /// 选择奖励物品回调
    /// </summary>
    /// <param name="selectItem"></param>
    public void Invoke_Choose_Reward(GoodsItem selectItem)
    {
        //选择物品必须处于可领取状态
        if (_progressData.State != AchievementType.Task_CanGet)
        {
            return;
        }
        //只有选择 - 或 - 才有效果
        if (_data.PreRewardId != -2) 
        {
            return;
        }
        // Only the tapped item ends up selected, if it belongs to this row; every other item is
        // cleared.
        foreach (var item in _items)
        {
            if (selectItem == item)
            {
                item.Select();
                SelectRewardId = item.btn.index;
            }
            else
            {
                item.UnSelect();
            }
        }
    }

    /// <summary>
    /// 刷新按钮显示
    /// </summary>
    /// <param name="progressData"></param>
    public void UpdateBtnDisplay(MsgActivityRewardProgress progressData)
    {
        // All six buttons are hidden first, so at most one is visible afterwards; a state not
        // listed below leaves none shown.
        CanGetBtn.gameObject.SetActive(false);
        HaveBtn.gameObject.SetActive(false);
        GoToBtn.gameObject.SetActive(false);
        DeadLineBtn.gameObject.SetActive(false);
        UnFinishBtn.gameObject.SetActive(false);
        UnOpenBtn.gameObject.SetActive(false);

        //进度判断是完成状态
        if (progressData.State == AchievementType.Task_CanGet)
        {
            CanGetBtn.gameObject.SetActive(true);
        }
        //进度判断是完成状态
        else if (progressData.State == AchievementType.Task_Complete)
        {
            HaveBtn.gameObject.SetActive(true);
        }//进度判断是进行状态
        else if (progressData.State == AchievementType.Task_Runing)
        {
            //无前往链接的话 
            if (_data.GoToBtnLinkAddr == "-1")
            {
                UnFinishBtn.gameObject.SetActive(true);
            }
            else
            {
                //前往按钮 按钮状态为进行中
                GoToBtn.gameObject.SetActive(true);
            }
        }//进度判断是过期 
        else if (progressData.State == AchievementType.Task_DeadLine)
        {
            DeadLineBtn.gameObject.SetActive(true);
        }//进度判断是未开启 
        else if (progressData.State == AchievementType.Task_UnOpen)
        {
            UnOpenBtn.gameObject.SetActive(true);
        }

        // Writes the same remaining-count text as Init, refreshed on every progress update.
        des.text = string.Format("{0}{1}", LanguageManager.GetText(LanguageKey.WINACHIEVE_EXCHANGE_TIMES), "[ffd700]" + (_data.Param1 - progressData.Param0) + "[-]");
    }

    /// <summary>
    /// 领取按钮回调
    /// </summary>
    public void Invoke_Get()
    {
        // ChangeId is 1 whenever SelectRewardId is 1 or more. Right after Init it holds 0, so a
        // row where nothing was chosen sends 0.
        int change = (SelectRewardId >= 1) ? 1 : 0;
        //发送请求
        new NetSendActivityRewardGet(new ReqActivityRewardGet { RewardId = _data.Id, ChangeId = change});
    }

    /// <summary>
    /// 前往按钮回调
    /// </summary>
    public void Invoke_GoTo()
    {
        // The link is copied into a local, so the callback tests the link the call started with.
        string str = _data.GoToBtnLinkAddr;
        UIManager.GetInstance().GoTo(str, () =>
        {
            // The activity window is hidden only when the link text contains some HudType name;
            // the loop stops at the first match, so each call hides at most once.
            foreach (var item in Enum.GetValues(typeof(HudType)))
            {
                if (str.Contains(item.ToString()))
                {
                    var win = UIManager.GetInstance().GetGameWindow(HudType.winActivityNew);
                    if (win != null)
                    {
                        UIManager.GetInstance().HideWindow(HudType.winActivityNew, null);
                    }
                    break;
                }
            }
        });
    } 
}
