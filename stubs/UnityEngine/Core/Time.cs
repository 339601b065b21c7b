// Stand-in for the Unity engine: Time, advanced by EngineHost with a fixed step per frame.
namespace UnityEngine
{
	public sealed class Time
	{
		// Simulated length of one frame in unscaled seconds.
		public const float FrameStep = 1f / 30f;

		static float s_Time;
		static float s_DeltaTime;
		static float s_UnscaledTime;
		static float s_UnscaledDeltaTime;
		static float s_FixedTime;
		static float s_FixedDeltaTime = 0.02f;
		static float s_TimeScale = 1f;
		static int s_FrameCount;
		static bool s_InFixedStep;

		public static float time
		{
			get { return s_InFixedStep ? s_FixedTime : s_Time; }
		}

		public static float deltaTime
		{
			get { return s_InFixedStep ? s_FixedDeltaTime : s_DeltaTime; }
		}

		internal static float fixedTime
		{
			get { return s_FixedTime; }
		}

		public static float fixedDeltaTime
		{
			get { return s_FixedDeltaTime; }
			set { s_FixedDeltaTime = value > 0.0001f ? value : 0.0001f; }
		}

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		public static int frameCount
		{
			get { return s_FrameCount; }
		}

		public static float realtimeSinceStartup
		{
			// Simulated time, unlike Unity's real clock since startup.
			get { return s_UnscaledTime; }
		}

		internal static void BeginFrame()
		{
			s_FrameCount++;
			// Each frame lasts exactly FrameStep, unlike Unity's measured real frame time.
			s_UnscaledDeltaTime = FrameStep;
			s_UnscaledTime += FrameStep;
			s_DeltaTime = FrameStep * s_TimeScale;
			s_Time += s_DeltaTime;
		}

		internal static void BeginFixedStep()
		{
			s_FixedTime += s_FixedDeltaTime;
			s_InFixedStep = true;
		}

		internal static void EndFixedStep()
		{
			s_InFixedStep = false;
		}

		internal static void Reset()
		{
			s_Time = 0f;
			s_DeltaTime = 0f;
			s_UnscaledTime = 0f;
			s_UnscaledDeltaTime = 0f;
			s_FixedTime = 0f;
			s_FixedDeltaTime = 0.02f;
			s_TimeScale = 1f;
			s_FrameCount = 0;
			s_InFixedStep = false;
		}
	}
}
