/*
 * Serializable grid Transform with the width and height used to offset it.
 */
using UnityEngine;

namespace UIAdaption
{
    [System.Serializable]
    public class Grid
    {
        public Transform grid;
        public int width;
        public int height;
    }
}
