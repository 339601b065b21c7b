using System.Collections.Generic;

namespace UI.Core
{
	/// <summary>
	/// 关于HUD层级管理逻辑类（1.所有Hud根据层级以单个方式打开，新打开的将挡在原Hud的前面 2.总是不能打开低层级的Hud 3.当某层级Hud已经打开时不能打开新的相同层级的Hud 
	/// 4.当有高层级Hud打开时，你不能关闭低层级Hud）
	/// </summary>
	public class UIHierarchyLogic
	{
		/// <summary>
		/// 关闭时缓存中需要补充打开的窗口
		/// </summary>
		private List<UIHudWindowAbstract> closeCache = new List<UIHudWindowAbstract>();
		
		/// <summary>
		/// 窗体关闭时判断条件
		/// </summary>
		/// <returns><c>true</c>, if can close was ised, <c>false</c> otherwise.</returns>
		/// <param name="win">Window.</param>
		public bool IsCanClose(List<UIHudWindowAbstract> cache, UIHudWindowAbstract win)
		{
			// Closing uses the same rule as opening, so a locked window at an equal or higher
			// level also blocks a close.
			return IsCanOpen(cache, win);
		}
		
		
		/// <summary>
		/// 窗体打开时判断条件(参数：所有窗体得缓存，被窗口)
		/// </summary>
		/// <returns><c>true</c>, if can open was ised, <c>false</c> otherwise.</returns>
		/// <param name="cache">Cache.</param>
		/// <param name="win">Window.</param>
		public bool IsCanOpen(List<UIHudWindowAbstract> cache, UIHudWindowAbstract win)
		{
			bool result = true;
			HudLevelType lt = win.hierarchy;
			
			int cacheCount = cache.Count;//缓存中窗体的数量
			// Tips windows never block anything. A window blocks the open only if it is locked and
			// its level is equal to or higher than the new one.
			for (int i = 0; i < cacheCount; i++)
			{
				HudLevelType hlt = cache[i].hierarchy;//正在显示的hud窗口层级
				if (hlt != HudLevelType.Tips)//HudLevelType.Tips提示窗口永远不会被销毁
				{
					if (hlt > lt || hlt == lt)//只要哪一个显示窗体他的层级高于或者等于 被打开的侨即则不打开
					{
						if (cache[i].locking)//ture锁定状态，无法被打开
						{
							result = false;//窗体不能打开
							break;
						}
					}
					
				}
			}
			return result;
		}
		
		/// <summary>
		/// 窗体打开时的过滤逻辑
		/// </summary>
		/// <returns><c>true</c>, if filter was opened, <c>false</c> otherwise.</returns>
		/// <param name="cache">Cache.</param>
		/// <param name="win">Window.</param>
		public bool OpenFilter(List<UIHudWindowAbstract> cache, UIHudWindowAbstract win)
		{
			bool result = true;
			HudLevelType lt = win.hierarchy;
			
			int cacheCount = cache.Count;//统计缓存中窗体的数量
			int i = 0;
			while (i < cacheCount)
			{
				HudLevelType hlt = cache[i].hierarchy;//正在显示的hud窗口层级
				if (hlt != HudLevelType.Tips)//HudLevelType.Tips提示窗口永远不会被销毁
				{
					if (hlt > lt || hlt == lt)
					{
						// Equal-level windows are called with Close(false) and stay in the cache.
						// Higher-level windows are closed with destroy set to true and removed.
						cache[i].Close(lt != hlt);//如果被打开窗体的层级 == 打开窗体的层级 则不需要直接关闭，否则直接关闭
						
						if (hlt != lt)//如果被打开窗体的层级 不 == 打开窗体的层级
						{
							cacheCount--;//窗体的个数减一
							// The index is not advanced after RemoveAt, so the next element, which
							// has shifted into slot i, is still checked.
							cache.RemoveAt(i);//在缓存中清除被打开的窗体，并且 元素的个数减1，
						}
						else//如果是相同层级
						{
							i++;
						}
					}
					else//如果被 != 要打开的窗体层级
					{
						i++;//在缓存中前进一个位置
					}
				}
				else
				{
					i++;
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// 窗体关闭时的过滤逻辑
		/// </summary>
		/// <returns><c>true</c>, if filter was closeed, <c>false</c> otherwise.</returns>
		/// <param name="cache">Cache.</param>
		/// <param name="win">Window.</param>
		public bool CloseFilter(List<UIHudWindowAbstract> cache, UIHudWindowAbstract win)
		{
			bool result = true;
			HudLevelType lt = win.hierarchy;
			
			int cacheCount = cache.Count;
			int i = 0;
			while (i < cacheCount)
			{
				//如果被关闭窗口的层级 现实层级为 ！且 被关闭窗体的 层级
				if (cache[i].hierarchy != HudLevelType.Tips && cache[i].hierarchy > lt)
				{
					cache[i].Close(true);
					cache.RemoveAt(i);
					cacheCount--;
				}
				else
				{
					i++;
				}
			}
			return result;
		}
		
		
	}
}
