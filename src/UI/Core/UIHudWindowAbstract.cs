using UnityEngine;

namespace UI.Core
{
    [System.Serializable]
    public class HudPanel
    {
        /// <summary>
        /// The name.
        /// </summary>
        public string name;

        /// <summary>
        /// The canvas.画布
        /// </summary>
        public UIPanel canvas;

        /// <summary>
        /// The depth.
        /// </summary>
        public float depth;

        /// <summary>
        /// The sorting order.
        /// </summary>
        public int sortingOrder;

        /// <summary>
        /// Gets the sort.
        /// </summary>
        /// <returns>The sort.</returns>
        public int GetSort()//获取画布的 sortingOrder
        {
            return canvas.sortingOrder;
        }

        /// <summary>
        /// Gets the sort.
        /// </summary>
        /// <returns>The sort.</returns>
        /// <param name="delta">Delta.</param>
        public int GetSort(int delta)
        {
            return sortingOrder + delta;
        }

        /// <summary>
        /// Sets the sort.对画布的 sortingOrder 和 depth 进行设置固定值
        /// </summary>
        /// <param name="sort">Sort.</param>
        public void SetSort(int sort)
        {
            // When the value is the same, neither field is written, so a depth that differs from
            // sortingOrder stays as it is.
            if (sort != canvas.sortingOrder)
            {
                canvas.depth = sort;
                canvas.sortingOrder = sort;
            }
        }
		
		/// <summary>
        /// Repaints the canvas with uipanle.
        /// </summary>
        public void Repaint()
        {
            if (sortingOrder != canvas.sortingOrder)
            {
                canvas.sortingOrder = sortingOrder;
            }
        }

    }
	
	[System.Serializable]
	public class HudParticles
	{
		[System.Serializable]
		public class ParticleSystemScale
		{
			//粒子组件
			public ParticleSystem ps;
			public float size;//尺寸大小
			public float speed;//速度
		}
		
		/// <summary>
        /// The root.
        /// </summary>
        public UIPanel root;
		
        float _Scale;
		//存储粒子的容器
		public HudParticles.ParticleSystemScale[] pss;
		
		public void SetParticleScale(float scale)
		{
			_Scale = scale;
			
			//如果粒子容器不为空
			if (pss != null)
			{
				int size = pss.Length;
				//给容器中的每一个粒子组件赋值 为自身的size * scale
				for (int i = 0; i < size; i++)
				{
					HudParticles.ParticleSystemScale s = pss[i];
					
					if (s != null)
					{
						if (s.ps != null)
						{
							s.ps.startSize = s.size * scale;
							s.ps.startSpeed = s.speed * scale;
						}
					}
				}
			}
		}
	}
	
	[RequireComponent(typeof(UIMultilingual))]
    /// <summary>
    /// UIHud窗体的基类
    /// </summary>
    public abstract class UIHudWindowAbstract : VRMonoBehaviour, IHudWindow
	{
		/// <summary>
		/// Each window's panels start this many orders above the top of the window below.
		/// </summary>
		private const int FIXED_DEPTH = 2;//把32767个深度分为层级数 FIXED_DEPTH个，小值窗口优先于高层
		
		/// <summary>
		/// The panels.窗体容器
		/// </summary>
		public HudPanel[] panels;
		
		/// <summary>
		/// 锁定属性，隔离层级关系
		/// </summary>
		protected bool _locking;
		/// <summary>
		/// The type.
		/// </summary>
		public abstract HudType type
		{
			get;
		}
		/// <summary>
		/// The hierarchy.
		/// </summary>
		public abstract HudLevelType hierarchy
		{
			get;
		}
		/// <summary>
		/// Open the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		public abstract IHudWindow Open(object data);
		/// <summary>
		/// Close the specified destroy.
		/// </summary>
		/// <param name="destroy">If set to <c>true</c> destroy.</param>
		public abstract void Close(bool destroy);
		
		public bool locking
		{
			get
			{
				return _locking;
			}
		}
		
		/// <summary>
		/// 设置当前窗口下画布层级的依据值，下层窗口的值总是大于上层窗口的值，因为这是堆栈，长度在不断的增长，所以会有这样一个值的产生。
		/// </summary>
		/// <returns>The depth.</returns>
		/// <param name="offset">Offset.</param>
		public virtual int SetDepth(int offset)
		{
			// For example, if the previous max is 0 and the panels' base orders are 0 and 3, they
			// get 2 and 5, and 5 is returned.
			offset += FIXED_DEPTH;//偏移固定值
            int size = panels.Length;//窗口中画布的个数   
			int max = 0;//初始化 max == 0 
            
			for (int i = 0; i < size; i++)
			{
				HudPanel info = panels[i];
				
				// The base sortingOrder is not changed, so repeated calls stay relative to the
				// normalized values rather than piling up.
				info.SetSort(info.GetSort(offset)); //设置画布画布的 栈长度依据
				if (max < info.GetSort())//寻找 max , if  sportingOrder > max n证明, max 在向下总是迭代
				{
					max = info.GetSort();
				}
			}
			return max;//返回窗体中 画布依据 sorturningOrger!!最大的一个，给下一层的窗口（canvas.sortingOrder）作为依据，以此类推
		}

        /// <summary>
        /// Fetchs the panel.
        /// /*获取窗口中的画布 panels是一个承装窗口中 画布的容器，其大小为窗体下的子画布的数量：1.依据每个画布的栈深度值进行排序，2.对窗口下的画布进行初始值设置；3.相对于 窗口 《《《 来说所有的窗口的画布初始值都是0 || 2；*/
        /// </summary>
        protected void FetchPanel()
        {
            UIPanel[] panelArray = gameObject.GetComponentsInChildren<UIPanel>();//得到所有子画布

            panels = new HudPanel[panelArray.Length];
            int length = panels.Length;
            // int.MaxValue is a sentinel for the minimum; with no panels, neither loop runs.
            int sortIndex = int.MaxValue;

            for (int i = 0; i < length; i++)
            {
                HudPanel s = new HudPanel();
                s.name = panelArray[i].name;
                s.canvas = panelArray[i];
                s.depth = s.canvas.sortingOrder;
                s.sortingOrder = s.canvas.sortingOrder;//此画布UI的 uipanle依据计算栈长度的依据值
                panels[i] = s;
                if (sortIndex > s.sortingOrder)//得到画布 栈深度依据  最小的一个 值
                {
                    sortIndex = s.sortingOrder;
                }
            }

            for (int i = 0; i < length; i++)
            {
                HudPanel s = panels[i];
                // This normalizes the panels so the lowest one sits at 0, keeping their relative
                // order.
                s.sortingOrder -= sortIndex;
                s.canvas.depth = s.sortingOrder;
                s.canvas.sortingOrder = s.sortingOrder;
            }
        }


        public override string ToString()
        {
            return string.Format("[Window type={0},hierarchy={1},ID={2}]", type, hierarchy, GetInstanceID());
        }
    }
}
