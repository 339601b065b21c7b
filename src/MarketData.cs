/// <summary>
/// Goods entry for the market.
/// </summary>
public class MarketData
{
    // 挂件数据
    public int id;
    public int isCumulative;
    public int costValue;
    //货币最大值限制
    public int costMaxValue;
    //售卖限时
    public int timeValue;
    public float discount;
    //1-是 0-否 新鲜货
    public int isNew;
}
