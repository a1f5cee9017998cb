// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUIStyle); the engine is absent here. Draw calls are recorded for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	// One thing OnGUI drew: kind "Label" | "Texture" | "Button"; name is the texture name or the label text. Rects are GUI pixels, origin top-left.
	public class GuiRecord {
		public string kind, name;
		public Rect rect;
		public int depth;
		public Color color;
		public override string ToString() => $"{kind} '{name}' {rect} depth {depth}";
	}

	[Serializable]
	public class GUIStyleState {
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
		public float fixedWidth, fixedHeight;
	}

	public static class GUI {
		public static int depth;
		public static Color color = Color.white;
		static GuiRecord target;
		static bool fired;
		static Vector2 press;

		static Vector2 GuiPoint(Vector3 p) => new Vector2(p.x, Screen.height - p.y);

		// Once per frame, before OnGUI: on the release frame pick the front-most button of the last frame under the release point.
		internal static void PickTarget(List<GuiRecord> last) {
			target = null;
			fired = false;
			if (Input.GetMouseButtonDown(0)) press = GuiPoint(Input.mousePosition);
			if (!Input.GetMouseButtonUp(0)) return;
			Vector2 p = GuiPoint(Input.mousePosition);
			GuiRecord best = null;
			foreach (var r in last)
				if (r.kind == "Button" && r.rect.Contains(p) && (best == null || r.depth <= best.depth)) best = r;
			if (best != null && best.rect.Contains(press)) target = best;
		}

		internal static void Reset() { depth = 0; color = Color.white; target = null; fired = false; }

		static void Record(string kind, string name, Rect rect) =>
			Engine.gui.Add(new GuiRecord { kind = kind, name = name ?? "", rect = rect, depth = depth, color = color });

		public static void Label(Rect position, string text) => Record("Label", text, position);
		public static void Label(Rect position, string text, GUIStyle style) => Record("Label", text, position);

		public static void DrawTexture(Rect position, Texture image) => DrawTexture(position, image, ScaleMode.StretchToFill, true, 0);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
			Record("Texture", image != null ? image.name : "", position);

		public static bool Button(Rect position, Texture image, GUIStyle style) {
			Texture shown = style?.normal?.background != null ? style.normal.background : image;
			Record("Button", shown != null ? shown.name : "", position);
			if (target == null || fired || target.rect != position || target.depth != depth) return false;
			fired = true;
			return true;
		}
	}
}
