/*
 * Drives the black-market window. Init registers three server notifications, then fills both
 * offers from GameProData's market data and from the Market config row for its marketId. The
 * diamond and RMB MarketItems are set from the same row, each with its own bought flag.
 * Purchase-result notifications either queue an error text or show a reward tip for the matching
 * item and count. RefreshCoolTime counts the refresh countdown down by one per call, and Clear
 * releases the listeners that Init added.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BlackMarket.part
{
    [System.Serializable]
    public class WinMarket
    {
        public GameObject self;
        public UILabel questionsNameLab;
        public UILabel questionLab;
        public UILabel timeCoolLab;
        public UILabel timeCoolValueLab;
        private MarketServerData _vServerData;
        private Market _bmData;
        public MarketItem _dimondItem;
        public MarketItem _rmbItem;
        /// <summary>
        /// Seconds until the next question refresh; SetData sets it and RefreshCoolTime decrements
        /// it.
        /// </summary>
        private int timeCoolValue;

        /// <summary>
        /// Item id shown by ShowRewardItem; each result handler sets it just before calling.
        /// </summary>
        private int _rewardId;

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            AddEventListener();
            SetData();
        }
        /// <summary>
        /// 添加监听事件
        /// </summary>
        private void AddEventListener()
        {
            ReceiveNotify.Add((ushort)MessageId.GET_BLACKMARKET_RMB_DATA, GetRmbResult);
            ReceiveNotify.Add((ushort)MessageId.GET_BLACKMARKET_DIMOND_DATA, GetDiamondResult);
            // An update notification reruns SetData, so the labels and both items follow new
            // server data.
            ReceiveNotify.Add((ushort)MessageId.UPDATE_BLACKMARKET_DATA, SetData);
        }
        /// <summary>
        /// 移除监听事件
        /// </summary>
        private void RemoveEventListener()
        {
            ReceiveNotify.Release((ushort)MessageId.GET_BLACKMARKET_RMB_DATA, GetRmbResult);
            ReceiveNotify.Release((ushort)MessageId.GET_BLACKMARKET_DIMOND_DATA, GetDiamondResult);
            ReceiveNotify.Release((ushort)MessageId.UPDATE_BLACKMARKET_DATA, SetData);
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        private void SetData()
        {
            _vServerData = GameProData.Inst().marketServerData;
            // Returns before touching any label when no market data exists yet. A missing config
            // row returns only after the countdown is shown.
            if (_vServerData == null)
                return;

            // For example, a refresh time of 1000 and a current time of 940 give 60.
            timeCoolValue = GameProData.Inst().questionNextRefreshTime - GTool.GetCurTimeStamp();
            timeCoolValueLab.text = UITools.FormatDateTime(timeCoolValue);

            _bmData = XmlsManager.Inst.market.GetDataById(_vServerData.marketId);
            if (_bmData == null)
                return;

            _dimondItem.SetData(_bmData, false, _vServerData.isDiamond);
            _rmbItem.SetData(_bmData, true, _vServerData.isBuyRmb);

        }
        #endregion

        #region 点击操作
        /// <summary>
        /// 购买钻石
        /// </summary>
        private void SureDiamondSend(object obj)
        {
            var diamond = new NetSendBuyDiamond();
        }

        #endregion

        /// <summary>
        /// 刷新冷却时间
        /// </summary>
        public void RefreshCoolTime()
        {
            // Decrements first and then formats, so a value of 60 shows 59.
            timeCoolValueLab.text = UITools.FormatDateTime(timeCoolValue -= 1);
        }

        public void Clear()
        {
            RemoveEventListener();
        }

        private void UpdateBtnState()
        {
        }

        private void GetRmbResult()
        {
            // The result code is appended to a language key, and an empty text for that key is
            // read as success.
            string name = LanguageManager.GetText("WINBLACKMARKET_RMB_MARKET_ERRO_" + GameProData.Inst().getMarketByRmbResult);
            if (name != string.Empty)
            {
                InfoQueue.I.Enqueue(name);
            }
            else
            {
                // _bmData is the row from the last SetData that found one.
                _rewardId = _bmData.rmbwepon;
                ShowRewardItem(true);
            }
        }

        private void GetDiamondResult()
        {
            string name = LanguageManager.GetText("WINBLACKMARKET_DIAMOND_MARKET_ERRO_" + GameProData.Inst().getMarketByDiamondResult);
            // Code 3 opens the insufficient-diamonds prompt. Other codes show their error text
            // when one is defined, else the reward.
            if (GameProData.Inst().getMarketByDiamondResult == 3)
            {
                GameProData.Inst().ShowDiamondInsufficient(string.Empty);
                return;
            }
            if (name != string.Empty)
            {
                InfoQueue.I.Enqueue(name);
                return;
            }

            _rewardId = _bmData.dimerpon;
            ShowRewardItem(false);
            UpdateBtnState();

        }

        private void ShowRewardItem(bool isRmb)
        {
            List<object> data = new List<object>();
            TipsUibase tipsUibase = new TipsUibase();
            EquipTool.GetTipsUIBaseByID(_rewardId, ref tipsUibase);
            if (tipsUibase != null)
            {
                // The count comes from the config row for the chosen currency, not from the
                // server.
                tipsUibase.num = isRmb ? _bmData.rmbweponnum : _bmData.dimerponnum;
            }
            data.Add(tipsUibase);
            // The tip call takes a leading 0 followed by the array of tip entries.
            object[] parm = { 0, data.ToArray() };
            TipPropSubWin.ShowPropReward(parm, UpdateBtnState);
        }
    }

}
