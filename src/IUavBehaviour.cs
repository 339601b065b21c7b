	/// <summary>
	/// Drone lifecycle: StartBehaviour begins use, UpdateBehaviour refreshes it, and Finish ends
	/// use.
	/// </summary>
	public interface IUavBehaviour
	{
		/// <summary>
		/// 使用该无人机
		/// </summary>
		void StartBehaviour();

		/// <summary>
		/// 刷新该无人机
		/// </summary>
		void UpdateBehaviour();

		/// <summary>
		/// 无人机 开始特效
		/// </summary>
		void FxInit();

		/// <summary>
		/// 无人机 结束特效
		/// </summary>
		void FxOver();

		/// <summary>
		/// 结束使用
		/// </summary>
		void Finish();

		/// <summary>
		/// 无人机 结束时被触发
		/// </summary>
		void Trigger();
	}
