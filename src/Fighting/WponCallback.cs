using UnityEngine;
using Fighting;

namespace Fighting
{
	/// <summary>
	/// Per-weapon hooks for the fire and reload cycle, plus the next allowed fire time.
	/// </summary>
	public class WponCallback
	{
		/// <summary>
		/// 等待开火函数
		/// </summary>
		public Function<bool, FightWeaponScript> onWaitFire;
		/// <summary>
		/// 开火函数
		/// </summary>
		public Callback<Collider[], object[]> onFire;
		/// <summary>
		/// 开火间隔
		/// </summary>
		public Callback onFireLoop;
		/// <summary>
		/// 开火时动画
		/// </summary>
		public Callback onFireAnimFinish;
		/// <summary>
		/// 开始换弹夹
		/// </summary>
		public Callback<FightWeaponScript> onReload;
		/// <summary>
		/// 换弹夹的间隔
		/// </summary>
		public Function<bool, FightWeaponScript> onReloadLoop;
		/// <summary>
		/// 换弹夹完成
		/// </summary>
		public Callback<FightWeaponScript> onReloadFinish;
		/// <summary>
		/// 下一次开火的时间
		/// </summary>
		float _nextFireTime;

		public float NextFireTime
		{
			get { return _nextFireTime; }
			set { _nextFireTime = value; }
		}
	}
}
