using UnityEngine;

namespace Combat.UAV
{
	/// <summary>
	/// 无人机状态基类
	/// </summary>
	public abstract class UavStateBase
	{
		/// <summary>
		/// Shared by every drone state of one drone; states switch through ChangeState on it.
		/// </summary>
		protected UavMoveComponent _move;
		protected UavController _uav;

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="uav">无人机</param>
		/// <param name="move">移动脚本</param>
		public UavStateBase(UavController uav, UavMoveComponent move)
		{
			_uav = uav;
			_move = move;
		}

		public abstract void Init();
		public abstract void OnUpdate();

		/// <summary>
		/// 无人机移动脚本
		/// </summary>
		public UavMoveComponent Move
		{
			get
			{
				return _move;
			}
		}

		/// <summary>
		/// 无人机
		/// </summary>
		public UavController Uav
		{
			get { return _uav; }
		}
	}
}
