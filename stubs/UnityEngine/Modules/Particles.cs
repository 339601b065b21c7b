// Stand-in for the Unity engine: ParticleSystem and the legacy ParticleEmitter. No particle is simulated; settings
// and the playing state are kept.
namespace UnityEngine
{
	/// <summary>
	/// Only settings and a playing flag are stored: time never advances, Clear and Emit do nothing,
	/// and withChildren is ignored.
	/// </summary>
	public class ParticleSystem : Component
	{
		private bool m_Playing;
		private float m_Duration = 5f;
		private bool m_Loop = true;
		private float m_PlaybackSpeed = 1f;
		private float m_StartSize = 1f;
		private float m_StartSpeed = 5f;
		private float m_StartLifetime = 5f;
		private Color m_StartColor = Color.white;
		private bool m_PlayOnAwake = true;
		private bool m_Paused;

		public float duration { get { return m_Duration; } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public float playbackSpeed { get { return m_PlaybackSpeed; } set { m_PlaybackSpeed = value; } }
		public float startDelay { get; set; }
		public float startSize { get { return m_StartSize; } set { m_StartSize = value; } }
		public float startSpeed { get { return m_StartSpeed; } set { m_StartSpeed = value; } }
		public float startLifetime { get { return m_StartLifetime; } set { m_StartLifetime = value; } }
		public Color startColor { get { return m_StartColor; } set { m_StartColor = value; } }
		public float time { get; set; }
		public bool isPlaying { get { return m_Playing; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { m_Playing = true; m_Paused = false; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { m_Playing = false; m_Paused = false; }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { if (m_Playing) { m_Playing = false; m_Paused = true; } }
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
	}

	public class ParticleEmitter : Component
	{
		private bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool emit { get; set; }
		public float minSize { get; set; }
		public float maxSize { get; set; }

		public void Emit() { }
		public void Emit(int count) { }
	}
}
