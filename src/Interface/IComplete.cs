/*
 * Exposes a settable completion flag for any implementing object.
 */
using UnityEngine;

namespace Interface
{
    public interface IComplete
    {
        bool isComplete{get;set;}
    }
}
