/*
 * Plain record of one goods entry: id, total price and bought flag.
 */
using UnityEngine;

public class MydravivoDataByServer
{
    public int mydravivoGoodsId = 0;
    public int mydravivoTotalPrices = 0;
    public int isBuy = 0;
}
