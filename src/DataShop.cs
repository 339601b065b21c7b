/// <summary>
/// 购买充值商品
/// </summary>
public class DataShop
{
    /// <summary>
    /// Public fields with no logic; each holds one column of a shop table row, and the existing
    /// inline comments give each column's meaning.
    /// </summary>
    public int id;//商品id
    public int itemId;//购买商品道具id
    public string name;//游戏内购商品名
    public int combinum;//购买商品道具个数
    public int buypay;//支付方式1元宝2钻石
    public int payitemid;// 如果支付方式是元宝则表示道具Id
    public int value;//价值购数量
    public int buyprice;//原价
    public int floating;//价格浮动
    public int increasing;//增购保底
    public int discount;//折扣价
    public int constrainttype;//限时、限量和vip等概率类型
    public int constraintvalue;//限量购买数量 vip需要的等级 概率几分之一
    /// <summary>
    /// The existing comment says the valid period spans table ids timerange through timerange+6.
    /// </summary>
    public int timerange;//可购买时间段 配表id=timerange 到timerange+6
    public int getdiamond;//增送钻石
    public int vipgetdiamond;//vip增送钻石
    public int rate;//概率
    public int enabled;//是否开放1开放0不开放
    public int mark;
    public string icon;
}
