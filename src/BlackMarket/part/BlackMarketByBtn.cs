/*
 * A serializable class in BlackMarket.part with no fields or methods.
 */
using UnityEngine;

namespace BlackMarket.part
{
    [System.Serializable]
    public class BlackMarketByBtn
    {

    }
}
