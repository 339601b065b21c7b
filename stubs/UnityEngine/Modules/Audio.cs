// Stand-in for the Unity engine: audio. Nothing is heard; sources keep clip, volume, loop and playing state.
namespace UnityEngine
{
	/// <summary>
	/// Stores audio settings and a playing flag; nothing is heard, Play ignores its delay, and
	/// isPlaying is true only after Play with a clip set.
	/// </summary>
	public class AudioClip : Object
	{
		public float length { get; set; }
		public int samples { get; set; }
		public int channels { get; set; }
		public int frequency { get; set; }
	}

	public class AudioSource : Behaviour
	{
		private float m_Volume = 1f;
		private float m_Pitch = 1f;
		private bool m_PlayOnAwake = true;
		private bool m_Playing;

		public AudioClip clip { get; set; }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public float time { get; set; }
		public int priority { get; set; }

		public bool isPlaying { get { return m_Playing && clip != null; } }

		public void Play() { m_Playing = true; time = 0f; }
		public void Play(ulong delay) { Play(); }
		public void Stop() { m_Playing = false; time = 0f; }
		public void Pause() { m_Playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public class AudioListener : Behaviour
	{
		private static float s_Volume = 1f;

		public static float volume { get { return s_Volume; } set { s_Volume = value; } }
		public static bool pause { get; set; }
	}
}
