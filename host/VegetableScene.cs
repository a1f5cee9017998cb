using System;
using UnityEngine;

/// <summary>
/// Builds the objects of the "Vegetable" scene in code, as the engine would load them (no scene
/// file). Creation order is wake order: the camera, then the game's core objects and screens, the
/// planet, the 3D menus, and last Monad, the entry point. Art is blank placeholder textures named
/// after what they stand for.
/// </summary>
public static partial class VegetableScene {
	/// Layers 10 and 11 hold the play field; SceneManager turns them on and off in the camera.
	public const int PlayLayer = 10;

	static Camera mainCamera;
	/// Faces the camera, so the menus lie in its XY plane (local y is the screen's up).
	static GameObject menuRoot;
	static GameManager gameManager;
	static SceneManager sceneManager;
	static TextureProvider textureProvider;
	static UINumberTextureFactoryBuilder numberBuilder;
	static UIQuotaComponentBuilder quotaBuilder;
	static PlayerStatusManager playerStatus;

	public static void Build () {
		BuildCamera();
		BuildCore();
		BuildPlanet();
		BuildMenus();
		var monad = Add<Monad>(Obj("Monad"));
		monad.gameManager = gameManager;
	}

	/// An orthographic camera on the +X+Z diagonal, looking down at the planet at the origin: the
	/// Left face (+X) shows on the screen's left, the Right face (+Z) on its right, the Top face up.
	static void BuildCamera () {
		var o = Obj("Main Camera", null, "MainCamera");
		mainCamera = Add<Camera>(o);
		mainCamera.orthographic = true;
		mainCamera.orthographicSize = 8;
		o.transform.rotation = Quaternion.Euler(30, 225, 0);
		o.transform.position = -(o.transform.rotation * Vector3.forward) * 50;
		menuRoot = Obj("Menus");
		menuRoot.transform.rotation = o.transform.rotation;
	}

	public static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged", int layer = 0) {
		var o = new GameObject(name);
		o.tag = tag;
		o.layer = layer;
		if (parent != null) {
			o.transform.parent = parent.transform;
			o.transform.localPosition = Vector3.zero;
			o.transform.localRotation = Quaternion.identity;
		}
		return o;
	}

	public static T Add<T> (GameObject o) where T : Component {
		return o.AddComponent<T>();
	}

	public static Texture2D Tex (string name, int width = 64, int height = 64) {
		var t = new Texture2D(width, height);
		t.name = name;
		return t;
	}

	/// One blank texture per member of the enum, named after it, in the enum's order.
	public static Texture[] Texs (Type ids, int width = 64, int height = 64) {
		var names = Enum.GetNames(ids);
		var result = new Texture[names.Length];
		for (var i = 0; i < names.Length; i++) result[i] = Tex(names[i], width, height);
		return result;
	}

	public static AudioSource Sound (GameObject o, string clip) {
		var s = Add<AudioSource>(o);
		s.clip = new AudioClip();
		s.clip.name = clip;
		return s;
	}

	public static BoxCollider Box (GameObject o, Vector3 size) {
		var c = Add<BoxCollider>(o);
		c.size = size;
		return c;
	}
}
