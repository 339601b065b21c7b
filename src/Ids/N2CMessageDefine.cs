/// <summary>
/// Ids read through N2CMessageDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum N2CMessageDefine
{
    N2CWinLuckHuangJinJunbeiDraw = 32600,
    N2CWinLuckHuangJinJunbeiData = 32601,
    N2CPackbagexianshi = 32602,
}
