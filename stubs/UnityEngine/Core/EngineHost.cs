// Stand-in for the Unity engine: the player loop (scene objects, Awake/Start/Update..., coroutines, Invoke, Destroy, levels).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	// The one entry the start and the tests call to run frames.
	public static class EngineHost
	{
		sealed class InvokeEntry
		{
			public MonoBehaviour Owner;
			public string Method;
			public float Time;
			public float Rate;
			public int Tick;
		}

		sealed class PendingDestroy
		{
			public Object Target;
			public float Time;
		}

		internal static bool s_Building;
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<PendingDestroy> s_Pending = new List<PendingDestroy>();
		internal static readonly List<ScriptableObject> s_ScriptableObjects = new List<ScriptableObject>();
		static int s_Tick;
		static int s_FixedSteps;
		static bool s_InFrame;
		static string s_DataPath;
		static string s_PendingLevel;
		static int s_PendingLevelIndex;
		static AsyncOperation s_PendingLevelOp;

		// The folder that Application's paths and PlayerPrefs live under (default: a folder in the temp folder).
		public static string DataPath
		{
			get
			{
				if (s_DataPath == null)
					s_DataPath = Path.Combine(Path.GetTempPath(), "UnityEngineStandIn");
				return s_DataPath;
			}
			set
			{
				s_DataPath = value;
				PlayerPrefs.Unload();
			}
		}

		// Names of the levels by build index, for Application.LoadLevel(int) and Application.loadedLevel.
		public static readonly List<string> LevelNames = new List<string>();

		// Called by Application.LoadLevel after the old objects are gone, to put the level's objects in the scene.
		public static Action<string> LoadLevelContent;

		internal static bool IsInFrame
		{
			get { return s_InFrame; }
		}

		// Both stop once Application.Quit is called.
		public static void RunFrames(int count)
		{
			for (int i = 0; i < count && !Application.HasQuit; i++)
				Frame();
		}

		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames && !Application.HasQuit; i++)
			{
				if (done())
					return true;
				Frame();
			}
			return done();
		}

		// Destroys every object and clears timers, coroutines and Time (for tests).
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.m_Destroyed && ReferenceEquals(go.m_Transform.m_Parent, null))
					DestroyNow(go);
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_Pending.Clear();
			s_ScriptableObjects.Clear();
			s_PendingLevel = null;
			s_PendingLevelOp = null;
			s_InFrame = false;
			s_Building = false;
			Time.Reset();
			Input.Reset();
			Resources.ClearCache();
			Application.ResetState();
		}

		static void Frame()
		{
			s_InFrame = true;
			try
			{
				Time.BeginFrame();
				CallStarts();
				// Only FixedUpdate and the WaitForFixedUpdate coroutines run in each fixed step;
				// unlike Unity, no physics is simulated after them, so this loop sends no
				// collision or trigger messages.
				while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
				{
					Time.BeginFixedStep();
					foreach (MonoBehaviour mb in s_Behaviours.ToArray())
					{
						if (mb.m_Started && Live(mb))
							Call(mb, ScriptMethods.Get(mb.GetType()).FixedUpdate);
					}
					s_FixedSteps++;
					ResumeCoroutines(CoroutineWait.FixedUpdate);
					Time.EndFixedStep();
				}
				CallStarts();
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				{
					if (mb.m_Started && Live(mb))
						Call(mb, ScriptMethods.Get(mb.GetType()).Update);
				}
				Animator.Tick();
				NavMeshAgent.Tick();
				RunInvokes();
				ResumeCoroutines(CoroutineWait.Frame);
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				{
					if (mb.m_Started && Live(mb))
						Call(mb, ScriptMethods.Get(mb.GetType()).LateUpdate);
				}
				// Nothing is rendered between LateUpdate and the end-of-frame coroutines, and this
				// loop does not call OnGUI, which Unity calls there.
				ResumeCoroutines(CoroutineWait.EndOfFrame);
				RunDestroys();
				Input.EndFrame();
				if (s_PendingLevel != null)
					DoLoadLevel();
			}
			finally
			{
				s_InFrame = false;
			}
		}

		static bool Live(Behaviour b)
		{
			return !b.m_Destroyed && !b.m_Marked && b.m_Enabled && b.m_GameObject.m_InScene && b.m_GameObject.activeInHierarchy;
		}

		static void CallStarts()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Started && Live(mb))
				{
					mb.m_Started = true;
					Call(mb, ScriptMethods.Get(mb.GetType()).Start);
				}
			}
		}

		static void Call(MonoBehaviour mb, MethodInfo m)
		{
			if (m != null)
				ScriptMethods.Call(mb, m, null);
		}

		// scene membership and active state

		internal static void AddToScene(GameObject go)
		{
			if (go.m_InScene)
				return;
			go.m_InScene = true;
			s_Objects.Add(go);
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.m_Destroyed)
					yield return go;
			}
		}

		internal static void ComponentAdded(Component c)
		{
			UpdateState(c);
		}

		internal static void ParentChanged(Transform t)
		{
			Transform p = t.m_Parent;
			if (!ReferenceEquals(p, null) && p.m_GameObject.m_InScene && !t.m_GameObject.m_InScene)
				MarkInScene(t.m_GameObject);
			UpdateTree(t.m_GameObject);
		}

		static void MarkInScene(GameObject go)
		{
			AddToScene(go);
			foreach (Transform c in go.m_Transform.m_Children)
				MarkInScene(c.m_GameObject);
		}

		// Puts a tree built outside the scene (a copy, a level's content) into the scene and wakes it.
		internal static void Enter(GameObject root)
		{
			MarkInScene(root);
			UpdateTree(root);
		}

		internal static void UpdateTree(GameObject go)
		{
			if (go.m_Destroyed)
				return;
			foreach (Component c in go.m_Components.ToArray())
				UpdateState(c);
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				UpdateTree(child.m_GameObject);
		}

		internal static void UpdateState(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (ReferenceEquals(mb, null) || mb.m_Destroyed || mb.m_Marked)
				return;
			GameObject go = mb.m_GameObject;
			bool live = go.m_InScene && go.activeInHierarchy;
			ScriptCallbacks cb = ScriptMethods.Get(mb.GetType());
			if (live && !mb.m_Awoken)
			{
				mb.m_Awoken = true;
				s_Behaviours.Add(mb);
				Call(mb, cb.Awake);
				if (mb.m_Destroyed)
					return;
				live = go.m_InScene && go.activeInHierarchy;
			}
			bool on = live && mb.m_Enabled;
			if (on != mb.m_EnabledCalled)
			{
				mb.m_EnabledCalled = on;
				Call(mb, on ? cb.OnEnable : cb.OnDisable);
			}
			if (!live && mb.m_Awoken)
				StopAllCoroutines(mb);
		}

		internal static List<Object> FindObjects(Type type, bool onlyActive)
		{
			List<Object> list = new List<Object>();
			if (typeof(ScriptableObject).IsAssignableFrom(type))
			{
				foreach (ScriptableObject so in s_ScriptableObjects)
				{
					if (!so.m_Destroyed && type.IsInstanceOfType(so))
						list.Add(so);
				}
				return list;
			}
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_Destroyed || (onlyActive && !go.activeInHierarchy))
					continue;
				if (type.IsInstanceOfType(go))
				{
					list.Add(go);
					continue;
				}
				foreach (Component c in go.m_Components)
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
						list.Add(c);
				}
			}
			return list;
		}

		// destroying

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			PendingDestroy p = new PendingDestroy();
			p.Target = obj;
			p.Time = Time.time + Math.Max(0f, delay);
			s_Pending.Add(p);
			Component c = obj as Component;
			if (delay <= 0f && !ReferenceEquals(c, null))
				c.m_Marked = true;
		}

		static void RunDestroys()
		{
			if (s_Pending.Count == 0)
				return;
			float now = Time.time;
			foreach (PendingDestroy p in s_Pending.ToArray())
			{
				if (p.Time <= now + 1e-5f)
				{
					s_Pending.Remove(p);
					DestroyNow(p.Target);
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_Destroyed)
				return;
			GameObject go = obj as GameObject;
			if (!ReferenceEquals(go, null))
			{
				DestroyGameObject(go);
				return;
			}
			Component c = obj as Component;
			if (!ReferenceEquals(c, null))
			{
				if (c is Transform)
				{
					Debug.LogError("Destroying the transform component is not permitted; destroy the GameObject instead.");
					return;
				}
				DisableComponent(c);
				KillComponent(c);
				if (!ReferenceEquals(c.m_GameObject, null))
					c.m_GameObject.m_Components.Remove(c);
				return;
			}
			ScriptableObject so = obj as ScriptableObject;
			obj.m_Destroyed = true;
			if (!ReferenceEquals(so, null))
				s_ScriptableObjects.Remove(so);
		}

		static void DisableComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (!ReferenceEquals(mb, null) && mb.m_EnabledCalled)
			{
				mb.m_EnabledCalled = false;
				Call(mb, ScriptMethods.Get(mb.GetType()).OnDisable);
			}
		}

		static void KillComponent(Component c)
		{
			if (c.m_Destroyed)
				return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (!ReferenceEquals(mb, null))
			{
				StopAllCoroutines(mb);
				CancelInvoke(mb, null);
				if (mb.m_Awoken)
					Call(mb, ScriptMethods.Get(mb.GetType()).OnDestroy);
				s_Behaviours.Remove(mb);
			}
			c.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroyed)
				return;
			foreach (Component c in go.m_Components.ToArray())
				DisableComponent(c);
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				DestroyGameObject(child.m_GameObject);
			// Out of the parent's list before the transform dies: a dead object no longer equals itself.
			Transform p = go.m_Transform.m_Parent;
			if (!ReferenceEquals(p, null))
				p.m_Children.Remove(go.m_Transform);
			go.m_Transform.m_Parent = null;
			foreach (Component c in go.m_Components.ToArray())
				KillComponent(c);
			go.m_Destroyed = true;
			s_Objects.Remove(go);
		}

		// Invoke

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			InvokeEntry e = new InvokeEntry();
			e.Owner = owner;
			e.Method = method;
			e.Time = Time.time + Math.Max(0f, delay);
			e.Rate = rate;
			e.Tick = s_Tick;
			s_Invokes.Add(e);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_Invokes.RemoveAll(e => ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return s_Invokes.Exists(e => ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method));
		}

		static void RunInvokes()
		{
			int tick = ++s_Tick;
			float now = Time.time + 1e-5f;
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(e))
					continue;
				if (e.Owner.m_Destroyed)
				{
					s_Invokes.Remove(e);
					continue;
				}
				if (e.Tick >= tick || e.Time > now)
					continue;
				if (e.Rate > 0f)
				{
					while (e.Time <= now)
						e.Time += e.Rate;
				}
				else
					s_Invokes.Remove(e);
				MethodInfo m = ScriptMethods.Find(e.Owner.GetType(), e.Method, 0);
				if (m == null)
					Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
				else
					ScriptMethods.Call(e.Owner, m, null);
			}
		}

		// coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null)
				return null;
			if (ReferenceEquals(owner.m_GameObject, null) || !owner.m_GameObject.m_InScene || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_Method = method;
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			while (!co.m_Done)
			{
				bool more;
				try
				{
					more = co.m_Routine.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					more = false;
				}
				if (co.m_Done)
					return;
				if (!more)
				{
					Finish(co);
					return;
				}
				if (!Classify(co, co.m_Routine.Current))
					return;
			}
		}

		// Sets what the coroutine waits for; returns true when it may go on at once.
		static bool Classify(Coroutine co, object current)
		{
			co.m_Tick = s_Tick;
			co.m_Child = null;
			co.m_Until = null;
			if (current == null)
			{
				co.m_Wait = CoroutineWait.Frame;
				co.m_Frame = Time.frameCount + 1;
				return false;
			}
			WaitForSeconds ws = current as WaitForSeconds;
			if (ws != null)
			{
				co.m_Wait = CoroutineWait.Seconds;
				co.m_Frame = Time.frameCount + 1;
				co.m_Time = Time.time + ws.m_Seconds;
				return false;
			}
			if (current is WaitForFixedUpdate)
			{
				co.m_Wait = CoroutineWait.FixedUpdate;
				co.m_Frame = s_FixedSteps;
				return false;
			}
			if (current is WaitForEndOfFrame)
			{
				co.m_Wait = CoroutineWait.EndOfFrame;
				return false;
			}
			Coroutine child = current as Coroutine;
			if (child == null)
			{
				IEnumerator nested = current as IEnumerator;
				if (nested != null)
				{
					child = new Coroutine();
					child.m_Owner = co.m_Owner;
					child.m_Routine = nested;
					s_Coroutines.Add(child);
					Step(child);
					if (child.m_Done)
						return true;
				}
			}
			if (child != null)
			{
				if (child.m_Done)
				{
					co.m_Wait = CoroutineWait.Frame;
					co.m_Frame = Time.frameCount + 1;
					return false;
				}
				co.m_Wait = CoroutineWait.Child;
				co.m_Child = child;
				child.m_Waiters.Add(co);
				return false;
			}
			WWW www = current as WWW;
			if (www != null)
			{
				co.m_Wait = CoroutineWait.Until;
				co.m_Until = () => www.isDone;
				return false;
			}
			AsyncOperation op = current as AsyncOperation;
			if (op != null)
			{
				co.m_Wait = CoroutineWait.Until;
				co.m_Until = () => op.isDone;
				return false;
			}
			co.m_Wait = CoroutineWait.Frame;
			co.m_Frame = Time.frameCount + 1;
			return false;
		}

		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			s_Coroutines.Remove(co);
			foreach (Coroutine w in co.m_Waiters.ToArray())
			{
				if (!w.m_Done && ReferenceEquals(w.m_Child, co) && !w.m_Owner.m_Destroyed)
				{
					w.m_Child = null;
					Step(w);
				}
			}
			co.m_Waiters.Clear();
		}

		static void Kill(Coroutine co)
		{
			co.m_Done = true;
			s_Coroutines.Remove(co);
		}

		static void ResumeCoroutines(CoroutineWait phase)
		{
			int tick = ++s_Tick;
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done || co.m_Tick >= tick)
					continue;
				if (co.m_Owner.m_Destroyed)
				{
					Kill(co);
					continue;
				}
				bool ready = false;
				switch (co.m_Wait)
				{
					case CoroutineWait.Frame:
						ready = phase == CoroutineWait.Frame && Time.frameCount >= co.m_Frame;
						break;
					case CoroutineWait.Seconds:
						ready = phase == CoroutineWait.Frame && Time.frameCount >= co.m_Frame && Time.time + 1e-5f >= co.m_Time;
						break;
					case CoroutineWait.FixedUpdate:
						ready = phase == CoroutineWait.FixedUpdate && s_FixedSteps > co.m_Frame;
						break;
					case CoroutineWait.EndOfFrame:
						ready = phase == CoroutineWait.EndOfFrame;
						break;
					case CoroutineWait.Until:
						ready = phase == CoroutineWait.Frame && co.m_Until();
						break;
				}
				if (ready)
					Step(co);
			}
		}

		internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine, Coroutine coroutine, string method)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (!ReferenceEquals(co.m_Owner, owner))
					continue;
				if ((routine != null && co.m_Routine == routine) || (coroutine != null && co == coroutine) || (method != null && co.m_Method == method))
					Kill(co);
			}
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (ReferenceEquals(co.m_Owner, owner))
					Kill(co);
			}
		}

		// levels

		internal static AsyncOperation RequestLoadLevel(string name, int index)
		{
			s_PendingLevel = name;
			s_PendingLevelIndex = index;
			s_PendingLevelOp = new AsyncOperation();
			return s_PendingLevelOp;
		}

		internal static bool IsLoadingLevel
		{
			get { return s_PendingLevel != null; }
		}

		static void DoLoadLevel()
		{
			string name = s_PendingLevel;
			int index = s_PendingLevelIndex;
			AsyncOperation op = s_PendingLevelOp;
			s_PendingLevel = null;
			s_PendingLevelOp = null;
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.m_Destroyed && ReferenceEquals(go.m_Transform.m_Parent, null) && !go.m_DontDestroyOnLoad)
					DestroyNow(go);
			}
			Application.SetLoadedLevel(name, index);
			if (LoadLevelContent != null)
			{
				try
				{
					LoadLevelContent(name);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
				{
					MethodInfo m = ScriptMethods.Get(mb.GetType()).OnLevelWasLoaded;
					if (m != null)
						ScriptMethods.Call(mb, m, index);
				}
			}
			op.Complete();
		}

		internal static void Quit()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Destroyed)
					Call(mb, ScriptMethods.Get(mb.GetType()).OnApplicationQuit);
			}
		}
	}
}
