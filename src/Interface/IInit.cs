/*
 * Initialization contract that accepts any number of untyped arguments through params.
 */
using UnityEngine;
namespace Interface
{
    public interface IInit
    {
        void Initialize(params object[] data);
    }
}
