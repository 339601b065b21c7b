/*
 * Scales its own transform once at Start by a screen-derived factor, applied per axis according to
 * adType. It keeps its own static Scale, separate from UIAdaption.Scale, and recomputes it on
 * every Set instead of only once.
 */
using UnityEngine;

namespace UIAdaption
{
    public class UIAdaptionWidget : MonoBehaviour
    {
        /// <summary>
        /// Gets or sets the scale.,计算出的缩放率
        /// </summary>
        /// <value>The scale.</value>
        private static float _Scale = 1;
        public static float Scale
        {
            set
            {
                // Capped at 1, so the widget is never enlarged.
                _Scale = Mathf.Min(value, 1);
            }
            get
            {
                return _Scale;
            }
        }


        private static float _ScaleHeight;
        private static bool isInit = false;//是否已初始化设定过适配缩放
        private float _Value;

        /// <summary>
        /// The type of the ad.进行缩放适配的模式类型
        /// </summary>
        public AdaptionType adType = AdaptionType.Full;

        public float Value
        {
            get
            {
                return _Value;
            }
        }
        void Start()
        {
            Set();
        }

        void Init()
        {
            _ScaleHeight = Screen.height / 640f;
            // A 1136x640 screen gives 1, and 960x640 gives 960/1136 ≈ 0.845.
            Scale = Screen.width / (1136 * _ScaleHeight);
        }

        /// <summary>
        /// Scales the widget.
        /// </summary>
        void Set()
        {
            Init();

            switch (adType)
            {
                case AdaptionType.Full:
                    transform.localScale = Vector3.one * Scale; break;
                case AdaptionType.Height:
                    transform.localScale = new Vector3(1, Scale, 1); break;
                case AdaptionType.Width:
                    transform.localScale = new Vector3(Scale, 1, 1); break;
                // Every other mode, the inverse modes included, resets the scale to one.
                default:
                    transform.localScale = Vector3.one; break;
            }

        }
    }
}
