/*
 * Shows a long single-line list in an NGUI UIPanel scroll view by reusing a small pool of HudItem
 * objects. Initialize records the panel's position and clip as the zero-scroll baseline and fills
 * the pool. Each Update turns the panel's displacement into a first data index, moves the pooled
 * items to their index positions and reports the shown indices through onChange. Data index k uses
 * pool slot k % mPrePageElem, the same slot GetElementByIndex returns. Releasing the list past its
 * ends springs the panel back.
 */
using UnityEngine;
using System.Collections.Generic;
using MELVILIX.UI;
namespace MELVILIX.UI {
	[ExecuteInEditMode]
	public class WelveraGrid:MonoBehaviour
	{
		#region  迭代数据结构 写为数组开销较小
		/// <summary>
		/// Holds the clip offset, clip-region centre and clip-region size taken in Initialize,
		/// which Reposition restores.
		/// </summary>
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

		/// <summary>
		/// Holds the last lastIndexByUnZero reported through OnChangeEvent's second path; it starts
		/// at -1, so the first such value differs from it.
		/// </summary>
		protected int lastIndex = -1; 
		protected int lastIndexByUnZero;
		
		/// <summary>
		/// perposition keeps the previous frame's first index and lstposition the current one, and
		/// OnChangeEvent compares the two.
		/// </summary>
		protected int perposition;
		protected int lstposition;

		/// <summary>
		/// Stores the data index each pool position shows this frame, or -1 where the position runs
		/// past the element count; this array is what onChange receives.
		/// </summary>
		protected int[] curPosition;

		public Callback onReposition = null;
		public Callback<WelveraGrid, int[]> onChange;

		protected UIScrollView scroll;

		protected SpringPosition spring;


		public bool keepWithinPanel = false;

		
		public bool localPlatform = false;

		/// <summary>
		/// The max per line.
		/// </summary>
		public int maxPerLine = 1;
		public int cellWidth = 100;
		public int cellHeight = 100;
		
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
			// The pool holds four items more than a page so items can sit ahead of the view; a
			// page of 5 gives 9 pooled items. With localPlatform the existing children form the
			// pool instead.
			mPrePageElem = prePageElem + (localPlatform ? 0 : 4);
			curPosition = new int[mPrePageElem];

			//记录初始化时的偏移量
			mOffset = mPanel.transform.localPosition;

			//记录面板裁剪原始数据
			panelClip.offset = mPanel.clipOffset;
			// The panel position and clip read here become the zero-scroll baseline for Update,
			// CheckOutRound and Reposition, so calling Initialize while scrolled moves that
			// baseline.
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
				// the existing items and adds the rest; a null prefab returned above creates none.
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
		/// <summary>
		/// Needs a UIPanel on this object or a parent; if that panel has no UIScrollView, Drag and
		/// Press forward nothing.
		/// </summary>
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
		private bool springOpen = false;

		public void Press(bool press){
			if(sv!=null) sv.Press(press);


			if (press) 
			{
				springOpen = false;

				// A new press stops any running spring so the drag takes over.
				if(spring!=null)spring.enabled = false;
				
			}
			else if (!press)
			{
				// The displacement from the baseline decides whether the list was released beyond
				// its ends.
				Vector3 vec = mPanel.transform.localPosition-mOffset;
				Vector2 softness = mPanel.clipSoftness;

				springOpen = false;
				
				if(CheckOutRound(vec, softness)){
					springOpen = true;
					// Springs the scroll view toward GetSpringTarget's result at strength 35, and
					// OnFinished clears springOpen when it settles.
					spring = SpringPosition.Begin (sv.gameObject, GetSpringTarget(vec, softness), 35f);
					spring.onFinished =  OnFinished;
				}
			}

		}

		private void OnFinished()
		{
			springOpen = false;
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
			
			// Restores the clip values captured in Initialize, which undoes any scrolling.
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
			// The bounds cover every element along the arrangement axis: 12 elements of width 100
			// give a 1200-wide box in Horizontal mode.
			Bounds bounds = new Bounds ();
			bounds.center = this.transform.localPosition;
		
			if(sort == Arrangement.Horizontal){
				bounds.size = new Vector3 (mElementCout * cellWidth, cellHeight, 0f);
			}else {
				bounds.size = new Vector3 (cellWidth, mElementCout * cellHeight, 0f);
			}

			mPanel.ConstrainTargetToBounds (this.transform, ref bounds, true);
		
			if (sv != null) {
				sv.UpdateScrollbars (true);
			}

			// Puts the first cell's centre half a cell inside the view's leading edge, shifted by
			// softness. With view centre 0, view width 600, softness 0 and cellWidth 100,
			// horizontal x becomes -300 + 50 = -250.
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
		/// <summary>
		/// Returns the ring slot Update used for that index: with 9 pooled items, index 13 gives
		/// slot 4.
		/// </summary>
		public HudItem GetElementByIndex(int index){
			int temp = index % mPrePageElem;
			return lst[temp];
		}
		#endregion

		/// <summary>
		/// Returns the slot just before index's slot, wrapping around: with 9 pooled items, index 0
		/// gives 8.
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


		/// <summary>
		/// While a spring runs, the clip offset is set to the negated scroll-view position so the
		/// clip region moves along with the content.
		/// </summary>
		void LateUpdate() {
			if(springOpen){
				if(spring!=null){
					mPanel.clipOffset = new Vector2 (-sv.transform.localPosition.x, -sv.transform.localPosition.y);
				}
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
			
			// The sign is dropped here; movement the wrong way beyond softness is caught by
			// CheckOutRound below.
			int temp = Mathf.Abs(sort == Arrangement.Horizontal ? (int)offset.x : (int)offset.y);
			int xychange = sort == Arrangement.Horizontal ? cellWidth : cellHeight;
			Vector3 tempSoft = sort == Arrangement.Horizontal ? new Vector3(mPanel.clipSoftness.x, 0, 0) : new Vector3(0, (int)mPanel.clipSoftness.y, 0);

			//向左/上预加载
			temp = temp / xychange - 2;
			temp = (temp < 0 ? 0 : temp);
			
			perposition = lstposition;
			lstposition = temp;
			
			Vector3 direction = new Vector3((sort == Arrangement.Horizontal ? 1 : 0), (sort == Arrangement.Vertical ? -1 : 0), 0);

			// While overscrolled, the items keep their last positions and onChange does not fire.
			if (CheckOutRound (offset, tempSoft)) {
				
				return;
			}
			
			// Pool position i shows data index lstposition + i in slot (lstposition + i) %
			// mPrePageElem. With 9 items and first index 5, indices 5 to 13 fill slots 5 to 8 and
			// then 0 to 4, each placed at index times cell size plus softness, downward for
			// Vertical.
			for(int i = 0; i < mPrePageElem; i++){
				//计算目前位置索引
				int t = GetRightLstPosition(lstposition + i);
				
				// Skips slots the pool does not have, as when a null prefab created none.
				if(t >= lst.Count) continue;
				
				lst[t].gameObject.SetActive(lstposition + i < mElementCout);
				
				if(lstposition + i < mElementCout){
					curPosition[i] = lstposition + i;
					lastIndexByUnZero = lstposition+i;
					lst[t].transform.localPosition = direction * (lstposition + i) * xychange + tempSoft;
					
				}else {
					curPosition[i] = -1;
				}
			}

			OnChangeEvent ();
		}
		
		/// <summary>
		/// Fires onChange when the first shown index differs from last frame's. Otherwise it fires
		/// only when the last shown index is below the pool size and differs from the last one
		/// reported this way, which catches elements added while the list is at its start.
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
		
		/*********************************************
		 *	检测是否超出合理边界
		 *********************************************/
		protected bool CheckOutRound(Vector3 vec, Vector3 softness){

			// Horizontal lists may move right by up to softness.x and left by up to (mElementCout
			// - mPageElem) * cellWidth + softness.x. With 10 elements, a page of 4, cells of 100
			// and no softness, x must stay within -600 to 0. Lists no longer than a page are only
			// checked against the start limit.
			if(sort == Arrangement.Vertical){
				if(vec.y < -(softness.y) || (mElementCout > mPageElem && vec.y > ((mElementCout - mPageElem) * cellHeight + softness.y))){
					return true;
				}
			}else {
				if(vec.x > (softness.x) || (mElementCout > mPageElem && vec.x < -((mElementCout-mPageElem) * cellWidth + softness.x))){
					return true;
				}
			}

			return false;
		}

		protected Vector3 GetSpringTarget(Vector3 vec, Vector2 softness){
			if(sort == Arrangement.Vertical){
				if(vec.y < -(softness.y)){
					return mOffset + new Vector3(0,-softness.y,0);
				}else if(vec.y > ((mElementCout - mPageElem) * cellHeight + softness.y)){
					return mOffset + new Vector3(0,(mElementCout - mPageElem - 1) * cellHeight + softness.y,0);
				}
			}else {
				if(vec.x > (softness.x)){
					return mOffset + new Vector3(0,softness.x,0);
				}else if(vec.x < -((mElementCout-mPageElem) * cellWidth + softness.x)){
					return mOffset + new Vector3(-((mElementCout-mPageElem) * cellWidth + softness.x), 0,0);
				}
			}
			return vec;
		}
	}
}
