using UnityEngine;
using System.Collections.Generic;

namespace UI.Core
{
	/// <summary>
	/// Hud管理器,UIHudManager单一实例类
	/// </summary>
	public class UIHudManager
	{
		private static UIHudManager _I;
		
		//实例化单例类
		public static UIHudManager I
		{
			get
			{
				if (_I == null)
				{
					_I = new UIHudManager();
				}
				return _I;
			}
		}
		
		#region
		public Camera uicamera;
		/// <summary>
		/// The root.
		/// </summary>
		public Transform Root;
		public Transform container;//当前界面的根节点，容器
		
		public Callback<HudType, UIHudWindowAbstract> onHudClose;//窗口关闭时回调函数
		#endregion
		
		private List<UIHudWindowAbstract> cache = new List<UIHudWindowAbstract>();//窗口的缓存 List
		protected UIHierarchyLogic _hierarchy = new UIHierarchyLogic();
		
		/// <summary>
		/// Initializes a new instance of the <see cref="UIHudManager"/> class.
		/// </summary>
		public UIHudManager()
		{
			
			// Root is always null inside the constructor, so the scene lookup always runs.
			if (Root == null)
			{
				GameObject obj = GameObject.Find("UI Root");
				if (obj == null)
				{
					// The UI root prefab is loaded from Resources only when no object named "UI
					// Root" is in the scene.
					obj = Instantiate("PUBui") as GameObject;
				}
				
				Root = obj.transform;
				// The prefab must contain HudRoot/Camera and HudRoot/ShowHud, or these lookups
				// fail.
				uicamera = Root.FindChild("HudRoot/Camera").camera;//得到主 root 下的拍照机
				container = Root.FindChild("HudRoot/ShowHud");//得到容器
				Object.DontDestroyOnLoad(obj);
			}
		}
		
		/// <summary>
		/// 根据资源类型加载相应的GameObject，并添加其父节点为container，实例化Hud对象
		/// </summary>
		public UIHudWindowAbstract OpenHud(HudType type, object data)
		{
			UIHudWindowAbstract curWin = Current;//得到缓存中的最后一个窗体
			
			if (curWin != null)
			{
				// Only the topmost window is checked here. IsCanOpen then scans the whole cache
				// using the topmost window's own level, not the new one's.
				if (curWin.locking || !IsCanOpen(curWin))
				{
					return null;
				}
			}
			
			string hudName = type.ToString();
			// The prefab name has to match the HudType enum name exactly.
			GameObject obj = Instantiate(hudName) as GameObject;
			UIHudWindowAbstract win = obj.GetComponent<UIHudWindowAbstract>();
			
			win.transform.parent = container;
			win.transform.Reset();
			
			//分析层级逻辑，需要临时补给打开的窗口缓存在cache中
			_hierarchy.OpenFilter(cache, win);
			
			win.Open(data);
			cache.Add(win);
			
			// Depths are reassigned for the whole stack so cache order matches draw order.
			SetDepth();
			
			return win;
		}
		
		
		/// <summary>
		/// 根据类型查找该类型对应的窗口实例,并对其进行关闭
		/// </summary>
		public bool Close(HudType type)
		{
			//在缓存中查找该类型对应的窗口实例
			UIHudWindowAbstract win = SearchWinByHudType(type);
			return Close(win);
		}
		
		/// <summary>
		/// 关闭指定的窗体
		/// </summary>
		public bool Close(UIHudWindowAbstract win)
		{
			if (win == null || !IsCanClose(win))//关闭前的检测条件，如果win为空 或则不能被关闭什么也不做
			{
				return false;
			}
			
			HudType type = win.type;
			//查看当前正在被显示的窗口有可以被缓存的窗口，优先补充显示
			_hierarchy.CloseFilter(cache, win);
			win.Close(true);
			cache.Remove(win);
			
			//关闭的窗口如果不是缓存中的最后第一个窗口 则需要补充显示,关闭窗体时的特性
			win = Current;
			if (win != null)
			{
				if (!win.gameObject.activeSelf)
				{
					win.gameObject.SetActive(true);
				}
				// The window now on top is reactivated and reopened with null data, so Open must
				// cope with null.
				win.Open(null);
			}
			
			if (onHudClose != null)
			{
				// The callback gets the type of the closed window and the new top window, which
				// can be null.
				onHudClose(type, win);
			}
			return true;
		}
		
		
		/// <summary>
		/// Ises the can close.
		/// </summary>
		public bool IsCanClose(UIHudWindowAbstract win)
		{
			
			return _hierarchy.IsCanClose(cache, win);
		}
		/// <summary>
		/// Ises the can open.
		/// </summary>
		public bool IsCanOpen(UIHudWindowAbstract win)
		{
			return _hierarchy.IsCanOpen(cache, win);
		}
		
		
		/// <summary>
		/// Gets the current window.获取最后一个窗口
		/// </summary>
		/// <value>The current.</value>
		public UIHudWindowAbstract Current
		{
			get
			{
				if (cache.Count > 0)
				{
					// The last cache entry is the top window.
					return cache[cache.Count - 1];
				}
				return null;
			}
		}
		
		
		/// <summary>
		/// Searchs the by hud type.
		/// </summary>
		/// <returns>The by hud type.</returns>
		/// <param name="type">Type.</param>
		public UIHudWindowAbstract SearchWinByHudType(HudType type)
		{
			int cc = cache.Count;
			for (int i = 0; i < cc; i++)
			{
				//如果类型 = 要查找的类型
				if (cache[i].type == type)
				{
					return cache[i];
				}
			}
			return null;
		}
		
		/// <summary>
		/// 设置窗口加载层级顺序，父类(canvas.sortingOrder)在它负责的所有Panel中寻找序列cavans.sortingOrder最小的，以此为0依次累加打开的状态；
		/// </summary>
		protected void SetDepth()
		{
			int offset = 0;
			int size = cache.Count;
			for (int i = 0; i < size; i++)
			{
				// Each window starts from the previous window's highest sortingOrder, so later
				// windows draw above earlier ones.
				offset = cache[i].SetDepth(offset);
			}
		}
		
		#region 添加一个通用的方法，根据Hud窗口名称加载相应窗口；
		/// <summary>
		/// Instantiate the specified prefabName.根据预制体名字实例化资源
		/// </summary>
		/// <param name="prefabName">Prefab name.</param>
		protected Object Instantiate(string prefabName)
		{
			return Instantiate(Resources.Load(prefabName, typeof(GameObject)));
		}
		protected Object Instantiate(Object prefab)
		{
			return Object.Instantiate(prefab);
		}
		#endregion
	}
}
