/*
 * Two single-method contracts: a per-update hook and a clear call.
 */
using UnityEngine;

namespace Interface
{
    public interface IUpdate
    {
        void OnUpdate();
    }

    public interface IClear
    {
        void Clear();
    }
}
