/*
 * Popup text item that reports its height, exposes its GameObject, resizes to a container width
 * and applies a fade value.
 */
using UnityEngine;

    /// <summary>
    /// 弹窗文本interface
    /// </summary>
    public interface IPopInfoItem
    {
        int Height { get; }
        GameObject MyGameObject();
        /// <summary>
        /// Resulting width and height come back through out parameters.
        /// </summary>
        void Resize(int containerWidth, out int width, out int height);
        void ProcessFadeout(float value);
    }
