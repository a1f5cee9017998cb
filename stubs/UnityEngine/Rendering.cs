// Stand-in for UnityEngine's camera, renderer, material, texture, audio and collider types; the engine is absent here.
using System;

namespace UnityEngine {
	/// <summary>
	/// Imitates Unity's camera, rendering, audio and collider types with plain properties. Screen
	/// rays and projections come from the Screen size and the camera's transform, and ray hits are
	/// solved analytically in each box or capsule collider's local space.
	/// </summary>
	public class Camera : Behaviour {
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public int cullingMask { get; set; } = -1;
		/// <summary>
		/// Always derived from the Screen size and read-only, unlike Unity, where aspect can also
		/// be set.
		/// </summary>
		public float aspect => Screen.width / (float)Screen.height;

		public static Camera main {
			get {
				foreach (var g in Engine.objects)
					if (g.InScene && g.tag == "MainCamera" && g.GetComponent(typeof(Camera)) is Camera c && c.enabled) return c;
				return null;
			}
		}

		float TanHalf => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);

		public Ray ScreenPointToRay(Vector3 p) {
			Quaternion r = transform.rotation;
			float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
			if (orthographic) {
				var l = new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, nearClipPlane);
				return new Ray(transform.position + r * l, r * Vector3.forward);
			}
			var d = new Vector3(nx * TanHalf * aspect, ny * TanHalf, 1);
			return new Ray(transform.position + r * (d * nearClipPlane), r * d);
		}

		public Vector3 WorldToScreenPoint(Vector3 w) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float hx = orthographic ? orthographicSize * aspect : l.z * TanHalf * aspect, hy = orthographic ? orthographicSize : l.z * TanHalf;
			return new Vector3((l.x / hx + 1) / 2 * Screen.width, (l.y / hy + 1) / 2 * Screen.height, l.z);
		}
	}

	public class Renderer : Component {
		internal Material mat;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// material and sharedMaterial return the same object, created with a Diffuse shader on
		/// first read, unlike Unity, where material returns a per-renderer copy.
		/// </summary>
		public Material material { get => mat ??= new Material(Shader.Find("Diffuse")); set => mat = value; }
		public Material sharedMaterial { get => material; set => mat = value; }
	}
	public class MeshRenderer : Renderer {}

	public class Material : Object {
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) {
			name = source.name; shader = source.shader; mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; color = source.color;
		}
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public Color color { get; set; } = Color.white;
	}

	public class Shader : Object {
		Shader() {}
		/// <summary>
		/// Any name gives a new shader, unlike Unity, which returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Texture : Object {
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}
	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIElement : Behaviour {}
	public class GUITexture : GUIElement {
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
		public Color color { get; set; } = Color.gray;
	}

	public class AudioClip : Object {
		/// <summary>
		/// Settable with a one-second default, unlike Unity, where length is read-only and taken
		/// from the clip data.
		/// </summary>
		public float length { get; set; } = 1f;
	}

	public class AudioSource : Behaviour {
		bool playing;
		double start;
		public AudioClip clip { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying => playing && clip != null && enabled && gameObject.InScene && (loop || Time.now - start < clip.length);
		public void Play() { playing = true; start = Time.now; }
		public void Stop() { playing = false; }
	}

	public class Collider : Component {
		public bool enabled { get; set; } = true;

		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = default;
			if (Degenerate(transform.lossyScale)) return false;
			Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			float t = Hit(o, d);
			if (t < 0 || t > maxDistance) return false;
			hit = new RaycastHit { point = ray.GetPoint(t), distance = t, collider = this };
			return true;
		}
		// Distance along the ray to the entry point in local space (d is the local image of a unit world step), or -1.
		internal virtual float Hit(Vector3 o, Vector3 d) => -1;
		// A shape scaled down to a line or a point has nothing left to hit.
		internal virtual bool Degenerate(Vector3 s) => (s.x == 0 ? 1 : 0) + (s.y == 0 ? 1 : 0) + (s.z == 0 ? 1 : 0) >= 2;
		internal static float C(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
	}

	public class BoxCollider : Collider {
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override float Hit(Vector3 o, Vector3 d) {
			Vector3 min = center - size / 2, max = center + size / 2;
			double near = double.NegativeInfinity, far = double.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				double oi = C(o, i), di = C(d, i), lo = C(min, i), hi = C(max, i);
				if (Math.Abs(di) < 1e-12) { if (oi < lo || oi > hi) return -1; continue; }
				double a = (lo - oi) / di, b = (hi - oi) / di;
				if (a > b) (a, b) = (b, a);
				near = Math.Max(near, a);
				far = Math.Min(far, b);
				if (near > far) return -1;
			}
			return near >= 0 ? (float)near : -1;
		}
	}

	public class CapsuleCollider : Collider {
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;

		internal override bool Degenerate(Vector3 s) {
			float a = C(s, (direction + 1) % 3), b = C(s, (direction + 2) % 3);
			return a == 0 && b == 0;
		}

		internal override float Hit(Vector3 o, Vector3 d) {
			Vector3 axis = direction == 0 ? Vector3.right : direction == 2 ? Vector3.forward : Vector3.up;
			float half = Math.Max(height / 2 - radius, 0);
			Vector3 a = center - axis * half, b = center + axis * half, m = o - a;
			// The side of the cylinder between the two cap centres.
			Vector3 dp = d - axis * Vector3.Dot(d, axis), mp = m - axis * Vector3.Dot(m, axis);
			float best = -1, t = Enter(dp.sqrMagnitude, 2 * Vector3.Dot(dp, mp), mp.sqrMagnitude - radius * radius);
			if (t >= 0) { float s = Vector3.Dot(m + d * t, axis); if (s >= 0 && s <= 2 * half) best = t; }
			foreach (var c in new[] { a, b }) {
				Vector3 k = o - c;
				t = Enter(d.sqrMagnitude, 2 * Vector3.Dot(k, d), k.sqrMagnitude - radius * radius);
				if (t >= 0 && (best < 0 || t < best)) best = t;
			}
			return best;
		}
		// Smaller root of A t^2 + B t + C = 0 when the ray enters from outside, else -1.
		static float Enter(double A, double B, double C) {
			if (A < 1e-12) return -1;
			double disc = B * B - 4 * A * C;
			if (disc < 0) return -1;
			double t = (-B - Math.Sqrt(disc)) / (2 * A);
			return t >= 0 ? (float)t : -1;
		}
	}
}
