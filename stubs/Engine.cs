// Stand-in for the Unity engine's object model and frame loop (UnityEngine): objects, components,
// the script life cycle, Invoke, coroutines, prefabs, scene loading, and the host calls that the
// start and the tests use in place of the engine's player. Unity itself does not run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be copied in this stub: a component passed here casts to null
			// and the copy fails. Unity instead copies the component's object and returns the
			// matching component.
			return Host.Clone(original as GameObject) as T;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Host.Clone(original as GameObject);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T;
		}

		public static void Destroy(Object obj)
		{
			// Only GameObjects are queued, so destroying a component does nothing in this stub,
			// while Unity removes that component.
			if (obj is GameObject go && !go.destroyed && !Host.toDestroy.Contains(go)) Host.toDestroy.Add(go);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			if (obj is GameObject go) go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true, prefab, kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.scene.Add(this);
		}

		public bool activeSelf { get { return selfActive; } }

		public bool activeInHierarchy
		{
			get { return selfActive && !prefab && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool was = activeInHierarchy;
			selfActive = value;
			if (Host.building) return;
			if (!was && activeInHierarchy) Host.Activate(this);
			else if (was && !activeInHierarchy) Host.Deactivate(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (!Host.building && activeInHierarchy && c is MonoBehaviour b) Host.Wake(b);
			return c;
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every script of this object; a method
		/// with no parameter ignores the value.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			// A method name that no component defines is passed over silently in this stub, while
			// Unity by default logs an error when a message has no receiver.
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Host.Find(c.GetType(), methodName);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				m.Invoke(c, ps.Length == 0 ? null : new[] { value is IConvertible && ps[0].ParameterType.IsPrimitive ? Convert.ChangeType(value, ps[0].ParameterType) : value });
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation;

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 position
		{
			// World position is just the sum of the parents' positions; Unity also applies the
			// parents' rotation and scale, which this stub ignores.
			get { return _parent is null ? local : _parent.position + local; }
			set { local = _parent is null ? value : value - _parent.position; }
		}

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				if (!(_parent is null)) _parent.children.Remove(this);
				_parent = value;
				if (!(value is null)) value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public T GetComponentInChildren<T>()
		{
			if (!gameObject.activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in children)
			{
				T found = child.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool stopped;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started, enabledNow;

		public void Invoke(string methodName, float time) { Host.AddTimer(Time.time + time, this, methodName, -1, null); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddTimer(Time.time + time, this, methodName, repeatRate, null); }
		public void CancelInvoke(string methodName) { Host.timers.RemoveAll(t => t.owner == this && t.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Host.Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Host.Find(GetType(), methodName).Invoke(this, null));
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.stopped = true;
		}
	}

	/// <summary>The engine's player loop, driven by the start and the tests.</summary>
	public static class Host
	{
		internal class Timer
		{
			public float due, repeat;
			public long order;
			public MonoBehaviour owner;
			public string method;
			public Coroutine routine;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Coroutine> nextFrame = new List<Coroutine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static long order;
		internal static bool building;
		internal static string pendingScene;

		/// <summary>Every object in the scene, active or not.</summary>
		public static IEnumerable<GameObject> Objects { get { return scene; } }

		/// <summary>The name of the scene built last.</summary>
		public static string SceneName { get; private set; }

		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		/// <summary>Empties the scene, time, input and pending calls.</summary>
		public static void Reset()
		{
			foreach (GameObject go in scene)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			scene.Clear(); toDestroy.Clear(); timers.Clear(); nextFrame.Clear();
			DG.Tweening.DOTween.active.Clear();
			Time.time = 0; Time.deltaTime = 0;
			Input.Clear();
			pendingScene = null; SceneName = null;
		}

		/// <summary>Takes an object and its children out of the scene: it is kept as a prefab.</summary>
		public static GameObject AsPrefab(GameObject go)
		{
			go.prefab = true;
			scene.Remove(go);
			foreach (Transform child in go.transform.children) AsPrefab(child.gameObject);
			return go;
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the named scene.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in scene.ToArray())
				if (go.transform.parent is null && !go.kept) DestroyNow(go);
			building = true;
			int first = scene.Count;
			try { builders[name](); }
			finally { building = false; }
			SceneName = name;
			foreach (GameObject go in scene.Skip(first).Where(g => g.transform.parent is null).ToArray())
				if (go.activeInHierarchy) Activate(go);
		}

		/// <summary>Runs one frame of the given length in seconds.</summary>
		public static void Frame(float seconds)
		{
			float end = Time.time + seconds;
			Time.deltaTime = seconds;
			Time.time = end;
			foreach (MonoBehaviour b in Live().Where(b => !b.started).ToArray())
				if (Alive(b) && !b.started) { b.started = true; Run(b, "Start"); }
			// Only Start and Update are called each frame; this stub never calls FixedUpdate or
			// LateUpdate, which Unity also calls.
			foreach (MonoBehaviour b in Live().Where(b => b.started).ToArray())
				if (Alive(b)) Call(b, "Update");
			RunTimers(end);
			Time.time = end;
			Coroutine[] waiting = nextFrame.ToArray();
			nextFrame.Clear();
			foreach (Coroutine c in waiting) Step(c);
			DG.Tweening.DOTween.Step(seconds);
			foreach (GameObject go in toDestroy.ToArray()) DestroyNow(go);
			toDestroy.Clear();
			Input.Clear();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		/// <summary>Runs frames of at most step seconds until the given time has passed.</summary>
		public static void Wait(float seconds, float step = 0.05f)
		{
			for (float left = seconds; left > 1e-4f; left -= step) Frame(Math.Min(step, left));
		}

		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }
		public static void Quit() { Broadcast("OnApplicationQuit"); }

		/// <summary>Mouse button 0 goes down at a screen point for the next frame.</summary>
		public static void Tap(float x, float y) { Input.mouseDown = true; Input.mousePosition = new Vector3(x, y, 0); }
		/// <summary>A key is held for the next frame.</summary>
		public static void Press(KeyCode key) { Input.keys.Add(key); }

		static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour b in Live().ToArray())
				if (Alive(b)) Call(b, message, args);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabledNow);
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.enabledNow && b.gameObject.activeInHierarchy; }

		internal static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
			return methods[(type, name)] = found;
		}

		internal static object Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		static void Run(MonoBehaviour b, string name)
		{
			if (Call(b, name) is IEnumerator routine) b.StartCoroutine(routine);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Run(b, "Awake"); }
			if (!b.enabledNow && !b.destroyed && b.gameObject.activeInHierarchy) { b.enabledNow = true; Call(b, "OnEnable"); }
		}

		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Wake(b);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.selfActive) Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				if (b.enabledNow)
				{
					b.enabledNow = false;
					StopAll(b);
					Call(b, "OnDisable");
				}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.selfActive) Deactivate(child.gameObject);
		}

		static void StopAll(MonoBehaviour b)
		{
			foreach (Timer t in timers.Where(t => t.routine != null && t.owner == b)) t.routine.stopped = true;
			foreach (Coroutine c in nextFrame.Where(c => c.owner == b)) c.stopped = true;
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Deactivate(go);
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
				if (b.awoken) Call(b, "OnDestroy");
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			timers.RemoveAll(t => t.owner != null && t.owner.gameObject == go);
			scene.Remove(go);
			if (!(go.transform.parent is null)) go.transform.parent.children.Remove(go.transform);
		}

		internal static void AddTimer(float due, MonoBehaviour owner, string method, float repeat, Coroutine routine)
		{
			timers.Add(new Timer { due = due, order = order++, owner = owner, method = method, repeat = repeat, routine = routine });
		}

		/// <summary>Fires every Invoke and WaitForSeconds due by the end of the frame, in time order.</summary>
		static void RunTimers(float end)
		{
			while (true)
			{
				Timer next = null;
				foreach (Timer t in timers)
					if (t.due <= end && (next == null || t.due < next.due || (t.due == next.due && t.order < next.order))) next = t;
				if (next == null) return;
				timers.Remove(next);
				Time.time = next.due;
				if (next.routine != null) { Step(next.routine); continue; }
				if (next.owner.destroyed) continue;
				if (next.repeat >= 0) AddTimer(next.due + next.repeat, next.owner, next.method, next.repeat, null);
				Call(next.owner, next.method);
			}
		}

		internal static void Step(Coroutine c)
		{
			if (c.stopped || c.owner.destroyed) return;
			if (!c.routine.MoveNext()) { c.stopped = true; return; }
			if (c.stopped) return;
			if (c.routine.Current is WaitForSeconds w) AddTimer(Time.time + w.seconds, c.owner, null, -1, c);
			else nextFrame.Add(c);
		}

		/// <summary>
		/// Copies an object with its children and components into the scene. Public fields (and the
		/// stand-ins' own state) are copied as Unity serializes them; references into the copied
		/// hierarchy point at the copies.
		/// </summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = CopyTree(original, map);
			root.name = original.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			if (!building) Activate(root);
			return root;
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer, selfActive = src.selfActive };
			go.transform.localPosition = src.transform.localPosition;
			go.transform.rotation = src.transform.rotation;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components.Where(c => !(c is Transform)))
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children)
				CopyTree(child.gameObject, map).transform.parent = go.transform;
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			Assembly engine = typeof(Object).Assembly;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || t.Assembly == engine) && Serialized(f.FieldType))
						f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static bool Serialized(Type t)
		{
			if (t.IsArray) return Serialized(t.GetElementType());
			// Lists and plain serializable classes are not copied in this stub, so a copy keeps
			// its own initial value, while Unity copies them along with arrays.
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Namespace == "UnityEngine");
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			return value is Object o && map.TryGetValue(o, out object mapped) ? mapped : value;
		}
	}
}
