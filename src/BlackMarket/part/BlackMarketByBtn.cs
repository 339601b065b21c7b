using UnityEngine;
using I2.Loc;

namespace BlackMarket.part
{
    [System.Serializable]
    public class BlackMarketByBtn
    {

    }
}
