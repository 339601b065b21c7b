/// <summary>
/// Ids and constants read through N2CMessageDefine.*.
/// </summary>
public enum N2CMessageDefine
{
    N2CWinLuckHuangJinJunbeiDraw = 7892,
    N2CWinLuckHuangJinJunbeiData = 7890,
    N2CPackbagexianshi = 32602,
}
