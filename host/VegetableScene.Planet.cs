using UnityEngine;

/// The play field: the planet with its 6 faces, the vegetable factory and its prefabs, the cube,
/// the grow-item effects and the 4 swipe colliders. All of it lies on PlayLayer.
public static partial class VegetableScene {
	static void BuildPlanet () {
		var core = PlanetObj("PlanetCore", null, "PlanetCore");
		var planetCore = Add<PlanetCore>(core);
		Add<PlanetAnimationController>(core);
		Add<PlanetRotationKey>(core);
		// transform.up of each face at rest is its normal (PlaneContext).
		var faces = new[] { PlanePosition.Top, PlanePosition.Bottom, PlanePosition.Left, PlanePosition.Right, PlanePosition.LeftBack, PlanePosition.RightBack };
		var turns = new[] { Vector3.zero, new Vector3(180, 0, 0), new Vector3(0, 0, -90), new Vector3(90, 0, 0), new Vector3(-90, 0, 0), new Vector3(0, 0, 90) };
		planetCore.planes = new GameObject[6];
		for (var i = 0; i < 6; i++) {
			var face = planetCore.planes[i] = PlanetObj(faces[i].ToString(), core);
			face.transform.localRotation = Quaternion.Euler(turns[i]);
			face.transform.localPosition = face.transform.up * 2.9f;
			var plane = Add<CubePlane>(face);
			plane.defaultPosition = faces[i];
			plane.currentState = new PlaneState(faces[i], faces[i], 0);
			Add<VegetableAttitudeDetector>(face);
		}

		// Archetype clones sit under a vegetableRoot clone that faces the camera (local +Y is screen
		// up, 60 px a unit). Their authored scale 10 is what Stretchable measures against: it adds
		// 0.25 per pixel dragged up and lets go past 1.2x, so any upward drag past ~10 px pulls it.
		var fuki = PlanetObj("Fukidashi");
		Add<Huki>(fuki);
		PlanetArt(fuki, "fukidashi");
		Engine.MakePrefab(fuki);
		var smoke = PlanetObj("Smoke");
		smoke.transform.localScale = new Vector3(3, 3, 3);
		PlanetArt(smoke, "smoke");
		PlanetClip(smoke, 8);
		Add<FlipAnimationController>(smoke);
		Engine.MakePrefab(smoke);
		var root = PlanetObj("Vegetable", null, "Vegetable");
		Add<Vegetable>(root).smokePrefab = smoke;
		Add<VegetableAttitude>(root);
		Add<EvolutionManager>(root);
		Engine.MakePrefab(root);

		var factoryObject = PlanetObj("VegetableFactory", null, "VegetableFactory");
		var factory = Add<VegetableFactory>(factoryObject);
		Add<VegetableSeeder>(factoryObject).vegetableRoot = factory.vegetableRoot = root;
		gameManager.appearTypeManager = Add<VegetableAppearTypeManager>(factoryObject);
		factory.seed = Archetype(CharacterType.Seed, fuki);
		factory.tane = Archetype(CharacterType.Tane, fuki);
		factory.tomato = Archetype(CharacterType.Tomato, fuki);
		factory.hakusai = Archetype(CharacterType.Hakusai, fuki);
		factory.onion = Archetype(CharacterType.Onion, fuki);
		factory.nasu = Archetype(CharacterType.Nasu, fuki);
		factory.daikon = Archetype(CharacterType.Daikon, fuki);
		factory.corn = Archetype(CharacterType.Corn, fuki);
		factory.carrot = Archetype(CharacterType.Carrot, fuki);
		factory.imo = Archetype(CharacterType.Imo, fuki);
		factory.cabbage = Archetype(CharacterType.Cabbage, fuki);
		factory.paprica = Archetype(CharacterType.Paprica, fuki);
		factory.broccoli = Archetype(CharacterType.Broccoli, fuki);
		factory.chili = Archetype(CharacterType.Chili, fuki);
		factory.greenChili = Archetype(CharacterType.GreenChili, fuki);
		factory.garlic = Archetype(CharacterType.Garlic, fuki);

		var cube = PlanetObj("Cube");
		cube.transform.localScale = new Vector3(5.8f, 5.8f, 5.8f);
		PlanetArt(cube, "cube");
		Engine.MakePrefab(cube);
		gameManager.cubeFactory = Add<CubeFactory>(PlanetObj("CubeFactory"));
		gameManager.cubeFactory.normal = cube;
		gameManager.planetCore = planetCore;

		// A camera-facing plane (x, z) behind the planet; it rises to y -2.5 and sinks back to -7.
		var rainbow = PlanetObj("Rainbow", null, "Rainbow");
		rainbow.transform.position = new Vector3(-6, -7, -6);
		rainbow.transform.rotation = mainCamera.transform.rotation * Quaternion.Euler(-90, 0, 0);
		rainbow.transform.localScale = new Vector3(0.9f, 1, 1);
		PlanetArt(rainbow, "rainbow");
		Add<Rainbow>(rainbow);
		// A flat plane on the top face, where GlowPlane.reset puts it back.
		var glow = PlanetObj("GlowPlane", null, "GlowPlane");
		glow.transform.position = new Vector3(0, 2.9f, 0);
		PlanetArt(glow, "glow");
		Add<GlowPlane>(glow);

		// Upper: camera-facing, 12 units behind the planet, over the screen's upper half beside and
		// above the top face, so the top face's vegetables are nearer. Lower: boxes wrapping the left
		// (+X) and right (+Z) faces in front of their vegetables, kept below y 2.4 so rays to the
		// top face's front vegetables pass over them.
		var view = mainCamera.transform.rotation;
		RotationCollider("RotateUpperLeft", RotationColliderPosition.UpperLeft, view * new Vector3(-2.75f, 4.6f, 12), view, new Vector3(5.5f, 7.2f, 0.1f));
		RotationCollider("RotateUpperRight", RotationColliderPosition.UpperRight, view * new Vector3(2.75f, 4.6f, 12), view, new Vector3(5.5f, 7.2f, 0.1f));
		RotationCollider("RotateLowerLeft", RotationColliderPosition.LowerLeft, new Vector3(3.75f, -0.3f, 0), Quaternion.identity, new Vector3(1.5f, 5.4f, 6));
		RotationCollider("RotateLowerRight", RotationColliderPosition.LowerRight, new Vector3(0, -0.3f, 3.75f), Quaternion.identity, new Vector3(6, 5.4f, 1.5f));
	}

	/// Seed and Tane (sprout) only show; the 14 adults can be pulled. The seed has no ScaleAnimation:
	/// nothing scales a new seed up, and GenerateSeed destroys the seed before its ScaleDown could end.
	static GameObject Archetype (CharacterType type, GameObject fuki) {
		var name = type.ToString();
		var o = PlanetObj(name, null, "VegetableInstance");
		o.transform.localScale = new Vector3(10, 10, 10);
		PlanetArt(o, name);
		var adult = type != CharacterType.Seed && type != CharacterType.Tane;
		if (adult) {
			// 1.1 x 1.3 units on screen, inside the 1.41-unit spacing of the top face's slots.
			var capsule = Add<CapsuleCollider>(o);
			capsule.radius = 0.055f;
			capsule.height = 0.13f;
			// Before ScaleAnimation, whose Awake zeroes the scale these two keep as their base.
			Add<Stretchable>(o);
			Add<Springable>(o);
		}
		if (type != CharacterType.Seed) {
			PlanetClip(o, 4);
			Add<FlipAnimationController>(o);
			Add<ScaleAnimation>(o);
		}
		if (adult) {
			Add<ShowFuki>(o).fukidashiPrefab = fuki;
			var voice = Add<VegetableVoice>(o);
			voice.touched = Sound(o, name + "Touched");
			voice.pulled = Sound(o, name + "Pulled");
			Add<Flyable>(o);
			var behaviour = Add<VegetableInstanceBehaviour>(o);
			behaviour.type = type;
			behaviour.unitScore = VegetableParameters.GetScore(type);
		}
		return Engine.MakePrefab(o);
	}

	static void RotationCollider (string name, RotationColliderPosition at, Vector3 position, Quaternion rotation, Vector3 size) {
		var o = PlanetObj(name);
		o.transform.position = position;
		o.transform.rotation = rotation;
		Box(o, size);
		Add<SE>(o).rotate = Sound(o, "rotate");
		var rotator = Add<PlanetRotation>(o);
		rotator.colliderPosition = at;
		rotator.playerStatus = playerStatus;
	}

	static GameObject PlanetObj (string name, GameObject parent = null, string tag = "Untagged") {
		return Obj(name, parent, tag, PlayLayer);
	}

	static void PlanetArt (GameObject o, string texture) {
		Add<MeshRenderer>(o).material.mainTexture = Tex(texture, 1024, 1024);
	}

	/// A 1024 px sheet with one row of frames.
	static void PlanetClip (GameObject o, int frames) {
		var clip = Add<TextureClipper>(o);
		clip.unitSize = new Vector2(1024 / frames, 1024 / frames);
		clip.unitCount = new Vector2(frames, 1);
		clip.totalCount = frames;
	}
}
