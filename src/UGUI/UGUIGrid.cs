/*
 * Shows a long list in an NGUI UIPanel scroll view as lines of maxPerLine cells, reusing a pool of
 * HudItem objects. Initialize records the panel's position and clip as the zero-scroll baseline
 * and builds a pool of (page lines + cacheNum) * maxPerLine items. Each Update turns the panel's
 * displacement into a first index at a line start, clamps it so the pool stays within the last
 * line, places each item by its line and its place in the line, and reports the shown indices
 * through onChange.
 */
using UnityEngine;
using System.Collections.Generic;
using UGUI;

namespace UGUI {
	[ExecuteInEditMode]
	public class UGUIGrid : MonoBehaviour {

		#region  迭代数据结构 写为数组开销较小
		protected class ClipData{
			public Vector2 offset;
			public Vector2 size;
			public Vector2 center;
		}
		#endregion

		#region 排列类型
		public enum Arrangement{
			Horizontal,
			Vertical
		}
		#endregion
		
		#region 排列类型 默认为横排布局
		public Arrangement sort = Arrangement.Horizontal;
		#endregion 
		
		protected int mPageElem; //每页数量
		protected int mPrePageElem; //每页预加载组件数量
		
		protected int mElementCout; //元素数量
		
		protected UIPanel mPanel; //裁剪面板
		
		protected Vector3 mOffset; //每次更新后的偏移
		
		protected Vector3 mfirstElemPos;
		
		protected UIScrollView sv;

		protected bool mInitDone = false; //初始化完成标识

		
		protected List<HudItem> lst = new List<HudItem>(); //显示元素列表

		protected ClipData panelClip = new ClipData(); //裁剪面板原始数据

		protected int lastIndex = -1; 
		protected int lastIndexByUnZero;
		
		protected int perposition;
		protected int lstposition;
		
		protected int[] curPosition;
		
		public Callback onReposition = null;
		public Callback<UGUIGrid, int[]> onChange;


		protected UIScrollView scroll;
		
		protected SpringPosition spring;

		/// <summary>
		/// Extra pooled lines around the view, half of them behind the first visible line; they are
		/// ignored when localPlatform is set.
		/// </summary>
		public int cacheNum = 4;

		[HideInInspector]
		public bool keepWithinPanel = true;

		
		public bool localPlatform = false;
		
		/// <summary>
		/// The max per line.
		/// </summary>
		public int maxPerLine = 1;
		public int cellWidth = 100;
		public int cellHeight = 100;

		public int count = 50;
		public GameObject prefab;
		
		#region 访问接口
		public bool InitDone{
			get{
				return mInitDone;
			}
		}
		
		public int elementCout{
			get{
				return mElementCout;
			}
			set{
				mElementCout = value;
			}
		}
		
		public int prePageElem{
			get{
				return mPrePageElem;
			}
		}
		#endregion
		
		#region 初始化
		/// <summary>
		/// Initialize the specified mElementCout, pageElem and prefab.
		/// 初使化
		/// </summary>
		/// <param name="">Element cout.</param>
		/// <param name="">页数.</param>
		/// <param name="">预加载组件.</param>
		public void Initialize(int elementCout, int prePageNum, GameObject prefab){
			Initialize (elementCout, prePageNum, prefab, cellWidth, cellHeight);
		}
		
		public void Initialize(int elementCout, int prePageElem, GameObject prefab, int cellwidth, int cellheight){
			if(!mInitDone) Init();
			
			cellWidth = cellwidth;
			cellHeight = cellheight;
			
			mElementCout = elementCout;
			mPageElem = prePageElem;
			// With prePageElem 3, cacheNum 4 and maxPerLine 3 the pool holds (3 + 4) * 3 = 21
			// items; with localPlatform no cache lines are added.
			mPrePageElem = (prePageElem + (localPlatform ? 0 : cacheNum)) * maxPerLine;
			curPosition = new int[mPrePageElem];
			
			//记录初始化时的偏移量
			mOffset = mPanel.transform.localPosition;
			
			//记录面板裁剪原始数据
			panelClip.offset = mPanel.clipOffset;
			// The panel position and clip read here become the zero-scroll baseline for Update and
			// Reposition, so calling Initialize while scrolled moves that baseline.
			panelClip.center = new Vector2 (mPanel.baseClipRegion.x, mPanel.baseClipRegion.y);
			panelClip.size = new Vector2 (mPanel.baseClipRegion.z, mPanel.baseClipRegion.w);
			
			InitList (prefab);
			
			ConstrainWithinPanel ();
		}
		#endregion
		
		#region  初使化元素组件
		private void InitList(GameObject prefab){
			if(localPlatform){
				lst = GetChildrens();
				return;
			}
			
			if(prefab == null) return;
			for (int i = 0; i < mPrePageElem; i++) {
				// Only missing slots are instantiated, so re-initializing with a larger pool keeps
				// the existing items; a null prefab creates none.
				if(lst.Count <= i){
					GameObject go = Instantiate(prefab) as GameObject;
					lst.Add(go.GetComponent<HudItem>());
					go.transform.parent = this.transform;
					ExpandTools.Reset(go.transform);
				}
			}
		}
		#endregion
		
		#region 初使化锚点
		protected virtual void Init(){
			mInitDone = true;
			mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
			sv = mPanel.GetComponent<UIScrollView>();
		}
		#endregion
		
		#region 拖动显示区
		public void Drag(Vector2 delta){
			if(sv!=null) sv.Drag();
		}
		#endregion
		
		#region 按下与释放
		
		public void Press(bool press){
			if(sv!=null) sv.Press(press);
		}
		#endregion
		
		#region 重排列
		[ContextMenu("Local Platform Clear")]
		void Clear(){
			mInitDone = false;
			lst.Clear();
		}
		
		[ContextMenu("Execute")]
		public virtual void Reposition()
		{
			if (Application.isPlaying && !mInitDone && NGUITools.GetActive(gameObject)) Init();
			
			// 移动控制面板位置
			mPanel.transform.localPosition = mOffset;
			
			mPanel.clipOffset = panelClip.offset;
			Vector4 backClipRegion = new Vector4(panelClip.center.x, panelClip.center.y, panelClip.size.x, panelClip.size.y);
			mPanel.baseClipRegion = backClipRegion;
			
			ConstrainWithinPanel();
			
			if (onReposition != null) 
				onReposition();
		}
		#endregion
		
		#region 排布显示元素组件
		private void ConstrainWithinPanel()
		{
			Bounds bounds = new Bounds ();
			bounds.center = this.transform.localPosition;
			
			// The line count is the element count divided by maxPerLine, rounded up. Seven
			// elements at 3 per line make 3 lines, so the bounds are 3 cells long along the axis
			// and 3 cells across.
			int lineCount = (mElementCout / maxPerLine + (mElementCout % maxPerLine > 0 ? 1 : 0));
			if(sort == Arrangement.Horizontal){
				bounds.size = new Vector3 (lineCount * cellWidth, maxPerLine * cellHeight, 0f);
			}else {
				bounds.size = new Vector3 (maxPerLine * cellWidth, lineCount * cellHeight, 0f);
			}

			mPanel.ConstrainTargetToBounds (this.transform, ref bounds, true);
			
			if (sv != null) {
				sv.UpdateScrollbars (true);
			}
			
			// Puts the first line's centre half a cell inside the view's leading edge, shifted by
			// softness. With view centre 0, width 600, softness 0 and cellWidth 100, horizontal x
			// is -250.
			if(keepWithinPanel){
				Vector2 viewOffset = panelClip.offset;
				viewOffset += panelClip.center;
				
				Vector2 softness = mPanel.clipSoftness; 
				Vector2 viewSize = mPanel.GetViewSize () * 0.5f;
				
				if(sort == Arrangement.Horizontal){
					this.transform.localPosition = new Vector3 (viewOffset.x + softness.x - viewSize.x + cellWidth * 0.5f, viewOffset.y, 0f);
				}else if(sort == Arrangement.Vertical){
					this.transform.localPosition = new Vector3 (viewOffset.x, viewOffset.y - softness.y + viewSize.y - cellHeight * 0.5f, 0f);
				}
			}
		}
		#endregion
		
		
		#region 获取某个索引位置的组件
		public HudItem GetElementByIndex(int index){
			// Returns the ring slot Update used for that index: with 21 pooled items, index 25
			// gives slot 4.
			int temp = index % mPrePageElem;
			return lst[temp];
		}
		#endregion
		
		/// <summary>
		/// Returns the slot just before index's slot, wrapping around: with 21 pooled items, index
		/// 0 gives 20.
		/// </summary>
		private int GetLeftLstPosition(int index){
			return (index+mPrePageElem-1) % mPrePageElem;
		}
		
		private int GetRightLstPosition(int index){
			return index % mPrePageElem;
		}
		
		void Awake()
		{
			if(!mInitDone){
				Init();
			}
		}

		void Update() {
			
			// With localPlatform, a change in child count rebuilds the pool from the children,
			// using the child count as both the element count and the page size.
			if (localPlatform && this.transform.childCount != lst.Count) {
				Initialize(this.transform.childCount, this.transform.childCount, null);
			}
			
			// Nothing happens until the pool has items, because Awake sets mInitDone but leaves
			// lst empty.
			if (!mInitDone || lst.Count <= 0) {
				return;
			}
			
			//获取面板偏移量
			Vector3 offset = mPanel.transform.localPosition - mOffset;

			Vector3 tempSoft = sort == Arrangement.Horizontal ? new Vector3(mPanel.clipSoftness.x, 0, 0) : new Vector3(0, (int)mPanel.clipSoftness.y, 0);

			// These are the sizes along the axis and across it: for Vertical, lines advance by
			// cellHeight and cells within a line by cellWidth.
			int xcellwidth = sort == Arrangement.Horizontal ? cellWidth : cellHeight;
			int ycellwidth = sort == Arrangement.Horizontal ? cellHeight : cellWidth;

			// Both values count lines, rounded up.
			int countElement = (mElementCout / maxPerLine + (mElementCout % maxPerLine > 0 ? 1 : 0));
			int prePageElem = (mPrePageElem / maxPerLine + (mPrePageElem % maxPerLine > 0 ? 1 : 0));

			int currentWorld = sort == Arrangement.Horizontal ? (int)offset.x : (int)offset.y;

			// Only displacement in the scrolling direction counts, left for Horizontal and up for
			// Vertical, so dragging past the start keeps the first index at 0.
			if (sort == Arrangement.Horizontal) {
				currentWorld = Mathf.Min (currentWorld, 0);
			}else {
				currentWorld = Mathf.Max (currentWorld, 0);
			}
			
			currentWorld = (Mathf.Abs (currentWorld) / xcellwidth - (int)(cacheNum  * 0.5f)) * maxPerLine;
			currentWorld = (currentWorld < 0 ? 0 : currentWorld);

			if (currentWorld / maxPerLine + prePageElem > countElement) {
				currentWorld = (countElement > prePageElem ? (countElement - prePageElem) * maxPerLine : 0);
			}
			
			perposition = lstposition;
			lstposition = currentWorld;
			
			Vector3 direction = new Vector3((sort == Arrangement.Horizontal ? 1 : 0), (sort == Arrangement.Vertical ? -1 : 0), 0);
			// This vector steps across a line; it is subtracted below, so Horizontal cells move
			// down and Vertical cells move right.
			Vector3 directionfo = new Vector3((sort == Arrangement.Horizontal ? 0 : -1), (sort == Arrangement.Vertical ? 0 : 1), 0);

			for (int i = 0; i < mPrePageElem; i++) {
				//计算目前位置索引
				int position = lstposition + i;
				int temp = GetRightLstPosition (position);
				
				if (temp >= lst.Count)
					continue;
				
				lst [temp].gameObject.SetActive (position < mElementCout);
				
				if (position < mElementCout) {
					curPosition [i] = position;
					lastIndexByUnZero = position;

					int children = lastIndexByUnZero % maxPerLine, world = lastIndexByUnZero / maxPerLine;

					lst [temp].transform.localPosition = direction * world * xcellwidth + tempSoft - directionfo * children * ycellwidth;
				} else {
					curPosition [i] = -1;
				}
			}
			
			OnChangeEvent ();
		}
		
		/// <summary>
		/// Fires onChange when the first shown index differs from last frame's. Otherwise it fires
		/// only when the last shown index is below the pool size and differs from the last one
		/// reported this way.
		/// </summary>
		public void OnChangeEvent()
		{
			
			if(curPosition.Length > 0){
				if(curPosition[0] != perposition){
					if(onChange != null) onChange(this, curPosition);
				}else {
					if(lastIndexByUnZero < mPrePageElem && lastIndex != lastIndexByUnZero){
						lastIndex = lastIndexByUnZero;
						if(onChange != null) onChange(this, curPosition);
					}
				}
			}
		}
		
		/// <summary>
		/// Gets the childrens.
		/// </summary>
		/// <returns>The childrens.</returns>
		public List<HudItem> GetChildrens(){
			List<HudItem> temp = new List<HudItem>();
			int length = transform.childCount;
			
			for (int i = 0; i < length; i++) {
				temp.Add(transform.GetChild(i).GetComponent<HudItem>());
			}
			return temp;
		}

		/// <summary>
		/// Draws test buttons at the screen's top-left on each GUI pass. Initialize sets up one
		/// element with a page of 3. ++ adds an element once initialized, or otherwise initializes
		/// 8 elements with a page of 4. Top adds the baseline offset to the panel position.
		/// </summary>
		void OnGUI(){
			if(GUI.Button (new Rect (10, 10, 100, 50), "Initialize")){
				Initialize(1, 3, this.prefab);
			}
			if(GUI.Button (new Rect (10, 65, 100, 50), "++")){
				if(InitDone){
					mElementCout ++;
				}else {
					Initialize (8, 4, this.prefab);
				}
			}
			if(GUI.Button (new Rect (10, 120, 100, 50), "Top")){
				mPanel.transform.localPosition += mOffset;
				
				int length = curPosition.Length;
				
				for (int i = 0; i < length; i++) {
				}
			}
			if(GUI.Button (new Rect (10, 175, 100, 50), "bottom")){
				int length = curPosition.Length;
				

				for (int i = 0; i < length; i++) {
				}
			}
		}
	}

}
