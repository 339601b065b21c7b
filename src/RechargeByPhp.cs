/// <summary>
/// 用于存放从php获取到的充值账号信息
/// </summary>
public class RechargeByPhp
{
    /// <summary>
    /// 充值id
    /// </summary>
    public string payid;

    /// <summary>
    /// 金额
    /// </summary>
    public string money;

    /// <summary>
    /// 钻石数
    /// </summary>
    public string diamond;

    /// <summary>
    /// 倍率(几倍)
    /// </summary>
    public string doubleCount;

    /// <summary>
    /// 邮件数
    /// </summary>
    public string mail;

    /// <summary>
    /// 普通钻石数
    /// </summary>
    public string original;

    /// <summary>
    /// 折扣（<1）
    /// </summary>
    public string discount;

    /// <summary>
    /// print
    /// </summary>
    public override string ToString()
    {
        // Fields stay raw strings. RechargeItem parses discount with float.Parse and doubleCount
        // with int.Parse, which throw on text they cannot read.
        return "RechargeByPhp Data:        "
               + "\npayid:" + payid
               + "\nmoney:" + money
               + "\ndiamond:" + diamond
               + "\ndoubleCount:" + doubleCount
               + "\nmail:" + mail
               + "\noriginal:" + original
               + "\ndiscount:" + discount;
    }
}
