// Stand-in for the engine's player loop (not Unity API): the driver the host and tests use to build scenes, run frames and feed input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static GameObject constructing;
		internal static bool building, inFrame, quitRequested, quitCancelled;
		internal static int hold;
		internal static string pendingLoad;
		internal static AsyncOperation pendingOp;
		internal static System.Random rng = new System.Random();

		public static int placeholderWidth = 100, placeholderHeight = 100;
		public static int? seed;
		public static string typed;
		public static List<GuiRecord> gui = new List<GuiRecord>();
		public static bool quit;
		public static string prefsPath = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("VEGETABLE_PREFS"))
			? "vegetable.prefs" : Environment.GetEnvironmentVariable("VEGETABLE_PREFS");

		public static IEnumerable<GameObject> Objects => objects.Where(g => !g.dead && !g.prefab).ToList();

		public static void SetScreen(int width, int height) { Screen.w = width; Screen.h = height; }
		public static void SetMouse(Vector3 position, bool pressed) => Input.SetMouse(position, pressed);
		public static void HoldKey(string key) => Input.HoldKey(key);
		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		public static void LoadScene(string name) {
			if (!scenes.TryGetValue(name, out var build)) { Debug.LogError($"Scene '{name}' is not registered"); return; }
			foreach (var g in objects.ToArray())
				if (!g.dead && !g.prefab && !g.keep && g.transform.parent == null) DestroyNow(g);
			Time.sinceLoad = 0;
			BeginBuild();
			try { build(); } finally { EndBuild(); }
		}

		public static void BeginBuild() => building = true;

		public static void EndBuild() {
			building = false;
			foreach (var g in objects.ToArray()) WakeObject(g);
		}

		public static GameObject MakePrefab(GameObject o) {
			o.prefab = true;
			foreach (var c in o.components.ToArray()) Refresh(c);
			StopCoroutines(o);
			foreach (Transform t in o.transform.children.ToArray()) MakePrefab(t.gameObject);
			return o;
		}

		public static void Reset() {
			foreach (var g in objects) { g.dead = true; g.components.ForEach(c => c.dead = true); }
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear();
			pendingLoad = null; pendingOp = null; quitRequested = quitCancelled = quit = building = inFrame = false;
			hold = 0; typed = null; gui = new List<GuiRecord>();
			Time.now = Time.sinceLoad = 0; Time.delta = 0; Time.frames = 0;
			Input.Reset(); GUI.Reset(); Resources.cache.Clear();
			PlayerPrefs.loadedPath = null;
			Application.targetFrameRate = -1;
			Application.backgroundLoadingPriority = ThreadPriority.Normal;
			iPhoneSettings.screenCanDarken = true;
			rng = seed.HasValue ? new System.Random(seed.Value) : new System.Random();
		}

		public static void Frame() {
			inFrame = true;
			try {
				if (pendingLoad != null) {
					string name = pendingLoad; var op = pendingOp;
					pendingLoad = null; pendingOp = null;
					LoadScene(name);
					if (op != null) op.isDone = true;
				}
				// Each frame advances time by a fixed step, 1/30 s unless targetFrameRate is
				// positive (at 60 it is about 0.0167 s), unlike Unity, which measures the real
				// time between frames.
				Time.delta = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
				Time.now += Time.delta; Time.sinceLoad += Time.delta; Time.frames++;
				Input.NextFrame();
				GUI.PickTarget(gui);
				// Only OnMouseDown is sent, once on the press frame, to the nearest collider hit
				// within the far clip plane; Unity also sends OnMouseUp, OnMouseEnter, OnMouseDrag
				// and its other mouse messages.
				if (Input.GetMouseButtonDown(0)) MouseDown();
				var list = Behaviours();
				foreach (var b in list) if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
				foreach (var b in list) if (b.live && b.started) Call(b, "Update");
				RunCoroutines();
				gui = new List<GuiRecord>();
				// OnGUI runs once per frame for each live behaviour here, while Unity calls it
				// once for each GUI event, such as layout, repaint and input, so often several
				// times a frame.
				foreach (var b in Behaviours())
					if (b.live && b.started && Find(b.GetType(), "OnGUI", false) != null) {
						GUI.depth = 0;
						GUI.color = Color.white;
						Call(b, "OnGUI");
					}
				while (destroyQueue.Count > 0) {
					var q = destroyQueue.ToArray();
					destroyQueue.Clear();
					foreach (var o in q) DestroyNow(o);
				}
			} finally { inFrame = false; }
			if (quitRequested) HandleQuit();
		}

		static List<MonoBehaviour> Behaviours() {
			var l = new List<MonoBehaviour>();
			foreach (var g in objects)
				if (g.InScene) foreach (var c in g.components) if (c is MonoBehaviour m && m.live) l.Add(m);
			return l;
		}

		static void MouseDown() {
			var cam = Camera.main;
			if (cam == null) return;
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			GameObject best = null;
			float bestDistance = cam.farClipPlane;
			foreach (var g in objects)
				if (g.InScene && (cam.cullingMask & (1 << g.layer)) != 0)
					foreach (var c in g.components)
						if (c is Collider col && !col.dead && col.enabled && col.Raycast(ray, out var hit, bestDistance) && hit.distance < bestDistance) {
							best = g;
							bestDistance = hit.distance;
						}
			if (best != null) best.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
		}

		internal static void RequestQuit() {
			quitRequested = true;
			if (!inFrame) HandleQuit();
		}

		static void HandleQuit() {
			quitRequested = quitCancelled = false;
			foreach (var g in objects.ToArray())
				if (g.InScene) foreach (var c in g.components.ToArray()) if (!c.dead) Call(c, "OnApplicationQuit");
			if (!quitCancelled) quit = true;
			quitCancelled = false;
		}

		// ---- Lifecycle ----

		static void WakeObject(GameObject g) {
			foreach (var c in g.components.ToArray())
				if (!c.woken && !c.dead && g.InScene) Wake(c);
		}

		static void WakeTree(GameObject g) {
			if (!g.InScene) return;
			WakeObject(g);
			foreach (var t in g.transform.children.ToArray()) WakeTree(t.gameObject);
		}

		internal static void Wake(Component c) {
			c.woken = true;
			Call(c, "Awake");
			Call(c, "Main");
			Refresh(c);
		}

		// Delivers OnEnable/OnDisable when a woken component's "enabled and active" state changed.
		internal static void Refresh(Component c) {
			bool on = c.woken && !c.dead && c.IsEnabled && c.owner != null && c.owner.InScene;
			if (on == c.live) return;
			c.live = on;
			Call(c, on ? "OnEnable" : "OnDisable");
		}

		internal static void ActiveChanged(GameObject g, bool on) {
			foreach (var c in g.components.ToArray()) {
				if (on && !c.woken && !building && hold == 0 && g.InScene) Wake(c);
				else Refresh(c);
			}
			if (!on) StopCoroutines(g);
			foreach (var t in g.transform.children.ToArray())
				if (t.gameObject.activeSelf) ActiveChanged(t.gameObject, on);
		}

		static void DestroyNow(Object o) {
			if (o.dead) return;
			if (o is GameObject g) {
				foreach (var c in g.components.ToArray()) DestroyComponent(c);
				foreach (var t in g.transform.children.ToArray()) DestroyNow(t.gameObject);
				g.transform.SetParentRaw(null);
				g.dead = true;
				objects.Remove(g);
			} else if (o is Component c) {
				if (!(c is Transform)) DestroyComponent(c);
			} else o.dead = true;
		}

		static void DestroyComponent(Component c) {
			if (c.dead) return;
			if (c.live) { c.live = false; Call(c, "OnDisable"); }
			if (c.woken) Call(c, "OnDestroy");
			if (c is MonoBehaviour m) StopCoroutines(m);
			c.dead = true;
			if (!(c is Transform)) c.owner.components.Remove(c);
		}

		// ---- Magic methods and messages ----

		// The most derived declaration of a parameterless (or, for messages, one-parameter) method, public or not.
		internal static MethodInfo Find(Type type, string name, bool withArg) {
			var key = (type, name, withArg);
			if (methods.TryGetValue(key, out var m)) return m;
			if (typeof(MonoBehaviour).IsAssignableFrom(type))
				for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.Where(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length <= (withArg ? 1 : 0))
						.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			return methods[key] = m;
		}

		internal static bool Call(Component c, string name) => Call(c, name, null, false);

		internal static bool Call(Component c, string name, object arg, bool withArg) {
			var m = Find(c.GetType(), name, withArg);
			if (m == null) return false;
			object result;
			try { result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (Exception ex) { Report(c, name, ex is TargetInvocationException t ? t.InnerException : ex); return true; }
			if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
			return true;
		}

		static void Report(Component c, string name, Exception ex) =>
			Console.Error.WriteLine($"Exception in {c.GetType().Name}.{name} on '{c.owner?.name}': {ex}");

		internal static bool Send(GameObject g, string name, object value) {
			bool any = false;
			foreach (var c in g.components.ToArray()) if (!c.dead) any |= Call(c, name, value, true);
			return any;
		}

		// ---- Coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			var co = new Coroutine { owner = owner, routine = routine };
			if (owner.gameObject == null || !owner.gameObject.InScene) {
				Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
				co.stopped = true;
				return co;
			}
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co) {
			while (true) {
				co.stepFrame = Time.frames;
				bool more;
				try { more = co.routine.MoveNext(); }
				catch (Exception ex) { Report(co.owner, "coroutine " + co.routine.GetType().Name, ex); more = false; }
				if (co.stopped) return;
				if (!more) {
					co.done = true;
					coroutines.Remove(co);
					if (co.parent != null && !co.parent.stopped && !co.parent.done && ReferenceEquals(co.parent.wait, co)) Step(co.parent);
					return;
				}
				object w = co.routine.Current;
				if (w is IEnumerator nested) w = StartCoroutine(co.owner, nested);
				if (w is WaitForSeconds s) co.until = Time.now + s.seconds;
				co.wait = w;
				if (w is Coroutine child) {
					if (child.done) continue;
					child.parent = co;
				}
				return;
			}
		}

		static bool Ready(Coroutine co) => co.wait switch {
			WaitForSeconds _ => Time.now >= co.until - 1e-6,
			Coroutine c => c.done,
			AsyncOperation a => a.isDone,
			_ => true
		};

		static void RunCoroutines() {
			foreach (var co in coroutines.ToArray())
				if (!co.stopped && !co.done && co.stepFrame < Time.frames && Ready(co)) Step(co);
		}

		internal static void StopCoroutines(MonoBehaviour owner) {
			foreach (var co in coroutines.Where(c => ReferenceEquals(c.owner, owner)).ToArray()) { co.stopped = true; coroutines.Remove(co); }
		}

		static void StopCoroutines(GameObject g) {
			foreach (var c in g.components) if (c is MonoBehaviour m) StopCoroutines(m);
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation) {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return original.CloneAsset();
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			GameObject copy;
			hold++;
			try {
				copy = CloneTree(src, null, map, pairs);
				copy.name = src.name + "(Clone)";
				if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
				foreach (var (a, b) in pairs) CopyState(a, b, map);
			} finally { hold--; }
			if (!building && hold == 0) WakeTree(copy);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs) {
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.self = src.self;
			Transform s = src.transform, t = g.transform;
			map[src] = g;
			map[s] = t;
			t.SetParentRaw(parent);
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			foreach (var c in src.components)
				if (!(c is Transform) && !c.dead) { var n = g.AddComponent(c.GetType()); map[c] = n; pairs.Add((c, n)); }
			foreach (var child in s.children) CloneTree(child.gameObject, t, map, pairs);
			return g;
		}

		static void CopyState(Component a, Component b, Dictionary<object, object> map) {
			if (a is Behaviour ba) ((Behaviour)b).on = ba.on;
			if (a is MonoBehaviour) {
				// Only public, writable fields without [NonSerialized] are copied; Unity's
				// Instantiate also copies private fields marked [SerializeField].
				foreach (var f in a.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(b, Map(f.GetValue(a), map));
				return;
			}
			for (var t = a.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(b, Map(f.GetValue(a), map));
			// Each copied renderer gets its own material here, whereas Unity's Instantiate leaves
			// the copy pointing at the same shared material.
			if (b is Renderer r && r.mat != null) r.mat = new Material(r.mat);
			if (b is AudioSource audio) audio.Stop();
		}

		// Unity's serialization copy: references into the copied hierarchy point at the copies, arrays and lists are
		// copied element by element, [Serializable] plain classes are cloned through their public fields.
		static object Map(object v, Dictionary<object, object> map) {
			if (v == null) return null;
			if (map.TryGetValue(v, out var m)) return m;
			if (v is Object) return v;
			Type type = v.GetType();
			if (v is System.Array arr && arr.Rank == 1) {
				var n = System.Array.CreateInstance(type.GetElementType(), arr.Length);
				map[v] = n;
				for (int i = 0; i < arr.Length; i++) n.SetValue(Map(arr.GetValue(i), map), i);
				return n;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				var n = (IList)Activator.CreateInstance(type);
				map[v] = n;
				foreach (var x in (IList)v) n.Add(Map(x, map));
				return n;
			}
			// A value Unity would not serialize, such as a dictionary, a delegate or a class
			// without [Serializable], is shared by reference between the original and the copy
			// here; Unity instead leaves such a field at the copy's own initial value.
			if (!type.IsClass || !type.IsDefined(typeof(SerializableAttribute), false) || v is Delegate || IsLibrary(type)) return v;
			object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			map[v] = copy;
			foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(copy, Map(f.GetValue(v), map));
			return copy;
		}

		static bool IsLibrary(Type t) => t.Assembly == typeof(object).Assembly || t.Assembly.GetName().Name.StartsWith("System")
			|| (t.Assembly == typeof(Object).Assembly && t.Namespace != "UnityEngine");
	}
}
