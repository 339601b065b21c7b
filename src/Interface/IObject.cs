/*
 * Contract for objects that return a copy of themselves typed as object.
 */
using UnityEngine;

namespace Interface
{
    public interface IObject
    {
        object Copy();
    }
}
