/*
 * Resizes and repositions an NGUI element so it fits between four anchor transforms once a
 * screen-derived scale factor is applied. A shared static Scale is computed from the screen size.
 * On enable, optionally after a few fixed updates, each component sets its own localScale
 * according to adType and then measures the anchors in the item's parent space. A scroll view gets
 * a rebuilt panel clip region and a re-placed grid inside it. Widgets get a new width and height,
 * and widgets and plain transforms are moved to the chosen pivot. FetchItemParameter records the
 * item's kind and size and marks the adaption as done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace UIAdaption
{
    /// <summary>
    /// Adaption.
    /// </summary>
    [ExecuteInEditMode]
    public class UIAdaption : MonoBehaviour
    {
        /// <summary>
        /// Gets or sets the scale.,计算出的缩放率
        /// </summary>
        /// <value>The scale.</value>
        private static float _Scale = 1;
        /// <summary>
        /// Shared by every component of this type and read by Anchor.FetchPosition, so all anchors
        /// and items use the same factor.
        /// </summary>
        public static float Scale
        {
            set
            {
                // Capped at 1, so the UI is only ever shrunk and never enlarged.
                _Scale = Mathf.Min(value, 1);
            }
            get
            {
                return _Scale;
            }
        }

        /// <summary>
        /// Screen height divided by 640; Init uses it as the height ratio when it derives Scale.
        /// </summary>
        private static float _ScaleHeight;
        /// <summary>
        /// Static, so in play mode only the first Init computes Scale and every later instance
        /// reuses that value.
        /// </summary>
        private static bool isInit = false;//是否已初始化设定过适配缩放

        [HideInInspector]
        public UIScrollView _view;

        [HideInInspector]
        public UIWidget _widget;

        /// <summary>
        /// Set by FetchItemParameter; once it is true, InitDefaultAdaption stops reapplying the
        /// adaption in play mode, though it still runs in the editor.
        /// </summary>
        private bool isDone = false;//是否调用过 适配缩放了？

        public int customScaleRate = 1;//自定义额外缩放率

        /// <summary>
        /// The ad type.进行缩放适配的模式类型
        /// </summary>
        public AdaptionType adType = AdaptionType.Full;

        /// <summary>
        /// Vertical and horizontal halves of the pivot, recorded by the last
        /// CalculateScrollViewPanelClip call; CalculateGridPosition reads them, so they only mean
        /// something after that call.
        /// </summary>
        private UIWidget.Pivot _horPivot;
        private UIWidget.Pivot _verPivot;
        /// <summary>
        /// The pivot.变换后需要设置的对齐中心点位置
        /// </summary>
        public UIWidget.Pivot pivot = UIWidget.Pivot.Center;

        /// <summary>
        /// The type of the item.
        /// </summary>
        public AdaptionItem itemType;
        /// <summary>
        /// The item.UI ITEM
        /// </summary>
        public Transform item;
        /// <summary>
        /// The clip range. For scroll view.
        /// </summary>
        public Vector4 clipRange;

        /// <summary>
        /// 纵向
        /// </summary>
        public Anchor top;
        public Anchor bottom;

        /// <summary>
        /// 横向
        /// </summary>
        public Anchor left;
        public Anchor right;

        /// <summary>
        /// The grid.
        /// </summary>
        public Grid grid;

        /// <summary>
        /// 延时执行
        /// </summary>
        public int delayFps;

        /// <summary>
        /// Awake fills in missing defaults and Scale before OnEnable measures anything.
        /// </summary>
        private void Awake()
        {
            Init();
        }
        private void OnEnable()
        {
            // With delayFps above zero the adaption waits that many fixed-update steps, so anchors
            // moved during those steps are measured at their later positions.
            if (delayFps > 0)
            {
                StartCoroutine(wait());
            }
            else
            {
                InitDefaultAdaption();
            }
        }

        /// <summary>
        /// 延时.
        /// </summary>
        /// <returns>The wait.</returns>
        IEnumerator wait()
        {
            for (int i = 0; i < delayFps; i++)
            {
                // Each iteration waits one physics step, so the delay is counted in fixed updates
                // rather than in rendered frames.
                yield return new WaitForFixedUpdate();
            }

            InitDefaultAdaption();
        }

        /// <summary>
        /// Init this instance.
        /// </summary>
        void Init()
        {
            // Defaults are created only when item is unset. The component then targets its own
            // transform and gets empty anchors and grid, and their null roots make the anchor
            // checks below skip measuring.
            if (item == null)
            {
                item = this.transform;
                if (top == null)
                {
                    top = new Anchor();
                }
                if (bottom == null)
                {
                    bottom = new Anchor();
                }
                if (left == null)
                {
                    left = new Anchor();
                }
                if (right == null)
                {
                    right = new Anchor();
                }
                if (grid == null)
                {
                    grid = new Grid();
                }
            }

            // In the editor Scale is recomputed on every call, so a resized game view is picked
            // up; in play mode it is computed once.
            if (!Application.isPlaying || !isInit)
            {
                isInit = true;
                _ScaleHeight = Screen.height / 640f;
                // Compares the screen's aspect ratio with 1136:640. For 960x640, _ScaleHeight is 1
                // and Scale is 960/1136 ≈ 0.845. For 1920x1080 it is 1920/(1136×1.6875) ≈ 1.002,
                // which the setter clamps to 1.
                Scale = Screen.width / (1136 * _ScaleHeight);
            }
        }

        /// <summary>
        /// 重新执行适配
        /// </summary>
        public void ReAdaption()
        {
            // Only the listed modes change localScale, and any other value such as NONE keeps the
            // current scale. The inverse modes enlarge by 1/Scale, for example 1/0.845 ≈ 1.18.
            switch (adType)
            {
                case AdaptionType.Full:
                    transform.localScale = Vector3.one * Scale; break;
                case AdaptionType.Height:
                    transform.localScale = new Vector3(1, Scale, 1); break;
                case AdaptionType.Width:
                    transform.localScale = new Vector3(Scale, 1, 1); break;
                case AdaptionType.InverseFull:
                    transform.localScale = Vector3.one / Scale; break;
                case AdaptionType.InverseWidth:
                    transform.localScale = new Vector3(1 / Scale, 1, 1); break;
                case AdaptionType.InverseHeight:
                    transform.localScale = new Vector3(1, 1 / Scale, 1); break;
            }


            // Anchor-based sizing runs after the scale is set, because zx and zy there divide the
            // measured sizes by that same factor.
            AdaptionItemAreaHandle();
        }

        /// <summary>
        /// Inits the default adaption.
        /// </summary>
        [ContextMenu("InitDefaultAdaption")]
        public void InitDefaultAdaption()
        {
            Init();
            // In play mode the adaption is applied only while isDone is false; in the editor it
            // runs every time.
            if (!Application.isPlaying || !isDone)
            {
                ReAdaption();
            }
        }

        /// <summary>
        /// Adaptions the item area handle.计算出对应的 ITEM UI 需要变换的位置 长宽 以及处理的方式
        /// </summary>
        void AdaptionItemAreaHandle()
        {
            // These start at one and zero so the code below can read them even when an anchor pair
            // is missing. In each vector, x and y hold the anchor offset and z and w hold the two
            // anchors' scales.
            Vector4 ver = Vector4.one;
            Vector4 hor = Vector4.one;
            Vector3 offset = Vector3.zero;

            // Positions are taken in the item's parent space, so they can be compared directly
            // with the item's localPosition.
            if (item != null)//得到根点坐标 为 ITEM 的父坐标系 如果为空则为世界坐标系
            {
                Transform parent1 = item.parent;

                top.FetchPosition(parent1);
                bottom.FetchPosition(parent1);
                left.FetchPosition(parent1);
                right.FetchPosition(parent1);
            }

            // Sizes measured in parent space are divided by the item's own scale on that axis.
            // Only Width, Height and Full contribute Scale; every other mode uses 1. Example: Full
            // with Scale 0.845 and a 460-unit gap gives 460/0.845 ≈ 544 local units.
            float zx = adType == AdaptionType.Width || adType == AdaptionType.Full ? Scale : 1;
            float zy = adType == AdaptionType.Height || adType == AdaptionType.Full ? Scale : 1;
            switch (itemType)
            {
                case AdaptionItem.ScrollView:
                    // Switching to NONE makes later ReAdaption calls leave the scroll view's
                    // localScale untouched; zx and zy for this pass were already taken above.
                    adType = AdaptionType.NONE;
                    if (item == null)
                    {
                        return;
                    }
                    if (_view == null)
                    {
                        _view = item.GetComponent<UIScrollView>();
                    }

                    // Starts from the stored clipRange, so an axis without both anchors keeps its
                    // stored size and centre.
                    Vector4 region = clipRange;
                    float t = 0;

                    // Height is the anchor gap minus both insets, where each inset is delta times
                    // that anchor's scale. Example: top at 300 and bottom at -200 with both deltas
                    // 20 at scale 1 gives |500 - 20 - 20| = 460, which is then divided by zy.
                    if (top.root != null && bottom.root != null)
                    {
                        //计算实际的清晰度 根据上下锚点的坐标位置与ITEM自身设定值结合缩放率进行换算
                        offset = top.position - bottom.position;

                        ver = new Vector4(offset.x, offset.y, 0, 0);
                        ver.z = top.scale;
                        ver.w = bottom.scale;

                        // When both anchors sit at the same height, the height comes from the
                        // insets alone, as their absolute difference.
                        if (ver.y == 0)
                        {
                            t = Mathf.Abs(bottom.delta * ver.w - top.delta * ver.z);
                        }
                        else
                        {

                            t = Mathf.Abs(ver.y - bottom.delta * ver.w - top.delta * ver.z);
                        }

                        region.w = t / zy;

                    }
                    // Width follows the same rule along x, using right minus left as the gap and
                    // the right and left insets.
                    if (left.root != null && right.root != null)
                    {
                        offset = right.position - left.position;
                        hor = new Vector4(offset.x, offset.y, 0, 0);
                        hor.z = right.scale;
                        hor.w = left.scale;

                        if (hor.x == 0)
                        {
                            t = Mathf.Abs(right.delta * hor.z - left.delta * hor.w);
                        }
                        else
                        {
                            t = Mathf.Abs(hor.x - (right.delta * hor.z + left.delta * hor.w));
                        }

                        region.z = t / zx;
                    }

                    // Each pivot is split into a vertical part (Top, Center or Bottom) and a
                    // horizontal part (Left, Center or Right). The nine branches set _verPivot and
                    // _horPivot through CalculateScrollViewPanelClip before the grid is placed.
                    if (pivot == UIWidget.Pivot.Right)
                    {
                        region = CalculateScrollViewPanelClip(_view, region, UIWidget.Pivot.Center, UIWidget.Pivot.Right, ver, hor);
                    }
                    else if (pivot == UIWidget.Pivot.BottomRight)
                    {
                        region = CalculateScrollViewPanelClip(_view, region, UIWidget.Pivot.Bottom, UIWidget.Pivot.Right, ver, hor);
                    }
                    else if (pivot == UIWidget.Pivot.TopRight)
                    {
                        region = CalculateScrollViewPanelClip(_view, region, UIWidget.Pivot.Top, UIWidget.Pivot.Right, ver, hor);
                    }
                    else if (pivot == UIWidget.Pivot.Left)
                    {
                        region = CalculateScrollViewPanelClip(_view, region, UIWidget.Pivot.Center, UIWidget.Pivot.Left, ver, hor);
                    }
                    else if (pivot == UIWidget.Pivot.BottomLeft)
                    {
                        region = CalculateScrollViewPanelClip(_view, region, UIWidget.Pivot.Bottom, UIWidget.Pivot.Left, ver, hor);
                    }
                    else if (pivot == UIWidget.Pivot.TopLeft)
                    {
                        region = CalculateScrollViewPanelClip(_view, region, UIWidget.Pivot.Top, UIWidget.Pivot.Left, ver, hor);
                    }
                    else if (pivot == UIWidget.Pivot.Top)
                    {
                        region = CalculateScrollViewPanelClip(_view, region, UIWidget.Pivot.Top, UIWidget.Pivot.Center, ver, hor);
                    }
                    else if (pivot == UIWidget.Pivot.Bottom)
                    {
                        region = CalculateScrollViewPanelClip(_view, region, UIWidget.Pivot.Bottom, UIWidget.Pivot.Center, ver, hor);
                    }
                    else if (pivot == UIWidget.Pivot.Center)
                    {
                        region = CalculateScrollViewPanelClip(_view, region, UIWidget.Pivot.Center, UIWidget.Pivot.Center, ver, hor);
                    }

                    // The new clip region is written before the grid is placed, because
                    // CalculateGridPosition reads baseClipRegion back from the panel.
                    _view.panel.baseClipRegion = region;


                    CalculateGridPosition();

                    break;
                // Widgets get a new width and height from the anchors. A plain Transform is only
                // moved, because both size blocks skip it.
                case AdaptionItem.Sprite:
                case AdaptionItem.Transform:
                case AdaptionItem.UITexture:
                    if (_widget == null)
                    {
                        _widget = item.GetComponent<UIWidget>();
                    }
                    Transform parent = item.parent;

                    if (top.root != null && bottom.root != null)
                    {
                        offset = top.position - bottom.position;

                        ver = new Vector4(offset.x, offset.y, 0, 0);
                        ver.z = top.scale;
                        ver.w = bottom.scale;

                        if (_widget != null && itemType != AdaptionItem.Transform)
                        {
                            if (offset.y != 0)
                            {
                                // Same gap-minus-insets rule as the scroll view, divided by zy and
                                // truncated to an int for the widget height.
                                _widget.height = (int)(Mathf.Abs(ver.y - top.delta * ver.z - bottom.delta * ver.w) / zy);
                            }
                            else
                            {
                                _widget.height = (int)(Mathf.Abs(top.delta * ver.z - bottom.delta * ver.w) / zy);
                            }
                        }
                    }
                    if (left.root != null && right.root != null)
                    {
                        offset = right.position - left.position;
                        hor = new Vector4(offset.x, offset.y, 0, 0);
                        hor.z = right.scale;
                        hor.w = left.scale;

                        if (_widget != null && itemType != AdaptionItem.Transform)
                        {
                            if (offset.x != 0)
                            {
                                // Horizontal counterpart: right minus left minus both insets,
                                // divided by zx and truncated to an int width.
                                _widget.width = (int)(Mathf.Abs(hor.x - right.delta * hor.z - left.delta * hor.w) / zx);
                            }
                            else
                            {
                                _widget.width = (int)(Mathf.Abs(right.delta * hor.z - left.delta * hor.w) / zx);
                            }
                        }
                    }

                    //设置锚畅点 pivot
                    CalculateItemPivot(ref ver, ref hor);
                    break;
            }

        }

        /// <summary>
        /// 重新计算ScrollView Content里面的UIGrid的位置
        /// Calculates the grid position.
        /// </summary>
        public Vector3 CalculateGridPosition()
        {
            // Stays zero on an axis whose recorded pivot matches no case, and is returned as zero
            // when grid is null.
            Vector3 gridp = Vector3.zero;
            if (grid != null)
            {
                // The panel's clip offset is added, so the grid position follows the panel's
                // scrolled offset.
                Vector2 offset = _view.panel.clipOffset;
                Vector4 clip = _view.panel.baseClipRegion;

                // Places the grid's centre half its height in from the chosen vertical edge of the
                // clip region. Example: Top with offset.y 0 and a grid height of 100 gives y =
                // -50.
                switch (_verPivot)
                {
                    case UIWidget.Pivot.Top: gridp.y = offset.y - grid.height * 0.5f; break;
                    case UIWidget.Pivot.Bottom: gridp.y = (clip.w + offset.y) - grid.height * 0.5f; break;
                    case UIWidget.Pivot.Center: gridp.y = clip.w * 0.5f + offset.y - grid.height * 0.5f; break;
                }

                // Horizontal counterpart, half the grid width in from the chosen edge. The Right
                // and Center cases subtract the clip width, or half of it, and the offset.
                switch (_horPivot)
                {
                    case UIWidget.Pivot.Right: gridp.x = -clip.z - offset.x + grid.width * 0.5f; break;
                    case UIWidget.Pivot.Left: gridp.x = offset.x + grid.width * 0.5f; break;
                    case UIWidget.Pivot.Center: gridp.x = -clip.z * 0.5f - offset.x + grid.width * 0.5f; break;
                }

 

                if (grid.grid != null)
                {
                    grid.grid.localPosition = gridp;
                    // After the grid is moved, an attached UIGrid lays out its children again.
                    UIGrid g = grid.grid.GetComponent<UIGrid>();
                    if (g != null)
                    {
                        g.Reposition();
                    }
                }
            }

            return gridp;
        }

        /// <summary>
        /// 得出ScrollView的Panel 实际的clipRect值, 是设定值 * 缩放率++ 重新调整 偏移量
        /// Calculates the scroll view panel clip.
        /// </summary>
        /// <returns>The scroll view panel clip.</returns>
        /// <param name="view">View.</param>
        /// <param name="vec">Vec.</param>
        /// <param name="vp">Vp.</param>
        /// <param name="hp">Hp.</param>
        /// <param name="ver">Ver.</param>
        /// <param name="hor">Hor.</param>
        Vector4 CalculateScrollViewPanelClip(UIScrollView view, Vector4 vec, UIWidget.Pivot vp, UIWidget.Pivot hp, Vector4 ver, Vector4 hor)
        {
            // Records the split pivot for CalculateGridPosition before computing the centre of the
            // region.
            _horPivot = hp;
            _verPivot = vp;

            // Width and height in z and w pass through unchanged; only the centre in x and y is
            // recomputed, and only on axes that have both anchors.
            Vector4 region = vec;

            if (top.root != null && bottom.root != null)
            {
                switch (_verPivot)
                {
                    // For Top the centre sits half the height below the origin, minus the top
                    // inset. Example: height 460 with top delta 20 at scale 1 gives y = -230 - 20
                    // = -250.
                    case UIWidget.Pivot.Top: region.y = vec.w * -0.5f - top.delta * ver.z; break;
                    case UIWidget.Pivot.Bottom: region.y = vec.w * 0.5f + bottom.delta * ver.w; break;
                    // For Center the result is half the difference of the two insets, so equal
                    // insets give 0.
                    case UIWidget.Pivot.Center: region.y = (bottom.delta * ver.w - top.delta * ver.z) * 0.5f; break;
                }
            }

            if (left.root != null && right.root != null)
            {
                switch (_horPivot)
                {
                    case UIWidget.Pivot.Right: region.x = vec.z * -0.5f - right.delta * hor.z; break;
                    case UIWidget.Pivot.Left: region.x = vec.z * 0.5f + left.delta * hor.w; break;
                    // The horizontal Center case also multiplies by Scale, which the vertical
                    // Center case does not.
                    case UIWidget.Pivot.Center: region.x = (left.delta * hor.w - right.delta * hor.z) * 0.5f * Scale; break;
                }
            }
            

            return region;
        }

        /// <summary>
        /// 设置ITEM ,非ScrollView Panel的VIEW的位置。
        /// </summary>
        /// <param name="ver">Ver.</param>
        /// <param name="hor">Hor.</param>
        void CalculateItemPivot(ref Vector4 ver, ref Vector4 hor)
        {
            // Starts from the current local position, so an axis without both anchors keeps its
            // value.
            Vector3 position = item.localPosition;

            if (pivot == UIWidget.Pivot.Right)
            {
                CalculatePivotPostion(ref position, UIWidget.Pivot.Center, UIWidget.Pivot.Right, ver, hor);
            }
            else if (pivot == UIWidget.Pivot.BottomRight)
            {
                CalculatePivotPostion(ref position, UIWidget.Pivot.Bottom, UIWidget.Pivot.Right, ver, hor);
            }
            else if (pivot == UIWidget.Pivot.TopRight)
            {
                CalculatePivotPostion(ref position, UIWidget.Pivot.Top, UIWidget.Pivot.Right, ver, hor);
            }
            else if (pivot == UIWidget.Pivot.Left)
            {
                CalculatePivotPostion(ref position, UIWidget.Pivot.Center, UIWidget.Pivot.Left, ver, hor);
            }
            else if (pivot == UIWidget.Pivot.BottomLeft)
            {
                CalculatePivotPostion(ref position, UIWidget.Pivot.Bottom, UIWidget.Pivot.Left, ver, hor);
            }
            else if (pivot == UIWidget.Pivot.TopLeft)
            {
                CalculatePivotPostion(ref position, UIWidget.Pivot.Top, UIWidget.Pivot.Left, ver, hor);
            }
            else if (pivot == UIWidget.Pivot.Top)
            {
                CalculatePivotPostion(ref position, UIWidget.Pivot.Top, UIWidget.Pivot.Center, ver, hor);
            }
            else if (pivot == UIWidget.Pivot.Bottom)
            {
                CalculatePivotPostion(ref position, UIWidget.Pivot.Bottom, UIWidget.Pivot.Center, ver, hor);
            }
            else if (pivot == UIWidget.Pivot.Center)
            {
                CalculatePivotPostion(ref position, UIWidget.Pivot.Center, UIWidget.Pivot.Center, ver, hor);
            }

            // Written back once, after both axes are computed.
            item.localPosition = position;
        }

        /// <summary>
        /// 根据锚点值 计算出UI应该移动的相对位置
        /// Calculates the pivot postion.
        /// </summary>
        /// <param name="position">Position.</param>
        /// <param name="vp">Vp.</param>
        /// <param name="hp">Hp.</param>
        /// <param name="ver">Ver.</param>
        /// <param name="hor">Hor.</param>
        void CalculatePivotPostion(ref Vector3 position, UIWidget.Pivot vp, UIWidget.Pivot hp, Vector4 ver, Vector4 hor)
        {

            if (top.root != null && bottom.root != null)
            {
                switch (vp)
                {
                    // Each edge is the anchor position moved inward by delta times the anchor
                    // scale, and Center averages the two inner edges. Example: top 300 and bottom
                    // -200 with deltas 20 at scale 1 give edges 280 and -180 and a centre of 50.
                    case UIWidget.Pivot.Top: position.y = top.position.y - top.delta * top.scale; break;
                    case UIWidget.Pivot.Bottom: position.y = bottom.position.y + bottom.delta * bottom.scale; break;
                    case UIWidget.Pivot.Center: position.y = (top.position.y - top.delta * top.scale + (bottom.position.y + bottom.delta * bottom.scale)) * 0.5f; break;
                }
            }

            if (left.root != null && right.root != null)
            {
                switch (hp)
                {
                    // Same rule along x: the right edge moves left by its inset, the left edge
                    // moves right, and Center takes their midpoint.
                    case UIWidget.Pivot.Right: position.x = right.position.x - right.delta * right.scale; break;
                    case UIWidget.Pivot.Left: position.x = left.position.x + left.delta * left.scale; break;
                    case UIWidget.Pivot.Center: position.x = (left.position.x + left.delta * left.scale + (right.position.x - right.delta * right.scale)) * 0.5f; break;
                }
            }
        }

        /// <summary>
        /// Fetchs the item parameter.根据被设定在item 位置的UI 的类型，补充价算出各项参数
        /// </summary>
        public void FetchItemParameter()
        {
            // Does nothing when there is no item. A scroll view takes priority over a widget; when
            // neither is found, itemType and clipRange keep their earlier values.
            if (item != null)
            {
                // Marking done here means a later play-mode InitDefaultAdaption will not run the
                // adaption again for this component.
                isDone = true;
                _view = item.GetComponent<UIScrollView>();



                if (_view != null)
                {
                    itemType = AdaptionItem.ScrollView;
                    // The panel's current clip region becomes the stored size and centre that
                    // AdaptionItemAreaHandle starts from.
                    clipRange = _view.panel.baseClipRegion;
                }
                else
                {
                    _widget = item.GetComponent<UIWidget>();
                    if (_widget != null)
                    {
                        // Widgets are recorded as Sprite, and only their width and height are
                        // stored, in clipRange.x and clipRange.y.
                        itemType = AdaptionItem.Sprite;
                        clipRange.x = _widget.width;
                        clipRange.y = _widget.height;
                    }
                }
            }
        }

    }

}
