// Stand-in for the Unity engine: Animator and the legacy Animation. Nothing is animated; parameters and settings keep
// the values set on them (an Animator lists those set by name as its parameters); a legacy clip played once plays for its
// length (at the state's speed); an Animator's state plays the controller's clip of its name for the clip's length and
// sends the clip's events to the object's scripts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1
	}

	public enum AnimatorCullingMode
	{
		AlwaysAnimate = 0,
		CullUpdateTransforms = 1,
		CullCompletely = 2,
		BasedOnRenderers = 1
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public class RuntimeAnimatorController : Object
	{
		internal AnimationClip[] m_Clips;
	}

	// A clip's event: at its time the function of the object's scripts is called with the int.
	internal sealed class AnimationEvent
	{
		/// <summary>
		/// Unity's AnimationEvent is a public class that also carries float, string and object
		/// parameters; this stub keeps only the function name, the int and the time, so a clip's
		/// event always sends its int.
		/// </summary>
		internal string functionName;
		internal int intParameter;
		internal float time;
	}

	public class AnimationClip : Object
	{
		private float m_FrameRate = 30f;
		private float m_Length;
		internal AnimationEvent[] m_Events;

		public float length { get { return m_Length; } set { m_Length = value; } }
		public WrapMode wrapMode { get; set; }
	}

	public enum AnimatorControllerParameterType
	{
		Float = 1,
		Int = 3,
		Bool = 4,
		Trigger = 9
	}

	public class AnimatorControllerParameter
	{
		public string name { get; set; }
		public int nameHash { get { return Animator.StringToHash(name); } }
		public AnimatorControllerParameterType type { get; set; }
	}

	public struct AnimatorStateInfo
	{
		internal int m_Hash;
		internal float m_NormalizedTime;
		internal float m_Length;

		public bool IsName(string name) { return Animator.StringToHash(name) == m_Hash; }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		/// <summary>
		/// Always false here, whatever the clip's wrap mode, unlike Unity, where it tells whether
		/// the state loops.
		/// </summary>
		public bool loop { get { return false; } }
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
		private readonly Dictionary<int, int> m_Ints = new Dictionary<int, int>();
		private readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
		private readonly HashSet<int> m_Triggers = new HashSet<int>();
		private readonly Dictionary<int, int> m_LayerState = new Dictionary<int, int>();
		private readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
		private readonly Dictionary<int, AnimationClip> m_LayerClip = new Dictionary<int, AnimationClip>();
		private readonly Dictionary<int, float> m_LayerTime = new Dictionary<int, float>();
		private static readonly List<Animator> s_Playing = new List<Animator>();
		private readonly List<AnimatorControllerParameter> m_Parameters = new List<AnimatorControllerParameter>();
		private float m_Speed = 1f;

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public AnimatorCullingMode cullingMode { get; set; }
		public bool applyRootMotion { get; set; }
		public float speed { get { return m_Speed; } set { m_Speed = value; } }

		public static int StringToHash(string name)
		{
			// Stable, like Unity's (which is a CRC of the name): the same name gives the same number.
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name ?? string.Empty)
					h = (h ^ c) * 16777619;
				return h;
			}
		}

		// The controller's parameters: those set by name so far (the stand-in's controller lists none of its own).
		public AnimatorControllerParameter[] parameters { get { return m_Parameters.ToArray(); } }

		private int Named(string name, AnimatorControllerParameterType type)
		{
			if (!m_Parameters.Exists(p => p.name == name))
				m_Parameters.Add(new AnimatorControllerParameter { name = name, type = type });
			return StringToHash(name);
		}

		public void SetFloat(string name, float value) { m_Floats[Named(name, AnimatorControllerParameterType.Float)] = value; }
		public void SetFloat(int id, float value) { m_Floats[id] = value; }

		// The damped form moves the parameter toward the value, by the share of the damp time that deltaTime covers.
		public void SetFloat(int id, float value, float dampTime, float deltaTime)
		{
			float current = GetFloat(id);
			float t = dampTime > 0f ? Mathf.Clamp01(deltaTime / dampTime) : 1f;
			m_Floats[id] = current + (value - current) * t;
		}

		public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
		public float GetFloat(int id) { float v; return m_Floats.TryGetValue(id, out v) ? v : 0f; }
		public void SetInteger(string name, int value) { m_Ints[Named(name, AnimatorControllerParameterType.Int)] = value; }
		public void SetInteger(int id, int value) { m_Ints[id] = value; }
		public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
		public int GetInteger(int id) { int v; return m_Ints.TryGetValue(id, out v) ? v : 0; }
		public void SetBool(string name, bool value) { m_Bools[Named(name, AnimatorControllerParameterType.Bool)] = value; }
		public void SetBool(int id, bool value) { m_Bools[id] = value; }
		public bool GetBool(string name) { return GetBool(StringToHash(name)); }
		// A trigger reads as a bool, as in Unity: set until ResetTrigger (no transitions run here to take it).
		public bool GetBool(int id) { bool v; return m_Bools.TryGetValue(id, out v) ? v : m_Triggers.Contains(id); }
		public void SetTrigger(string name) { m_Triggers.Add(Named(name, AnimatorControllerParameterType.Trigger)); }
		public void SetTrigger(int id) { m_Triggers.Add(id); }
		public void ResetTrigger(string name) { m_Triggers.Remove(StringToHash(name)); }
		public void ResetTrigger(int id) { m_Triggers.Remove(id); }

		public void Play(string stateName) { Play(StringToHash(stateName), -1); }
		public void Play(string stateName, int layer) { Play(StringToHash(stateName), layer); }
		/// <summary>
		/// The normalizedTime argument is ignored and the state always starts from time 0, unlike
		/// Unity, which starts it at that point of the clip.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer); }
		public void Play(int stateNameHash) { Play(stateNameHash, -1); }
		public void Play(int stateNameHash, int layer, float normalizedTime) { Play(stateNameHash, layer); }
		public void Play(int stateNameHash, int layer)
		{
			// Unity plays the first state of that name on any layer when layer is -1; this stub
			// puts every negative layer on layer 0.
			int l = Math.Max(layer, 0);
			m_LayerState[l] = stateNameHash;
			m_LayerTime[l] = 0f;
			m_LayerClip[l] = null;
			RuntimeAnimatorController c = runtimeAnimatorController;
			if (c != null && c.m_Clips != null)
			{
				foreach (AnimationClip clip in c.m_Clips)
				{
					if (StringToHash(clip.name) == stateNameHash)
						m_LayerClip[l] = clip;
				}
			}
			if (m_LayerClip[l] != null && !s_Playing.Contains(this))
				s_Playing.Add(this);
		}

		// Run by the engine after the scripts' Update: each layer's clip moves on by the frame's time at the animator's
		// speed, sending the events it passes; at its length the state ends (it holds its last frame).
		internal static void Tick()
		{
			foreach (Animator a in s_Playing.ToArray())
			{
				if (a.m_Destroyed)
					s_Playing.Remove(a);
				else if (a.enabled && a.gameObject.activeInHierarchy)
					a.Advance(Time.deltaTime * a.m_Speed);
			}
		}

		private void Advance(float dt)
		{
			foreach (int l in new List<int>(m_LayerClip.Keys))
			{
				AnimationClip clip = m_LayerClip[l];
				if (clip == null)
					continue;
				int state = m_LayerState[l];
				float from = m_LayerTime[l];
				float to = Math.Min(from + dt, clip.length);
				m_LayerTime[l] = to;
				if (to >= clip.length)
					m_LayerClip[l] = null;
				foreach (AnimationEvent e in clip.m_Events ?? new AnimationEvent[0])
				{
					if (m_LayerState[l] != state || m_LayerTime[l] != to)
						break;
					if ((e.time > from || from == 0f) && e.time <= to)
						gameObject.SendMessage(e.functionName, e.intParameter, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		/// <summary>
		/// The transition duration is ignored and the state is switched at once through Play, with
		/// no blending, unlike Unity.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName, -1); }
		public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer); }
		public void CrossFade(int stateNameHash, float transitionDuration, int layer) { Play(stateNameHash, layer); }

		/// <summary>
		/// Only the state's hash is filled in: normalizedTime and length stay 0 here, unlike Unity,
		/// which reports the state's progress and length.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			int h;
			if (m_LayerState.TryGetValue(layerIndex, out h))
				info.m_Hash = h;
			return info;
		}

		// No transitions run in the stand-in, so there is never a next state: an empty state info.
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}

		public void SetLayerWeight(int layerIndex, float weight) { m_LayerWeights[layerIndex] = weight; }

		public void Rebind() { m_LayerState.Clear(); m_LayerClip.Clear(); }
		/// <summary>
		/// Empty in this stub, unlike Unity, where StopPlayback ends the recorder's playback mode.
		/// </summary>
		public void StopPlayback() { }
		/// <summary>
		/// Does nothing here, unlike Unity, where it evaluates the animator by deltaTime; the clips
		/// move on only through Tick.
		/// </summary>
		public void Update(float deltaTime) { }
	}

	public class AnimationState
	{
		private float m_Speed = 1f;
		private float m_Weight = 1f;

		public string name { get; set; }
		public AnimationClip clip { get; set; }
		public bool enabled { get; set; }
		public float time { get; set; }
		/// <summary>
		/// Kept apart from time in this stub, unlike Unity, where normalizedTime is time divided by
		/// the clip's length; neither value advances while playing.
		/// </summary>
		public float normalizedTime { get; set; }
		public float speed { get { return m_Speed; } set { m_Speed = value; } }
		public float weight { get { return m_Weight; } set { m_Weight = value; } }
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		private readonly List<AnimationState> m_States = new List<AnimationState>();
		private AnimationState m_Playing;
		private float m_StartTime;

		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }

		public AnimationState this[string name] { get { return Find(name); } }

		public bool isPlaying { get { return IsPlaying(m_Playing); } }

		private bool IsPlaying(AnimationState s)
		{
			if (s == null || s != m_Playing)
				return false;
			WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : s.clip != null && s.clip.wrapMode != WrapMode.Default ? s.clip.wrapMode : wrapMode;
			if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever)
				return true;
			return (Time.time - m_StartTime) * Mathf.Abs(s.speed) < s.length;
		}

		private AnimationState Find(string name)
		{
			foreach (AnimationState s in m_States)
				if (s.name == name)
					return s;
			return null;
		}

		public AnimationClip GetClip(string name) { AnimationState s = Find(name); return s != null ? s.clip : null; }

		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			AnimationState s = new AnimationState();
			s.name = newName;
			s.clip = clip;
			m_States.Add(s);
		}

		public void RemoveClip(string clipName)
		{
			m_States.RemoveAll(s => s.name == clipName);
		}

		public bool Play() { return clip != null || m_States.Count > 0 ? Play(clip != null ? clip.name : m_States[0].name) : false; }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

		/// <summary>
		/// The mode is ignored, so no other state on the same layer is stopped, unlike Unity; only
		/// the one tracked state changes.
		/// </summary>
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = Find(animation);
			if (s == null)
				return false;
			s.enabled = true;
			s.time = 0f;
			m_Playing = s;
			m_StartTime = Time.time;
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
		/// <summary>
		/// Plays the animation at once instead of queueing it after the current one as Unity does,
		/// and returns the existing state rather than a new queued copy.
		/// </summary>
		public AnimationState CrossFadeQueued(string animation) { Play(animation); return Find(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return CrossFadeQueued(animation); }
		public bool IsPlaying(string name) { return m_Playing != null && m_Playing.name == name && IsPlaying(m_Playing); }

		public void Stop()
		{
			foreach (AnimationState s in m_States)
				s.enabled = false;
			m_Playing = null;
		}

		public void Stop(string name)
		{
			AnimationState s = Find(name);
			if (s != null)
				s.enabled = false;
			if (m_Playing == s)
				m_Playing = null;
		}

		public void Rewind() { foreach (AnimationState s in m_States) s.time = 0f; }
		public void Rewind(string name) { AnimationState s = Find(name); if (s != null) s.time = 0f; }
		/// <summary>
		/// Empty here, unlike Unity, where Sample applies the enabled states' current times to the
		/// object.
		/// </summary>
		public void Sample() { }

		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
	}

	public struct Keyframe
	{
		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
			inTangent = 0f;
			outTangent = 0f;
		}

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}

		public float time { get; set; }
		public float value { get; set; }
		public float inTangent { get; set; }
		public float outTangent { get; set; }
	}

	public class AnimationCurve
	{
		private Keyframe[] m_Keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			m_Keys = keys != null ? (Keyframe[])keys.Clone() : new Keyframe[0];
			Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));
		}

		public AnimationCurve()
			: this(new Keyframe[0])
		{
		}

		public Keyframe[] keys
		{
			get { return (Keyframe[])m_Keys.Clone(); }
			set { m_Keys = value != null ? (Keyframe[])value.Clone() : new Keyframe[0]; Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time)); }
		}

		public int length { get { return m_Keys.Length; } }

		public Keyframe this[int index] { get { return m_Keys[index]; } }

		// Hermite interpolation between the keys around time, clamped at the ends.
		public float Evaluate(float time)
		{
			if (m_Keys.Length == 0)
				return 0f;
			if (time <= m_Keys[0].time)
				return m_Keys[0].value;
			Keyframe last = m_Keys[m_Keys.Length - 1];
			if (time >= last.time)
				return last.value;
			for (int i = 0; i < m_Keys.Length - 1; i++)
			{
				Keyframe a = m_Keys[i];
				Keyframe b = m_Keys[i + 1];
				if (time > b.time)
					continue;
				float dt = b.time - a.time;
				if (dt <= 0f)
					return b.value;
				float t = (time - a.time) / dt;
				float t2 = t * t;
				float t3 = t2 * t;
				float h00 = 2f * t3 - 3f * t2 + 1f;
				float h10 = t3 - 2f * t2 + t;
				float h01 = -2f * t3 + 3f * t2;
				float h11 = t3 - t2;
				return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
			}
			return last.value;
		}

		public int AddKey(float time, float value)
		{
			return AddKey(new Keyframe(time, value));
		}

		public int AddKey(Keyframe key)
		{
			// A key at a time that is already present is still added here, unlike Unity, which
			// adds nothing and returns -1.
			List<Keyframe> list = new List<Keyframe>(m_Keys);
			list.Add(key);
			keys = list.ToArray();
			return Array.IndexOf(m_Keys, key);
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float tangent = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}
	}
}
