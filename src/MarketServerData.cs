/// <summary>
/// Server state for the black market: the recharge total, the config id and a bought flag for each
/// offer.
/// </summary>
public class MarketServerData
{
    public int buyCount;
    public int marketId;
    public int isBuyRmb;                //  是否购买过当前档位的人民币
    public int isDiamond;               //  是否购买过当前档位的钻石

}
