/*
 * Fits an NGUI element to the current screen's aspect ratio. ReAdaption runs at Start or from the
 * context menu. It takes the screen scale from UIAdaptionHandle and maps the root's adapted area
 * into the target parent's space. It splits pivot into vertical and horizontal parts, scales this
 * object's transform, then lays out by itemType. Widgets and transforms are sized and moved
 * between the top, bottom, left and right anchors; scroll views get a new clip region and a
 * repositioned grid. mScreen, bound, the anchors and spaceWH are written by earlier steps and read
 * by later ones.
 */
using UnityEngine;

public class UIAdaptionAdvanced : MonoBehaviour
{
    /** 水平方向锚对齐方式 */
    private UIWidget.Pivot _horPivot;
    /** 垂直方向锚对齐方式 */
    private UIWidget.Pivot _verPivot;
    /** 屏幕空间宽度和高度 */
    private Vector2 spaceWH;
    /** 需要适配的目标 */
    public Transform target;
    /** 适配类型 */
    public UIAdaption.AdaptionType scale;
    /** 对齐方式 */
    public UIWidget.Pivot pivot;
    /** 适配目标类型 */
    public UIAdaption.AdaptionItem itemType;
    /** 上方锚点，作为适配目标的垂直方向的上限 */
    public AdaptionAnchor top;
    /** 下方锚点，作为适配目标的垂直方向的下限 */
    public AdaptionAnchor bottom;
    /** 左侧锚点，作为适配目标的水平方向的左限 */
    public AdaptionAnchor left;
    /** 右侧锚点，作为适配目标的水平方向的右限 */
    public AdaptionAnchor right;
    /** 配合TableView 和 GridTable的配置参数 */
    public UIAdaption.Grid scrollGrid;
    /** UIRoot的屏幕空间 */
    private AdaptionArea bound = new AdaptionArea();
    /** 界面适配屏幕参数 */
    private AdaptionScreen mScreen = new AdaptionScreen();
    
    protected virtual void Awake()
    {

    }

    void Start()
    {
        ReAdaption();
    }

    /// <summary>
    /// Order matters: mScreen must exist before the scale and anchor steps read it, bound before
    /// anchors are placed on its edges, and the axis pivots before layout reads them; a missing
    /// target defaults to this transform.
    /// </summary>
    [ContextMenu("ReAdaption")]
    public void ReAdaption()
    {
        if (target == null)
        {
            target = transform;
        }

        CalculateScreen();
        CalculateAdaptionArea();
        CalculateVerAndHorPivot();
        ExecuteAdaptionScale();
        ExecuteAdaptionLayout();
    }
    /// <summary>
    /// 执行界面适配缩放尺寸
    /// </summary>
    protected virtual void ExecuteAdaptionScale()
    {
        // Only this component's own transform is scaled, not target; with scale 0.751,
        // InverseWidth gives x = 1.331, and a type without a case here, such as NONE, leaves the
        // scale unchanged.
        float scale = mScreen.scale;
        switch (this.scale)
        {
            case UIAdaption.AdaptionType.Full:
                transform.localScale = Vector3.one * scale;
                break;
            case UIAdaption.AdaptionType.Height:
                transform.localScale = new Vector3(1, scale, 1);
                break;
            case UIAdaption.AdaptionType.Width:
                transform.localScale = new Vector3(scale, 1, 1);
                break;
            case UIAdaption.AdaptionType.InverseFull:
                transform.localScale = Vector3.one / scale;
                break;
            case UIAdaption.AdaptionType.InverseWidth:
                transform.localScale = new Vector3(1 / scale, 1, 1);
                break;
            case UIAdaption.AdaptionType.InverseHeight:
                transform.localScale = new Vector3(1, 1 / scale, 1);
                break;
        }
    }
    /// <summary>
    /// 执行界面适配尺寸布局
    /// </summary>
    protected virtual void ExecuteAdaptionLayout()
    {
        // Anchors whose pivot is NULL keep whatever position and scale they held; the others are
        // placed on an edge of bound.
        if (top.pivot != AdaptionPivot.NULL) CalculateAnchorParameter(ref top);
        if (bottom.pivot != AdaptionPivot.NULL) CalculateAnchorParameter(ref bottom);
        if (left.pivot != AdaptionPivot.NULL) CalculateAnchorParameter(ref left);
        if (right.pivot != AdaptionPivot.NULL) CalculateAnchorParameter(ref right);
        if (scrollGrid == null) scrollGrid = new UIAdaption.Grid();
        // Divisor that turns anchor distances into widget units: the screen scale on both axes
        // when this transform was scaled by Width or Full, otherwise 1.
        spaceWH = scale == UIAdaption.AdaptionType.Width || scale == UIAdaption.AdaptionType.Full ? Vector2.one * mScreen.scale : Vector2.one;
        Vector4 ver = Vector4.zero;
        Vector4 hor = Vector4.zero;
        switch (itemType)
        {
            case UIAdaption.AdaptionItem.ScrollView:
                // The field changes after ExecuteAdaptionScale has run, so this pass keeps its
                // scale but every later ReAdaption leaves the transform unscaled.
                scale = UIAdaption.AdaptionType.NONE;
                CalculateScrollViewClip(ref ver, ref hor);
                break;
            case UIAdaption.AdaptionItem.Transform:
            case UIAdaption.AdaptionItem.UIWidget:
            case UIAdaption.AdaptionItem.ScrollViewContainer:
                ExtraOptionScrollViewContainer();
                // Sizing comes before positioning because it also sets the widget's pivot to the
                // point that positioning then places.
                CalculateUIWidgetParameter(ref ver, ref hor);
                CalculateTargetPositionByPivot(ref ver, ref hor);
                break;
        }
    }

    protected virtual void CalculateAdaptionArea()
    {
        if (target != null && target.root != null)
        {
            Transform root = target.root;
            if (root == null)
            {
                UIRoot r = UIRoot.list[UIRoot.list.Count - 1];
                if (r != null && r.transform.root == r.transform)
                {
                    root = r.transform;
                }
            }
            // The root's area comes back in world space and is converted into target.parent's
            // local space, the space localPosition uses, so target needs a parent.
            AdaptionArea ss = UIAdaptionHandle.GetUIRootArea(root);
            bound.lb = target.parent.InverseTransformPoint(ss.lb);
            bound.rt = target.parent.InverseTransformPoint(ss.rt);
        }
    }
    /// <summary>
    /// 计算界面适配屏幕
    /// </summary>
    protected void CalculateScreen()
    {
        mScreen = UIAdaptionHandle.CalculateScreen();
        mScreen.isInit = true;
    }
    /// <summary>
    /// 计算锚点参数
    /// </summary>
    // @param anchor 锚点
    private void CalculateAnchorParameter(ref AdaptionAnchor anchor)
    {
        // Auto pivots share the plain pivot's edge here and differ only in
        // CalculateScrollViewClip; Top with bound.rt.y = 320 gives position (0, 320, 0).
        if (anchor.pivot == AdaptionPivot.Top || anchor.pivot == AdaptionPivot.TopAuto)
            anchor.position = Vector3.up * bound.rt.y;
        else if (anchor.pivot == AdaptionPivot.Bottom || anchor.pivot == AdaptionPivot.BottomAuto)
            anchor.position = Vector3.up * bound.lb.y;
        else if (anchor.pivot == AdaptionPivot.Left || anchor.pivot == AdaptionPivot.LeftAuto)
            anchor.position = Vector3.right * bound.lb.x;
        else if (anchor.pivot == AdaptionPivot.Right || anchor.pivot == AdaptionPivot.RightAuto)
            anchor.position = Vector3.right * bound.rt.x;
        // Space picks the factor applied to delta: Local keeps it, World multiplies by the screen
        // scale, InverseWorld divides by it; any other value keeps the previous scale.
        if (anchor.Space == AdaptionSpace.Local)
        {
            anchor.scale = 1;
        }
        else if (anchor.Space == AdaptionSpace.World)
        {
            anchor.scale = mScreen.scale;
        }
        else if (anchor.Space == AdaptionSpace.InverseWorld)
        {
            anchor.scale = 1 / mScreen.scale;
        }
    }
    /// <summary>
    /// 根据目标按照指定对齐方式对齐位置
    /// </summary>
    private void CalculateTargetPositionByPivot(ref Vector4 ver, ref Vector4 hor)
    {
        // localPosition returns a copy, so it is edited locally and assigned back.
        Vector3 tPos = target.localPosition;
        CalculateTargetPositionByPivot(ref tPos, _verPivot, _horPivot, ver, hor);
        target.localPosition = tPos;
    }
    /// <summary>
    /// 根据目标按照指定对齐方式对齐位置
    /// </summary>
    // @param position 被对齐的目标位置
    // @param vp 垂直方向对齐
    // @param hp 水平方向对齐
    private void CalculateTargetPositionByPivot(ref Vector3 position, UIWidget.Pivot vp, UIWidget.Pivot hp, Vector4 ver, Vector4 hor)
    {
        //垂直尺寸确定
        if (top.pivot != AdaptionPivot.NULL && bottom.pivot != AdaptionPivot.NULL)
        {
            // Runs only when both vertical anchors are set; Top insets from the top line by delta
            // times scale, so top at 320 with delta 50 and scale 1 gives y = 270, and Center takes
            // the midpoint of both inset lines.
            switch (vp)
            {
                case UIWidget.Pivot.Top:
                    position.y = top.position.y - top.delta * top.scale;
                    break;
                case UIWidget.Pivot.Bottom:
                    position.y = bottom.position.y + bottom.delta * bottom.scale;
                    break;
                case UIWidget.Pivot.Center:
                    position.y = (top.position.y - top.delta * top.scale + (bottom.position.y + bottom.delta * bottom.scale)) * 0.5f;
                    break;
            }
        }

        //水平尺寸确定
        if (left.pivot != AdaptionPivot.NULL && right.pivot != AdaptionPivot.NULL)
        {
            // Same rule horizontally: Right insets leftward from the right line, Left rightward
            // from the left line, Center uses the midpoint.
            switch (hp)
            {
                case UIWidget.Pivot.Right:
                    position.x = right.position.x - right.delta * right.scale;
                    break;
                case UIWidget.Pivot.Left:
                    position.x = left.position.x + left.delta * left.scale;
                    break;
                case UIWidget.Pivot.Center:
                    position.x = (left.position.x + left.delta * left.scale + (right.position.x - right.delta * right.scale)) * 0.5f;
                    break;
            }
        }
    }
    /// <summary>
    /// 根据整体对齐方式计算垂直和水平各自的对齐方式
    /// </summary>
    private void CalculateVerAndHorPivot()
    {
        // Splits the nine NGUI pivots into their axes, so BottomRight becomes Bottom and Right;
        // each of the nine has a case, so the axis pivots end up as Top, Bottom or Center and
        // Left, Right or Center.
        switch (pivot)
        {
            case UIWidget.Pivot.Right:
                _verPivot = UIWidget.Pivot.Center;
                _horPivot = UIWidget.Pivot.Right;
                break;
            case UIWidget.Pivot.BottomRight:
                _verPivot = UIWidget.Pivot.Bottom;
                _horPivot = UIWidget.Pivot.Right;
                break;
            case UIWidget.Pivot.TopRight:
                _verPivot = UIWidget.Pivot.Top;
                _horPivot = UIWidget.Pivot.Right;
                break;
            case UIWidget.Pivot.Left:
                _verPivot = UIWidget.Pivot.Center;
                _horPivot = UIWidget.Pivot.Left;
                break;
            case UIWidget.Pivot.BottomLeft:
                _verPivot = UIWidget.Pivot.Bottom;
                _horPivot = UIWidget.Pivot.Left;
                break;
            case UIWidget.Pivot.TopLeft:
                _verPivot = UIWidget.Pivot.Top;
                _horPivot = UIWidget.Pivot.Left;
                break;
            case UIWidget.Pivot.Top:
                _verPivot = UIWidget.Pivot.Top;
                _horPivot = UIWidget.Pivot.Center;
                break;
            case UIWidget.Pivot.Bottom:
                _verPivot = UIWidget.Pivot.Bottom;
                _horPivot = UIWidget.Pivot.Center;
                break;
            case UIWidget.Pivot.Center:
                _verPivot = UIWidget.Pivot.Center;
                _horPivot = UIWidget.Pivot.Center;
                break;
        }
    }
    /// <summary>
    /// 计算UIWidget和Transform
    /// </summary>
    // &param ver 垂直方向上UIWidget的尺寸 xy分别代表垂直方向上距离，zw分别代表上部分锚点和下部分锚点的缩放
    // @param hor 水平方向上UIWidget的尺寸 xy分别代表水平方向上距离，zw分别代表右部分锚点和左部分锚点的缩放
    private void CalculateUIWidgetParameter(ref Vector4 ver, ref Vector4 hor)
    {
        Vector3 pNum = Vector3.zero;
        UIWidget uiW = target.GetComponent<UIWidget>();
        //垂直尺寸确定
        if (top.pivot != AdaptionPivot.NULL && bottom.pivot != AdaptionPivot.NULL)
        {
            pNum = top.position - bottom.position;

            ver.x = pNum.x;
            ver.y = pNum.y;
            ver.z = top.scale;
            ver.w = bottom.scale;
            // Height is written only for the UIWidget item type, while width below is written for
            // every type except Transform.
            if (uiW != null && itemType == UIAdaption.AdaptionItem.UIWidget)
            {
                // A pNum.y of 0 means both anchors sit on the same edge, so one delta alone
                // becomes the height: bottom.delta for a Top pivot, top.delta otherwise.
                if (pNum.y != 0)
                {//上部锚点和下部锚点至少给出一个尺寸
                    // Top at 320 and bottom at -320, with deltas 20 and 30 at scale 1 and
                    // spaceWH.y of 1, give |640 - 20 - 30| = 590, truncated to int.
                    uiW.height = (int)(Mathf.Abs(ver.y - top.delta * ver.z - bottom.delta * ver.w) / spaceWH.y);
                }
                else if (_verPivot == UIWidget.Pivot.Top)
                {
                    uiW.height = (int)(bottom.delta * ver.w / spaceWH.y);
                }
                else
                {
                    uiW.height = (int)(top.delta * ver.z / spaceWH.y);
                }
            }
        }

        //水平尺寸确定
        if (left.pivot != AdaptionPivot.NULL && right.pivot != AdaptionPivot.NULL)
        {
            pNum = right.position - left.position;

            hor.x = pNum.x;
            hor.y = pNum.y;
            hor.z = right.scale;
            hor.w = left.scale;
            if (uiW != null && itemType != UIAdaption.AdaptionItem.Transform)
            {
                // With both anchors on one edge, a Right pivot takes left.delta as the width and
                // any other pivot takes right.delta.
                if (pNum.x != 0)
                {   //左部锚点和右部锚点至少给出一个尺寸
                    // Lines at 568 and -568 with deltas of 40 each at scale 1 and spaceWH.x of 1
                    // give 1136 - 80 = 1056.
                    uiW.width = (int)((hor.x - right.delta * hor.z - left.delta * hor.w) / spaceWH.x);
                }
                else if (_horPivot == UIWidget.Pivot.Right)
                {
                    uiW.width = (int)(left.delta * hor.w / spaceWH.x);
                }
                else
                {
                    uiW.width = (int)(right.delta * hor.z / spaceWH.x);
                }
            }
        }

        if (uiW != null)
        {
            // Matches the widget's pivot to the point CalculateTargetPositionByPivot will place.
            uiW.pivot = pivot;
        }
    }
    /// <summary>
    /// 计算滚动屏clip属性
    /// </summary>
    // @param ver 垂直方向上UIWidget的尺寸 xy分别代表垂直方向上距离，zw分别代表上部分锚点和下部分锚点的缩放
    // @param hor 水平方向上UIWidget的尺寸 xy分别代表水平方向上距离，zw分别代表右部分锚点和左部分锚点的缩放
    private void CalculateScrollViewClip(ref Vector4 ver, ref Vector4 hor)
    {
        Vector3 pNum = Vector3.zero;
        UIScrollView scrollView = target.GetComponent<UIScrollView>();
        if (scrollView != null)
        {
            // Runs first because it may wrap target in a container and sets spaceWH from that
            // container's scale type before the sizes below divide by it.
            ExtraOptionScrollviewParameterToContainer();
            Vector4 clip = scrollView.panel.baseClipRegion;
            Vector2 offset = Vector2.zero;
            Vector2 size = Vector2.zero;
            //垂直尺寸确定
            if (top.pivot != AdaptionPivot.NULL && bottom.pivot != AdaptionPivot.NULL)
            {
                pNum = top.position - bottom.position;
                ver.y = pNum.y;
                ver.z = top.scale;
                ver.w = bottom.scale;
                float topD = top.delta;
                float bottomD = bottom.delta;
                if (bottom.pivot == AdaptionPivot.Bottom || bottom.pivot == AdaptionPivot.BottomAuto)
                {
                    // With both anchors measured from the bottom edge, the top inset becomes its
                    // delta minus 640: bottom delta 20 and BottomAuto top delta 100 at scale 1
                    // give 0 - (20 - 540) = 520.
                    if (top.pivot == AdaptionPivot.BottomAuto)
                    {
                        topD = top.delta - 640;
                    }
                }
                // Mirror case for both anchors on the top edge, where the bottom inset is reduced
                // by 640.
                if (top.pivot == AdaptionPivot.Top || top.pivot == AdaptionPivot.TopAuto)
                {
                    if (bottom.pivot == AdaptionPivot.TopAuto)
                    {
                        bottomD = bottom.delta - 640;
                    }
                }
                // Only the insets are divided by spaceWH.y, not the anchor distance ver.y; an axis
                // without both anchors keeps a size of 0.
                size.y = ver.y - (bottomD * bottom.scale + topD * top.scale) / spaceWH.y;
            }

            //水平尺寸确定
            if (left.pivot != AdaptionPivot.NULL && right.pivot != AdaptionPivot.NULL)
            {
                pNum = right.position - left.position;

                hor.x = pNum.x;
                hor.z = right.scale;
                hor.w = left.scale;
                float rightD = right.delta;
                float leftD = left.delta;
                // Same measure horizontally, with 1136 taken off the inset when both anchors are
                // on the left edge or both on the right edge.
                if (left.pivot == AdaptionPivot.Left || left.pivot == AdaptionPivot.LeftAuto)
                {
                    if (right.pivot == AdaptionPivot.LeftAuto)
                    {
                        rightD = right.delta - 1136;
                    }
                }
                if (right.pivot == AdaptionPivot.Right || right.pivot == AdaptionPivot.RightAuto)
                {
                    if (left.pivot == AdaptionPivot.RightAuto)
                    {
                        leftD = left.delta - 1136;
                    }
                }
                // The width is divided by spaceWH.x here.
                size.x = hor.x - (leftD * left.scale + rightD * right.scale) / spaceWH.x;
            }
            // 剪裁offset
            if (_horPivot == UIWidget.Pivot.Left)
            {
                // Offsets put the clip's pivoted edge on the panel origin: Left moves the centre
                // right by half the width, Right moves it left, Center leaves 0.
                offset.x = size.x * 0.5f;
            }
            else if (_horPivot == UIWidget.Pivot.Right)
            {
                offset.x = -size.x * 0.5f;
            }
            // A Bottom pivot lifts the centre by half the height so the bottom edge sits at the
            // origin; Top lowers it.
            if (_verPivot == UIWidget.Pivot.Bottom)
            {
                offset.y = size.y * 0.5f;
            }
            else if (_verPivot == UIWidget.Pivot.Top)
            {
                offset.y = -size.y * 0.5f;
            }
            // NGUI clip regions hold the centre offset in x and y and the width and height in z
            // and w.
            clip.x = offset.x;
            clip.y = offset.y;
            clip.z = size.x;
            clip.w = size.y;
            // 确定最终clip
            scrollView.panel.baseClipRegion = clip;
            // Reset so earlier scrolling does not shift the new region; it also zeroes the offset
            // terms read by CalculateGridPosition.
            scrollView.panel.clipOffset = Vector2.zero;
            CalculateGridPosition(scrollView);
        }
    }

    /// <summary>
    /// Places the grid half its own size in from the pivoted edge of the clip and returns that
    /// position, which is computed even when no grid Transform is set.
    /// </summary>
    public Vector3 CalculateGridPosition(UIScrollView scroll)
    {
        Vector3 posOfgrid = Vector3.zero;
        if (scrollGrid != null)
        {
            Vector2 offset = scroll.panel.clipOffset;
            Vector4 clip = scroll.panel.baseClipRegion;
            switch (_verPivot)
            {
                case UIWidget.Pivot.Top:
                    posOfgrid.y = offset.y - scrollGrid.height * 0.5f;
                    break;
                case UIWidget.Pivot.Bottom:
                    posOfgrid.y = clip.w + offset.y - scrollGrid.height * 0.5f;
                    break;
                case UIWidget.Pivot.Center:
                    // Centre example: clip height 520 and grid height 100 with offset 0 give y =
                    // 260 - 50 = 210.
                    posOfgrid.y = clip.w * 0.5f + offset.y - scrollGrid.height * 0.5f;
                    break;
            }
            switch (_horPivot)
            {
                case UIWidget.Pivot.Right:
                    // Horizontal terms use the negated clip width: a Right pivot with clip width
                    // 1056 and grid width 200 gives x = -1056 + 100 = -956.
                    posOfgrid.x = -clip.z - offset.x + scrollGrid.width * 0.5f;
                    break;
                case UIWidget.Pivot.Left:
                    posOfgrid.x = offset.x + scrollGrid.width * 0.5f;
                    break;
                case UIWidget.Pivot.Center:
                    posOfgrid.x = -clip.z * 0.5f - offset.x + scrollGrid.width * 0.5f;
                    break;
            }
            if (scrollGrid.grid != null)
            {
                scrollGrid.grid.localPosition = posOfgrid;
                UIGrid grid = scrollGrid.grid.GetComponent<UIGrid>();
                if (grid != null)
                {
                    grid.Reposition();
                }
            }
        }
        return posOfgrid;
    }
    /// <summary>
    /// 额外选项设置函数，处理ScrollView的适配容器
    /// </summary>
    private void ExtraOptionScrollViewContainer()
    {

    }
    /// <summary>
    /// ScrollView下的容器和ScrollView参数同步
    /// </summary>
    protected void ExtraOptionScrollviewParameterToContainer()
    {
        UIAdaptionAdvanced ada = target.parent.GetComponent<UIAdaptionAdvanced>();
        // With no adapter on the parent, a container is inserted between target and its old
        // parent; zero local position and unit scale make its space equal the old parent's, so
        // bound stays valid, and Unity's parent setter keeps target's world position.
        if (ada == null)
        {
            GameObject go = new GameObject("ScrollviewContainer");
            go.transform.parent = target.parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            ada = go.AddComponent<UIAdaptionAdvanced>();
            ada.itemType = UIAdaption.AdaptionItem.ScrollViewContainer;
            ada.pivot = this.pivot;
            target.parent = go.transform;
        }
        if (ada != null && ada.itemType == UIAdaption.AdaptionItem.ScrollViewContainer)
        {
            // The container's own scale type picks the divisor per axis: Full or Height puts the
            // screen scale on y and the inverse types its reciprocal, while other types keep the
            // earlier value; x follows the same rule with Width.
            if (ada.scale == UIAdaption.AdaptionType.Full || ada.scale == UIAdaption.AdaptionType.Height)
            {
                spaceWH.y = mScreen.scale;
            }
            else if (ada.scale == UIAdaption.AdaptionType.InverseFull || ada.scale == UIAdaption.AdaptionType.InverseHeight)
            {
                spaceWH.y = 1 / mScreen.scale;
            }
            if (ada.scale == UIAdaption.AdaptionType.Full || ada.scale == UIAdaption.AdaptionType.Width)
            {
                spaceWH.x = mScreen.scale;
            }
            else if (ada.scale == UIAdaption.AdaptionType.InverseFull || ada.scale == UIAdaption.AdaptionType.InverseWidth)
            {
                spaceWH.x = 1 / mScreen.scale;
            }
        }
    }
}
