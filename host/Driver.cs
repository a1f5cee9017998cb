using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Drives the frames and a player's input, for the command reader and the tests alike. Screen
/// points are pixels from the top-left, as Show prints them.
/// </summary>
public class Driver {
	public const int Width = 640, Height = 960;
	/// 3D things that take no tap but show the play: the sun (the timer), the rainbow and glow.
	static readonly string[] Sights = { "Sun", "Rainbow", "GlowPlane" };

	/// Starts the game as the engine would: the loading scene, whose Start loads "Vegetable".
	public static Driver Start () {
		Engine.Reset();
		UITextField.focused = null;
		Engine.SetScreen(Width, Height);
		Engine.RegisterScene("Vegetable", VegetableScene.Build);
		Engine.RegisterScene("Loading", () => new GameObject("LoadFromLoadingScene").AddComponent<LoadFromLoadingScene>());
		Engine.LoadScene("Loading");
		var driver = new Driver();
		driver.Wait(0.1f);
		return driver;
	}

	public bool Quit { get { return Engine.quit; } }

	public void Frame () {
		if (!Engine.quit) Engine.Frame();
	}

	void Pointer (float x, float y, bool pressed) {
		Engine.SetMouse(new Vector3(x, Height - y, 0), pressed);
	}

	public void Tap (float x, float y) {
		Pointer(x, y, true);
		Frame();
		Pointer(x, y, false);
		Frame();
	}

	/// Presses at the first point, moves to the second over ten frames, then releases there.
	public void Drag (float x1, float y1, float x2, float y2) {
		Pointer(x1, y1, true);
		Frame();
		for (var i = 1; i <= 10; i++) {
			Pointer(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10, true);
			Frame();
		}
		Pointer(x2, y2, false);
		Frame();
	}

	public void Key (string key) {
		Engine.HoldKey(key);
		Frame();
	}

	public void Type (string text) {
		Engine.typed = text;
		Frame();
	}

	public void Wait (float seconds) {
		var fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
		for (var i = Math.Max(1, (int)Math.Round(seconds * fps)); i > 0; i--) Frame();
	}

	/// The GUI drawn last frame front to back, the 3D objects in view, texts and sounds.
	public string Show () {
		var text = new StringBuilder();
		var gui = Engine.gui.Select((record, order) => new { record, order })
			.OrderBy(g => g.record.depth).ThenByDescending(g => g.order).Select(g => g.record);
		foreach (var g in gui) {
			text.AppendFormat(CultureInfo.InvariantCulture, "gui {0} \"{1}\" at {2:0},{3:0} size {4:0}x{5:0}\n",
				g.kind, g.name, g.rect.x + g.rect.width / 2, g.rect.y + g.rect.height / 2, g.rect.width, g.rect.height);
		}
		var camera = Camera.main;
		foreach (var o in Engine.Objects.Where(o => o.active)) {
			var collider = o.collider;
			if (camera != null && collider != null && collider.enabled && (camera.cullingMask & (1 << o.layer)) != 0) {
				var p = camera.WorldToScreenPoint(collider.transform.TransformPoint(Center(collider)));
				// A collider scaled away (a vegetable on a back face) can't be hit, so isn't tappable.
				if (InView(p) && collider.Raycast(camera.ScreenPointToRay(p), out _, float.PositiveInfinity))
					text.AppendFormat(CultureInfo.InvariantCulture, "object {0} at {1:0},{2:0}{3}\n", o.name, p.x, Height - p.y, Textures(o.transform));
			} else if (camera != null && Array.IndexOf(Sights, o.tag) >= 0 && o.renderer != null && o.renderer.enabled && o.transform.lossyScale != Vector3.zero
				&& (camera.cullingMask & (1 << o.layer)) != 0) {
				var p = camera.WorldToScreenPoint(o.transform.position);
				if (InView(p)) text.AppendFormat(CultureInfo.InvariantCulture, "sight {0} at {1:0},{2:0}{3}\n", o.name, p.x, Height - p.y, Textures(o.transform));
			}
			var label = o.GetComponent(typeof(SpriteText)) as SpriteText;
			if (label != null) text.AppendFormat("text {0}: \"{1}\"\n", o.name, label.Text);
			var field = o.GetComponent(typeof(UITextField)) as UITextField;
			if (field != null) text.AppendFormat("field {0}: \"{1}\"{2}\n", o.name, field.Text, UITextField.focused == field ? " (focused)" : "");
			foreach (AudioSource sound in o.GetComponents(typeof(AudioSource)))
				if (sound.isPlaying) text.AppendFormat("sound {0}{1}\n", sound.clip != null ? sound.clip.name : o.name, sound.mute ? " (muted)" : "");
		}
		return text.ToString();
	}

	/// The textures the object and its active children show (not scaled to nothing), as " showing a b c", or "".
	static string Textures (Transform t) {
		var names = new List<string>();
		AddTextures(t, names);
		return names.Count > 0 ? " showing " + string.Join(" ", names) : "";
	}

	static void AddTextures (Transform t, List<string> names) {
		var r = t.gameObject.renderer;
		if (r != null && r.enabled && t.lossyScale != Vector3.zero && r.material.mainTexture != null) names.Add(r.material.mainTexture.name);
		for (var i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) AddTextures(t.GetChild(i), names);
	}

	static bool InView (Vector3 p) {
		return p.z > 0 && p.x >= 0 && p.x <= Width && p.y >= 0 && p.y <= Height;
	}

	static Vector3 Center (Collider collider) {
		if (collider is BoxCollider) return ((BoxCollider)collider).center;
		if (collider is CapsuleCollider) return ((CapsuleCollider)collider).center;
		return Vector3.zero;
	}

	static float Number (string[] words, int i) {
		return float.Parse(words[i], CultureInfo.InvariantCulture);
	}

	/// Runs one command line; returns what it prints, if anything.
	public string Run (string line) {
		var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
			case "tap": Tap(Number(words, 1), Number(words, 2)); break;
			case "drag": Drag(Number(words, 1), Number(words, 2), Number(words, 3), Number(words, 4)); break;
			case "key": Key(words[1]); break;
			case "type": Type(line.Trim().Substring(4).Trim()); break;
			case "wait": Wait(Number(words, 1)); break;
			case "show": Frame(); return Show();
			default: Frame(); return "unknown command: " + words[0] + "\n";
		}
		return null;
	}
}
