/*
 * Fills one goods cell from a shop entry or a warehouse equipment id. Both paths resolve a Uibase
 * into the uibase field and call UpdataUI. The super logo, count, price, purchase limit and
 * discount are drawn only once _shopdata is set. InitWareData never clears _shopdata, so those
 * fields still draw from any earlier shop entry. BaseUIShow then draws the quality background, the
 * coloured name and the UAV skill icon on every path.
 */
using UnityEngine;

public class UIGoodsDetailsItem : CSBaseItemPrefab
{
    private ShopData _shopdata;
    private Uibase uibase = new Uibase();

    public virtual void InitShopData(ShopData data)
    {
        if (data != null)
        {
            _shopdata = data;
            EquipTool.GetUIBaseByID(_shopdata.ItemID, ref uibase);
            UpdataUI(uibase);
        }
    }

    public virtual void InitWareData(int Id)
    {
        CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(Id);
        if (data != null)
        {
            EquipTool.GetUIBaseByID(data.vXmlId, ref uibase);
            UpdataUI(uibase);
        }
    }

    private void UpdataUI(Uibase uibase)
    {
        if (_shopdata != null)
        {
            Equipui ui = EquipTool.GetEquipuiDataByEquip(uibase.id);
            if (ui!=null)
            {
                // The super logo is set and shown when Equipui exists; it is never hidden here.
                Superlogo.spriteName = UIHandle.GetWeaponsQualifyingSuperLogo(ui.qualityclass);
                this.Superlogo.gameObject.SetActive(true);
            }
            BuyTimeLbl.text = UITools.ParseDataToTimes(_shopdata.ItemCount, uibase.type);
            CostLabel.text = _shopdata.CurBuyPrice.ToString();
            // CanBuy equal to 2 hides the price label.
            CostLabel.gameObject.SetActive(_shopdata.CanBuy == 2 ? false : true);

            disCount.SetActive(false);
            if (_shopdata.LimitType == 4)
            {
                ShopData uavdata = null;
                // The dailyList entry for this ShopID gives n as its LimitParam; the label shows
                // LimitParam minus n, e.g. 5 - 2 = 3.
                if (ProxyShopStore.Instance.dailyList.ContainsKey(_shopdata.ShopID))
                {
                    uavdata = ProxyShopStore.Instance.dailyList[_shopdata.ShopID];
                    if (uavskilllab!=null)
                    {
                        uavskilllab.text = string.Format("{0}{1}", LanguageManager.GetText("NEWWINSHOP_LABEL_PURCHASECOUNT"), _shopdata.LimitParam - uavdata.LimitParam);
                        // Cost of the next purchase is total(n + 1) - total(n), where total(k) =
                        // BuyPrice*k + k*(k-1)*Coefficient/2; with BuyPrice 100, Coefficient 20
                        // and n = 2, 360 - 220 = 140, which is BuyPrice + n*Coefficient. Each
                        // total is truncated to int.
                        int curprice = (int)(_shopdata.BuyPrice * uavdata.LimitParam + uavdata.LimitParam * (uavdata.LimitParam - 1)
                                   * _shopdata.Coefficient * 0.5);
                        int nextprice = uavdata.LimitParam + 1;
                        int nextPrice = (int)(_shopdata.BuyPrice * nextprice + nextprice
                            * (nextprice - 1) * _shopdata.Coefficient * 0.5);
                        int totalprice = nextPrice - curprice;
                        CostLabel.text = totalprice.ToString();

                        uavskilllab.gameObject.SetActive(true);
                    }
                }
                else
                {
                    // Without a dailyList entry the label shows the full LimitParam and the plain
                    // current price.
                    uavskilllab.text = string.Format("{0}{1}", LanguageManager.GetText("NEWWINSHOP_LABEL_PURCHASECOUNT"), _shopdata.LimitParam);
                    CostLabel.text = _shopdata.CurBuyPrice.ToString();

                    uavskilllab.gameObject.SetActive(true);
                }

                uavskillRoot.gameObject.SetActive(true);

            }
            else
            {
                uavskillRoot.gameObject.SetActive(false);
                uavskilllab.gameObject.SetActive(false);
            }

            if (_shopdata.BuyPrice != _shopdata.CurBuyPrice)
            {
                disCount.SetActive(true);
                // The shown discount is CurBuyPrice / BuyPrice * 10 to one decimal, e.g. 80 / 100
                // * 10 gives 8.0.
                disCountLbl.text = (_shopdata.CurBuyPrice / (float)_shopdata.BuyPrice * 10).ToString("F1") + LanguageManager.GetText("NEWWINSHOP_LABEL_DISCOUNT");
                priceLbl.text = LanguageManager.GetText("NEWWINSHOP_LABEL_ORIGINALPRICE") + _shopdata.BuyPrice.ToString();
                // The mask is sized 4 pixels wider than the printed original-price text.
                maskBg.width = (int)priceLbl.printedSize.x + 4;
                // Remaining time is RemainTime minus seconds since startup, converted to days by
                // UITools.ParseTimeToDay.
                disCountTimeLbl.text = LanguageManager.GetText("NEWWINSHOP_LABEL_SURPLUS") + UITools.ParseTimeToDay(_shopdata.RemainTime - Time.realtimeSinceStartup) + LanguageManager.GetText("NEWWINSHOP_LABEL_DAY");
            }
        }
        // Runs whether or not shop data is present.
        BaseUIShow();
    }

    private void BaseUIShow()
    {
        if (background != null)
        {
            background.spriteName = UIHandle.GetWeaponQualityBackgroundColor(uibase.quality);
        }
        GoodsName.text = UITools.ChangeLblTextRGB(uibase.quality, uibase.name);
        if (uibase.type == CUSTOMTYPE.UAVSKILLMATERIAL)
        {
            uavskillImage.spriteName = UITools.GetSpriteBySkill(uibase.quality);
            uavskillImage.gameObject.SetActive(true);
            uavskillImage.MakePixelPerfect();
        }
        else
        {
            uavskillImage.spriteName = string.Empty;
            uavskillImage.gameObject.SetActive(false);
        }
    }

    public void Invoke_Click()
    {
        
    }
}
