// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, coroutine types); the engine is absent here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Imitates Unity's object model on top of a shared Engine. Game objects register in
	/// Engine.objects when created, and components find their owner through Engine.constructing
	/// while AddComponent builds them. Liveness, activation changes, messages, coroutines and
	/// destruction all go through Engine calls, while the Transform keeps the parent and child
	/// links that activation and lookups walk.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		static int nextId;
		readonly int id = ++nextId;
		string objName;
		internal bool dead;

		public virtual string name { get => objName; set => objName = value; }
		public int GetInstanceID() => id;

		static bool Compare(Object a, Object b) {
			bool an = (object)a == null || a.dead, bn = (object)b == null || b.dead;
			if ((object)a == null || (object)b == null) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator ==(Object a, Object b) => Compare(a, b);
		public static bool operator !=(Object a, Object b) => !Compare(a, b);
		public static implicit operator bool(Object o) => (object)o != null && !o.dead;
		public override bool Equals(object o) => o is Object u ? Compare(this, u) : o == null && dead;
		public override int GetHashCode() => id;
		public override string ToString() => $"{name} ({GetType().FullName})";

		public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }
		public static Object Instantiate(Object original) => Engine.Instantiate(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position, rotation);
		internal Object CloneAsset() { var o = (Object)MemberwiseClone(); o.objName += "(Clone)"; return o; }

		public static Object[] FindObjectsOfType(Type type) {
			var found = new List<object>();
			foreach (var g in Engine.objects)
				if (g.InScene) {
					if (type.IsInstanceOfType(g)) found.Add(g);
					else found.AddRange(g.components.Where(c => !c.dead && type.IsInstanceOfType(c)));
				}
			var a = System.Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g != null) g.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, prefab, keep;
		readonly Transform trans;

		public GameObject() : this("New Game Object") {}
		public GameObject(string name, params Type[] components) {
			this.name = name;
			Engine.objects.Add(this);
			trans = (Transform)AddComponent(typeof(Transform));
			foreach (var t in components) AddComponent(t);
		}

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform => trans;
		public GameObject gameObject => this;
		public Renderer renderer => GetComponent(typeof(Renderer)) as Renderer;
		public Collider collider => GetComponent(typeof(Collider)) as Collider;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (trans?.parent == null || trans.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		internal bool InScene => !dead && !prefab && activeInHierarchy;

		public void SetActive(bool value) {
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		public Component AddComponent(Type type) {
			var prev = Engine.constructing;
			Engine.constructing = this;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); } finally { Engine.constructing = prev; }
			c.owner = this;
			components.Add(c);
			if (!Engine.building && Engine.hold == 0 && InScene) Engine.Wake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.dead && type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.dead && c.GetType().Name == type);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component[] GetComponents(Type type) => components.Where(c => !c.dead && type.IsInstanceOfType(c)).ToArray();
		public Component GetComponentInChildren(Type type) {
			if (!activeInHierarchy) return null;
			var c = GetComponent(type);
			for (int i = 0; c == null && i < trans.childCount; i++) c = trans.GetChild(i).gameObject.GetComponentInChildren(type);
			return c;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"SendMessage {methodName} has no receiver!");
		}
		public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string methodName, object value) => BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) {
			if (!Broadcast(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"BroadcastMessage {methodName} has no receiver!");
		}
		static bool Broadcast(GameObject g, string methodName, object value) {
			bool any = Engine.Send(g, methodName, value);
			foreach (var t in g.trans.children.ToArray())
				if (t.gameObject.activeInHierarchy) any |= Broadcast(t.gameObject, methodName, value);
			return any;
		}

		/// <summary>
		/// Only a leading slash is handled specially, and the rest is compared with whole names, so
		/// "A/B" matches only an object literally named that, unlike Unity, which walks "A/B" as a
		/// hierarchy path.
		/// </summary>
		public static GameObject Find(string name) {
			bool root = name.StartsWith("/");
			if (root) name = name.Substring(1);
			return Engine.objects.FirstOrDefault(g => g.InScene && g.name == name && (!root || g.trans.parent == null));
		}
		/// <summary>
		/// An undefined tag here simply finds nothing, unlike Unity, which throws for a tag that is
		/// not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.InScene && g.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.InScene && g.tag == tag).ToArray();
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool woken, live, started;

		public Component() { owner = Engine.constructing; }
		public GameObject gameObject => owner;
		public Transform transform => owner?.transform;
		public Renderer renderer => owner?.renderer;
		public Collider collider => owner?.collider;
		public override string name { get => owner?.name; set { if (owner != null) owner.name = value; } }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public Component GetComponent(string type) => owner.GetComponent(type);
		public T GetComponent<T>() => owner.GetComponent<T>();
		public Component[] GetComponents(Type type) => owner.GetComponents(type);
		public Component GetComponentInChildren(Type type) => owner.GetComponentInChildren(type);
		public void SendMessage(string methodName) => owner.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => owner.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => owner.SendMessage(methodName, value, options);
		public void BroadcastMessage(string methodName) => owner.BroadcastMessage(methodName);
		public void BroadcastMessage(string methodName, object value) => owner.BroadcastMessage(methodName, value);
		public void BroadcastMessage(string methodName, SendMessageOptions options) => owner.BroadcastMessage(methodName, options);
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => owner.BroadcastMessage(methodName, value, options);
		internal virtual bool IsEnabled => true;
	}

	public class Behaviour : Component {
		internal bool on = true;
		public bool enabled {
			get => on;
			set { if (on == value) return; on = value; Engine.Refresh(this); }
		}
		internal override bool IsEnabled => on;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopAllCoroutines() => Engine.StopCoroutines(this);
		public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time));
		IEnumerator InvokeLater(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName, null, false);
		}
		public static void print(object message) => Debug.Log(message);
	}

	public class YieldInstruction {}
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal double until;
		internal int stepFrame;
		internal bool done, stopped;
		internal Coroutine parent;
	}
	public class AsyncOperation : YieldInstruction {
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress jumps from 0 to 1 when the operation finishes, unlike Unity, which reports
		/// fractional progress while it runs.
		/// </summary>
		public float progress => isDone ? 1f : 0f;
	}

	public class Transform : Component {
		Vector3 pos, scale = Vector3.one;
		Quaternion rot = Quaternion.identity;
		Transform up_;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => pos; set => pos = value; }
		public Quaternion localRotation { get => rot; set => rot = value; }
		public Vector3 localScale { get => scale; set => scale = value; }
		public Vector3 localEulerAngles { get => rot.eulerAngles; set => rot = Quaternion.Euler(value); }

		public Vector3 position {
			get => up_ == null ? pos : up_.TransformPoint(pos);
			set => pos = up_ == null ? value : up_.InverseTransformPoint(value);
		}
		public Quaternion rotation {
			get => up_ == null ? rot : up_.rotation * rot;
			set => rot = up_ == null ? value : Quaternion.Inverse(up_.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => up_ == null ? scale : Vector3.Scale(up_.lossyScale, scale);
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 forward => rotation * Vector3.forward;

		public Transform parent {
			get => up_;
			set {
				if (value == up_) return;
				for (var t = value; t != null; t = t.up_) if (t == this) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				bool was = owner != null && owner.activeInHierarchy;
				SetParentRaw(value);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				scale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
				if (owner != null && was != owner.activeInHierarchy) Engine.ActiveChanged(owner, !was);
			}
		}
		static float Div(float a, float b) => b == 0 ? a : a / b;
		internal void SetParentRaw(Transform p) {
			up_?.children.Remove(this);
			up_ = p;
			p?.children.Add(this);
		}
		public Transform root => up_ == null ? this : up_.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform Find(string name) {
			Transform t = this;
			foreach (var part in name.Split('/')) {
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 l = pos + rot * Vector3.Scale(scale, p);
			return up_ == null ? l : up_.TransformPoint(l);
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 l = Quaternion.Inverse(rot) * ((up_ == null ? p : up_.InverseTransformPoint(p)) - pos);
			return new Vector3(Div(l.x, scale.x), Div(l.y, scale.y), Div(l.z, scale.z));
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Translate(Vector3 v) => position += TransformDirection(v);
		public void Rotate(Vector3 axis, float angle) => rot = rot * Quaternion.AngleAxis(angle, axis);
	}
}
