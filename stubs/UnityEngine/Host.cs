// Stand-in for the Unity engine (not the engine, and not a Unity API): the host entry that a host program or a test
// uses to do the engine's part. It keeps the scene, runs frames (Start, FixedUpdate, Update, Invoke, coroutines,
// LateUpdate), loads levels by asking the host to build their objects (no scene files exist), and resets all state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Invocation { public MonoBehaviour target; public string method; public float time; public float repeat; public int frame; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static int building;
		static string pendingLevel;
		static AsyncOperation pendingAdditive;

		/// <summary>Seconds of one frame before Time.timeScale.</summary>
		const float frameTime = 1f / 30f;
		/// <summary>The host builds a level's objects here when the game loads it (called inside Build).</summary>
		public static Action<string> LevelBuilder;
		/// <summary>What Resources.Load finds, by path.</summary>
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		/// <summary>Makes what Resources.Load finds unregistered and what AssetBundle.Load returns; by default blank art.</summary>
		public static Func<string, Type, Object> AssetFactory = Resources.Placeholder;
		/// <summary>Exceptions the game's scripts threw; the engine logs them and goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		public static readonly List<string> openedUrls = new List<string>();
		public static bool quitRequested;
		public static int frameCount;

		public static event Action Tick;
		public static event Action Resetting;

		public static void Reset()
		{
			foreach (var go in objects)
			{
				foreach (var c in go.components) c.m_Destroyed = true;
				go.m_Destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			resources.Clear();
			errors.Clear();
			openedUrls.Clear();
			Caching.cached.Clear();
			building = 0;
			pendingLevel = null;
			pendingAdditive = null;
			quitRequested = false;
			frameCount = 0;
			LevelBuilder = null;
			AssetFactory = Resources.Placeholder;
			Time.Reset();
			Application.Reset();
			PlayerPrefs.Clear();
			Input.Clear();
			Random.Seed(0);
			Screen.width = 1280;
			Screen.height = 720;
			SystemInfo.deviceModel = "PC";
			if (Resetting != null) Resetting();
		}

		/// <summary>Marks a bundle as in the download cache, as an earlier run would have left it.</summary>
		public static void Cache(string url, int version) { Caching.Add(url, version); }

		/// <summary>Creates the objects in build as a scene load does: Awake runs for all of them once all exist.</summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0)
				foreach (var go in objects.ToArray())
					if (go.transform.parent == null && go.activeInHierarchy) Activated(go);
		}

		/// <summary>A prefab: an object kept out of the scene, to be instantiated or registered in a pool.</summary>
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name, false);
			go.asset = true;
			return go;
		}

		/// <summary>Makes a child object under parent (out of the scene too when parent is a prefab's).</summary>
		public static GameObject Child(GameObject parent, string name)
		{
			var go = new GameObject(name, false);
			go.transform.SetParentRaw(parent.transform);
			Register(go);
			return go;
		}

		public static void Frame()
		{
			frameCount++;
			Time.Advance(frameTime);
			// Objects a Start instantiates get their own Start in the same frame, before any Update.
			for (bool more = true; more; )
			{
				more = false;
				Each(mb => { if (!mb.started) { mb.started = more = true; Call(mb, "Start", null, false); } });
			}
			// FixedUpdate runs exactly once per frame here, whereas Unity runs it zero or more
			// times per frame on its own fixed timestep.
			Each(mb => Call(mb, "FixedUpdate", null, false));
			Each(mb => Call(mb, "Update", null, false));
			RunInvokes();
			RunCoroutines(false);
			Guard(() => { if (Tick != null) Tick(); });
			Each(mb => Call(mb, "LateUpdate", null, false));
			RunCoroutines(true);
			RunDestroyQueue();
			LoadPendingLevel();
			Input.EndFrame();
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		public static void RunSeconds(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end && Time.timeScale > 0f) Frame();
		}

		/// <summary>Runs frames until done() holds; false when maxFrames pass first.</summary>
		public static bool RunUntil(Func<bool> done, int maxFrames = 10000)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				Frame();
			}
			return done();
		}

		/// <summary>An NGUI click: delivered unless the button is disabled or its collider is off.</summary>
		public static void Click(GameObject go)
		{
			if (!Clickable(go)) return;
			go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>An NGUI press (isDown true) or release (false).</summary>
		public static void Press(GameObject go, bool isDown)
		{
			if (!Clickable(go)) return;
			go.SendMessage("OnPress", isDown, SendMessageOptions.DontRequireReceiver);
		}

		static bool Clickable(GameObject go)
		{
			if (!go || !go.activeInHierarchy) return false;
			var button = go.GetComponent(typeof(UIButton)) as UIButton;
			if (button && !button.isEnabled) return false;
			var collider = go.collider;
			return !collider || collider.enabled;
		}

		// ---- scene bookkeeping ----

		internal static void Register(GameObject go) { objects.Add(go); }

		static bool InScene(GameObject go) { return go && !go.transform.root.gameObject.asset; }

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (var go in objects.ToArray()) if (InScene(go)) yield return go;
		}

		internal static IEnumerable<Object> SceneObjectsOfType(Type type)
		{
			foreach (var go in SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type == typeof(GameObject)) { yield return go; continue; }
				foreach (var c in go.components.ToArray()) if (type.IsInstanceOfType(c)) yield return c;
			}
		}

		internal static Component[] ToArray(List<Component> found, Type type)
		{
			var array = (Component[])Array.CreateInstance(typeof(Component).IsAssignableFrom(type) ? type : typeof(Component), found.Count);
			for (int i = 0; i < found.Count; i++) array[i] = found[i];
			return array;
		}

		internal static Type FindType(string name)
		{
			if (types.TryGetValue(name, out var type)) return type;
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(name);
				if (type != null) break;
			}
			return types[name] = type;
		}

		internal static void Added(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb && building == 0 && InScene(c.gameObject) && c.gameObject.activeInHierarchy) Awake(mb);
		}

		static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake", null, false);
			if (mb && mb.enabled) Call(mb, "OnEnable", null, false);
		}

		internal static void Activated(GameObject go)
		{
			if (building > 0 || !InScene(go) || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (!mb) continue;
				if (!mb.awoken) Awake(mb);
				else if (mb.enabled) Call(mb, "OnEnable", null, false);
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Activated(child.gameObject);
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (!mb || !mb.awoken) continue;
				StopCoroutines(mb, null);
				if (mb.enabled) Call(mb, "OnDisable", null, false);
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Deactivated(child.gameObject);
		}

		static void Each(Action<MonoBehaviour> action)
		{
			foreach (var go in SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.components.ToArray())
				{
					var mb = c as MonoBehaviour;
					if (mb && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy) action(mb);
				}
			}
		}

		internal static void QueueDestroy(Object obj, float time) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, time)); }

		static void RunDestroyQueue()
		{
			foreach (var pair in destroyQueue.ToArray())
			{
				if (pair.Value > Time.time) continue;
				destroyQueue.Remove(pair);
				DestroyNow(pair.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			var go = obj as GameObject;
			if (go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToArray()) DestroyComponent(c);
				go.transform.SetParentRaw(null);
				objects.Remove(go);
				go.m_Destroyed = true;
				return;
			}
			var comp = obj as Component;
			if (comp)
			{
				// Destroying a Transform is silently ignored here, whereas Unity ignores it but
				// also logs an error.
				if (comp is Transform) return;
				DestroyComponent(comp);
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb && mb.awoken)
			{
				if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable", null, false);
				Call(mb, "OnDestroy", null, false);
			}
			if (mb) { StopCoroutines(mb, null); CancelInvoke(mb, null); }
			c.m_Destroyed = true;
		}

		// ---- levels ----

		internal static void LoadLevel(string name) { pendingLevel = name; }

		internal static AsyncOperation LoadLevelAdditive(string name)
		{
			pendingAdditive = new AsyncOperation { levelName = name };
			return pendingAdditive;
		}

		static void LoadPendingLevel()
		{
			if (pendingLevel != null)
			{
				var name = pendingLevel;
				pendingLevel = null;
				foreach (var go in SceneObjects().ToArray())
					if (go.transform.parent == null && !go.persistent) DestroyNow(go);
				Application.loadedLevelName = name;
				Console.WriteLine("[engine] level loaded: " + name);
				Build(() => { if (LevelBuilder != null) LevelBuilder(name); });
			}
			if (pendingAdditive != null)
			{
				var op = pendingAdditive;
				pendingAdditive = null;
				Console.WriteLine("[engine] level added: " + op.levelName);
				Build(() => { if (LevelBuilder != null) LevelBuilder(op.levelName); });
				op.isDone = true;
			}
		}

		// ---- messages ----

		static MethodInfo[] Methods(Type type, string name)
		{
			var key = type.FullName + "::" + name;
			if (methods.TryGetValue(key, out var found)) return found;
			var list = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition() && SameParameters(x, m))) list.Add(m);
			return methods[key] = list.ToArray();
		}

		static bool SameParameters(MethodInfo a, MethodInfo b)
		{
			return a.GetParameters().Select(p => p.ParameterType).SequenceEqual(b.GetParameters().Select(p => p.ParameterType));
		}

		/// <summary>Calls a message by name; an IEnumerator result runs as a coroutine. False when there is no such method.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object value, bool hasValue)
		{
			var all = Methods(mb.GetType(), name);
			if (all.Length == 0) return false;
			MethodInfo method = null;
			if (hasValue) method = all.FirstOrDefault(m => m.GetParameters().Length == 1 && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
			if (method == null) method = all.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null) return false;
			object result = null;
			Guard(() => result = method.Invoke(mb, method.GetParameters().Length == 1 ? new[] { value } : null));
			var routine = result as IEnumerator;
			if (routine != null && mb) StartCoroutine(mb, routine, null);
			return true;
		}

		internal static object Invoke(MonoBehaviour mb, string name, object value, bool hasValue)
		{
			var all = Methods(mb.GetType(), name);
			var method = all.FirstOrDefault(m => m.GetParameters().Length == (hasValue ? 1 : 0));
			if (method == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return null; }
			object result = null;
			Guard(() => result = method.Invoke(mb, hasValue ? new[] { value } : null));
			return result;
		}

		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				errors.Add(e);
				Console.WriteLine("Error: " + e);
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
		{
			invokes.Add(new Invocation { target = mb, method = method, time = Time.time + delay, repeat = repeat, frame = frameCount });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.target == (object)mb && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (var i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.frame >= frameCount || i.time > Time.time) continue;
				if (!i.target) { invokes.Remove(i); continue; }
				if (i.repeat >= 0f) { i.time += Math.Max(i.repeat, 1e-6f); i.frame = frameCount; }
				else invokes.Remove(i);
				if (i.repeat >= 0f && (!i.target.enabled || !i.target.gameObject.activeInHierarchy)) continue;
				Invoke(i.target, i.method, null, false);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			var co = new Coroutine { owner = mb, routine = routine, methodName = methodName };
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, string methodName)
		{
			foreach (var co in coroutines.ToArray())
				if (co.owner == (object)mb && (methodName == null || co.methodName == methodName)) { co.done = true; coroutines.Remove(co); }
		}

		static void Step(Coroutine co)
		{
			bool more = false;
			Guard(() => more = co.routine.MoveNext());
			if (!more || co.done) { co.done = true; coroutines.Remove(co); return; }
			var wait = co.routine.Current;
			var nested = wait as IEnumerator;
			if (nested != null) wait = StartCoroutine(co.owner, nested, null);
			var seconds = wait as WaitForSeconds;
			if (seconds != null) co.resumeTime = Time.time + seconds.seconds;
			co.waitingOn = wait;
			co.stepFrame = frameCount;
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			var wait = co.waitingOn;
			if (wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || co.stepFrame >= frameCount) return false;
			if (wait is WaitForSeconds) return Time.time >= co.resumeTime;
			if (wait is Coroutine) return ((Coroutine)wait).done;
			if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
			if (wait is WWW) return ((WWW)wait).isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.done || !coroutines.Contains(co)) continue;
				if (!co.owner) { co.done = true; coroutines.Remove(co); continue; }
				if (Ready(co, endOfFrame)) Step(co);
			}
		}
	}
}
