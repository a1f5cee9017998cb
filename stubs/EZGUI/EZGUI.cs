// Stand-in for the EZ GUI plug-in (absent here): text labels, tappable buttons and text fields.
using System.Reflection;
using UnityEngine;

public interface IUIObject { }
public interface IKeyFocusable {
	string Content { get; }
}
public struct POINTER_INFO { }
public class CSpriteFrame { }
public class SpriteRoot : MonoBehaviour { }

public class SpriteText : MonoBehaviour {
	public string text = "";
	public string Text {
		get { return text; }
		set { text = value ?? ""; }
	}
}

// A tap is a mouse press and its release both on the control's collider, seen from the main camera.
static class EZTap {
	public static bool Tapped(Component control, ref bool pressed) {
		if (Input.GetMouseButtonDown(0)) pressed = Hit(control);
		if (!Input.GetMouseButtonUp(0)) return false;
		bool tap = pressed && Hit(control);
		pressed = false;
		return tap;
	}

	static bool Hit(Component control) {
		Camera cam = Camera.main;
		Collider col = control.collider;
		RaycastHit hit;
		return cam != null && col != null && col.enabled
			&& col.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity);
	}
}

// A tap calls methodToInvoke (no arguments, public or not) on scriptWithMethodToInvoke.
public class UIButton : MonoBehaviour {
	public bool controlIsEnabled = true;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	bool pressed;

	void Update() {
		if (!EZTap.Tapped(this, ref pressed) || !controlIsEnabled || scriptWithMethodToInvoke == null) return;
		for (System.Type t = scriptWithMethodToInvoke.GetType(); t != null; t = t.BaseType) {
			MethodInfo m = t.GetMethod(methodToInvoke, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			if (m != null) { m.Invoke(scriptWithMethodToInvoke, null); return; }
		}
	}
}

// A tap focuses the field (UITextField.focused). In a frame where the focused field sees keyboard
// text (Input.inputString), that text replaces the field's text, as a phone keyboard sheet hands
// back the whole entry; then the commit delegates run and the keyboard closes (focus ends).
public class UITextField : MonoBehaviour, IKeyFocusable {
	public static UITextField focused;
	public bool controlIsEnabled = true;
	public string text = "";
	EZKeyboardCommitDelegate commit;
	bool pressed;

	public string Text {
		get { return text; }
		set { text = value ?? ""; }
	}

	public string Content { get { return text; } }

	public void AddCommitDelegate(EZKeyboardCommitDelegate del) { commit += del; }

	void Update() {
		if (EZTap.Tapped(this, ref pressed) && controlIsEnabled) focused = this;
		if (focused != this || !controlIsEnabled || string.IsNullOrEmpty(Input.inputString)) return;
		Text = Input.inputString;
		focused = null;
		if (commit != null) commit(this);
	}

	void OnDisable() {
		if (focused == this) focused = null;
	}
}
