// Stand-in for UnityEngine's Input (a mouse device driven by the Engine driver); the engine is absent here.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape, Return, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public struct Touch {
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input {
		static Vector3 mouse, nextMouse;
		static bool pressed, wasPressed, nextPressed;
		static readonly HashSet<string> held = new HashSet<string>(), nextHeld = new HashSet<string>();
		static string text = "";

		internal static void SetMouse(Vector3 position, bool down) { nextMouse = position; nextPressed = down; }
		internal static void HoldKey(string key) => nextHeld.Add(key.ToLowerInvariant());

		internal static void NextFrame() {
			wasPressed = pressed;
			pressed = nextPressed;
			mouse = nextMouse;
			held.Clear();
			held.UnionWith(nextHeld);
			nextHeld.Clear();
			text = Engine.typed ?? "";
			Engine.typed = null;
		}

		internal static void Reset() {
			mouse = nextMouse = Vector3.zero;
			pressed = wasPressed = nextPressed = false;
			held.Clear();
			nextHeld.Clear();
			text = "";
		}

		static string Name(KeyCode k) => k == KeyCode.Return ? "return" : k.ToString().ToLowerInvariant();

		public static Vector3 mousePosition => mouse;
		public static bool GetMouseButton(int button) => button == 0 && pressed;
		public static bool GetMouseButtonDown(int button) => button == 0 && pressed && !wasPressed;
		public static bool GetMouseButtonUp(int button) => button == 0 && !pressed && wasPressed;
		public static bool GetKey(string name) => held.Contains(name.ToLowerInvariant());
		public static bool GetKey(KeyCode key) => GetKey(Name(key));
		/// <summary>
		/// This is true on every frame the key is held, unlike Unity, which is true only in the
		/// first frame of the press.
		/// </summary>
		public static bool GetKeyDown(string name) => GetKey(name);
		public static bool GetKeyDown(KeyCode key) => GetKey(Name(key));
		public static string inputString => text;
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => default;
	}
}
