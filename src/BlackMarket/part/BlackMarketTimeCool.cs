/*
 * A serializable class in BlackMarket.part whose only member is an empty constructor.
 */
using UnityEngine;

namespace BlackMarket.part
{
    [System.Serializable]
    public class BlackMarketTimeCool
    {
        public BlackMarketTimeCool()
        {
           
        }
    }
}
