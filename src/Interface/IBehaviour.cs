/*
 * Single-method contract that acts on any Unity Object passed in.
 */
using UnityEngine;

namespace Interface
{
    public interface IBehaviour
    {
        void OnBehaviour(Object obj);
    }
}
