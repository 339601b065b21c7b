/// <summary>
/// Ids and constants read through N2CMessageDefine.*.
/// </summary>
public enum N2CMessageDefine
{
    N2CWinLuckHuangJinJunbeiDraw = 32600,
    N2CWinLuckHuangJinJunbeiData = 32601,
    N2CPackbagexianshi = 32602,
}
