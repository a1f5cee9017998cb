/*
 * Builds game components that no scene places and checks how each behaves inside a running game
 * started through Play. Each test starts a fresh game, creates its component with Attach or looks
 * up an existing one with Find, fills the fields the component reads, then advances time with Wait
 * and checks either the text that show prints or the component's own state. Attach runs setup
 * before it activates the object, so the component finds its fields already filled when it wakes.
 * The culture test puts the thread culture back in a finally block, so later tests do not run
 * under Japanese.
 */
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;
using Xunit;

// Components that no scene code places, attached to the running game as their code implies.
public class ComponentTests {
	/// Adds a component to a new inactive object, lets setup wire it, then activates it so it wakes.
	static T Attach<T> (Action<T> setup = null, GameObject parent = null) where T : Component {
		var o = new GameObject(typeof(T).Name);
		o.active = false;
		// The visibility test passes the planet core here, so the new part sits inside the
		// hierarchy that the core's recursive calls reach.
		if (parent != null) o.transform.parent = parent.transform;
		var component = o.AddComponent<T>();
		if (setup != null) setup(component);
		o.active = true;
		return component;
	}

	static T Find<T> () where T : UnityEngine.Object {
		// Takes the first object Unity reports of that type. If there are none, indexing the empty
		// array throws instead of returning null, so callers rely on the started game holding one.
		return (T)UnityEngine.Object.FindObjectsOfType(typeof(T))[0];
	}

	/// <summary>
	/// The name is what show prints in gui lines, so a test can find or tap what a component draws
	/// by this name. The default size is 100 by 40.
	/// </summary>
	static Texture2D Tex (string name, int width = 100, int height = 40) {
		var t = new Texture2D(width, height);
		t.name = name;
		return t;
	}

	[Fact]
	public void FpsOverlayShowsTheFramesOfTheLastSecond () {
		var game = Play.Start();
		Attach<DisplayFPS>();
		// After 2.5 seconds of play, the label is expected to read FPS:31.
		game.Wait(2.5f);
		Assert.True(game.Has("gui Label \"FPS:31\""));
	}

	[Fact]
	public void PlayerStatusOverlayFollowsTheStatus () {
		var game = Play.Start();
		Attach<DisplayPlayerStatusDebug>();
		// There is no Wait between the change and the check, so the label is expected to follow
		// the status at once.
		Find<PlayerStatusManager>().BeRotating();
		Assert.True(game.Has("gui Label \"PlayerStatus: PlanetRotating\""));
	}

	[Fact]
	public void TimePlusAndMinusFadeInHoldAndTurnThemselvesOff () {
		var game = Play.Start();
		var provider = Find<TextureProvider>();
		provider.plusTimeTexture = Tex("PlusTime");
		provider.minusTimeTexture = Tex("MinusTime");
		// textureProvider is set in setup, before the object is activated, because the component
		// draws its texture from it.
		var plus = Attach<DisplayTimePlus>(c => c.textureProvider = provider);
		var minus = Attach<DisplayTimeMinus>(c => c.textureProvider = provider);
		plus.Show();
		minus.Show();
		game.Wait(0.5f);
		// Half a second after Show, both are fully opaque.
		Assert.Equal(1, plus.alpha);
		Assert.Equal(1, minus.alpha);
		Assert.True(game.Has("gui Texture \"PlusTime\"") && game.Has("gui Texture \"MinusTime\""));
		// Shown again as the first fades out: the first's holds cut the new one short.
		game.Wait(1);
		plus.Show();
		minus.Show();
		game.Wait(0.5f);
		Assert.Equal(1, plus.alpha);
		Assert.Equal(1, minus.alpha);
		// Three more seconds: both second showings should have faded to zero, and the components
		// should have disabled themselves.
		game.Wait(3);
		Assert.Equal(0, plus.alpha);
		Assert.Equal(0, minus.alpha);
		Assert.False(plus.enabled || minus.enabled);
	}

	[Fact]
	public void ImguiTitleTogglesSoundAndStarts () {
		var game = Play.Start();
		game.Wait(3);
		var gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		var title = Attach<Title>(c => {
			c.gameObject.AddComponent<SE>();
			// The scene's own GameManager is reused, so the attached title acts on the running
			// game; the textures are given the names that the taps below look for.
			c.gameManager = gameManager;
			c.titleLogo.texture = Tex("TitleLogo", 400, 200);
			c.startButton.style.normal.background = Tex("TitleStart");
			c.muteButton.style.normal.background = Tex("TitleMuted");
			c.unmuteButton.style.normal.background = Tex("TitleUnmuted");
			c.infoButton.style.normal.background = Tex("TitleInfo");
			c.inqButton.style.normal.background = Tex("TitleInquiry");
		});
		// The unmute texture is shown while sound is on, so tapping it mutes; the next tap is on
		// the muted texture and turns sound back on.
		game.TapOn("gui Button \"TitleUnmuted\"");
		Assert.True(MuteDataService.IsMute());
		game.TapOn("gui Button \"TitleMuted\"");
		Assert.False(MuteDataService.IsMute());
		game.TapOn("gui Button \"TitleStart\"");
		Assert.True(game.Has("sound selectBgm"));
	}

	[Fact]
	public void LegacyStageSelectStartsTheTappedStageAndGoesBack () {
		var game = Play.Start();
		game.Wait(3);
		var gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		var select = Attach<WorldSelect>(c => { c.gameObject.AddComponent<SE>(); c.gameManager = gameManager; });
		// Builds a 100 by 100 texture button whose background name is printed by show, so each
		// stage button can be tapped by that name.
		UITextureButton Back (string name) {
			var back = new UITextureButton();
			back.style.normal.background = Tex(name);
			back.size = new Vector2(100, 100);
			return back;
		}
		var locked = new UIStageSelectButton(0, 2, Back("Stage0-2"), new UIComponent(), new UITexture(), new UITexture(), gameManager, null);
		var open = new UIStageSelectButton(2, 4, Back("Stage2-4"), new UIComponent(), new UITexture(), new UITexture(), gameManager, null);
		// Moved 200 to the right so the two buttons do not overlap and each tap reaches only its
		// own button.
		open.pos = new Vector2(200, 0);
		select.screen.AddChild(locked);
		select.screen.AddChild(open);
		select.screen.Apply();
		// Tapping the first button is expected to open no start button, while tapping the second
		// one does.
		game.TapOn("gui Button \"Stage0-2\"");
		Assert.False(game.Has("gui Button \"StartButton\""));
		game.TapOn("gui Button \"Stage2-4\"");
		Assert.True(game.Has("gui Button \"StartButton\""));
		// Going back is expected to lead to the title, whose music is listed a second later.
		select.OnBackClicked();
		game.Wait(1);
		Assert.True(game.Has("sound titleBgm"));
	}

	[Fact]
	public void LegacyPanelsLayThemselvesOut () {
		var game = Play.Start();
		// The expected rectangles scale by s, so they hold at any scale the detector picks. With s
		// = 1, NGBack becomes (10, 696, 200, 84), ending at y 780, where QuotaBack's (10, 780,
		// 200, 180) begins. The sun keeps its 100 by 50 inset and goes to (270, 890, 100, 50).
		var s = GUIScaleDetector.GetAppropriateScale();
		var ng = Attach<NGBack>(c => c.tex = c.gameObject.AddComponent<GUITexture>());
		var quota = Attach<QuotaBack>(c => c.tex = c.gameObject.AddComponent<GUITexture>());
		var sun = Attach<DisplaySun>(c => { c.tex = c.gameObject.AddComponent<GUITexture>(); c.tex.pixelInset = new Rect(0, 0, 100, 50); });
		game.Wait(0.1f);
		Assert.Equal(new Rect(10 * s, 960 - 84 * s - 180 * s, 200 * s, 84 * s), ng.tex.pixelInset);
		Assert.Equal(new Rect(10 * s, 960 - 180 * s, 200 * s, 180 * s), quota.tex.pixelInset);
		Assert.Equal(new Rect(320 - 50 * s, 960 - 50 * s - 20 * s, 100 * s, 50 * s), sun.tex.pixelInset);
		// After laying itself out, the sun panel is expected to have deactivated its own object.
		Assert.False(sun.gameObject.active);
	}

	[Fact]
	public void SideButtonShowsBesideAndHidesFarOut () {
		var game = Play.Start();
		var side = Attach<SideBtn>();
		// The sign picks the side: showDirect(-1) puts it at x -3.5 and hideDirect(1) at 15.
		// show(1) moves it over time and reaches 3.5 within half a second.
		side.showDirect(-1);
		Assert.Equal(-3.5f, side.transform.localPosition.x);
		side.hideDirect(1);
		Assert.Equal(15f, side.transform.localPosition.x);
		side.show(1);
		game.Wait(0.5f);
		Assert.Equal(3.5f, side.transform.localPosition.x);
	}

	[Fact]
	public void LifeCycleManagerSeedsEveryFaceAndPutsAdultsOnTop () {
		var game = Play.Start();
		var planetCore = Find<PlanetCore>();
		var manager = Attach<LifeCycleManager>(c => {
			c.planetCore = planetCore;
			c.planetCoreTransform = planetCore.transform;
			c.vegetableFactory = Find<VegetableFactory>();
		});
		// The new count is compared with the count before, so vegetables the scene already holds
		// do not matter.
		var before = GameObject.FindGameObjectsWithTag("Vegetable").Length;
		manager.PutVegetableSeedAtAllPositions(true);
		manager.PutVegitableOnTopPlaneAt(CharacterType.Carrot, 4);
		var vegetables = GameObject.FindGameObjectsWithTag("Vegetable");
		Assert.Equal(before + 55, vegetables.Length);
		// The last object found is taken as the carrot just placed; it is expected to be an adult
		// at local position (0, 3, 0).
		var adult = vegetables[vegetables.Length - 1];
		Assert.Equal(EvolutionStatus.Adult, adult.GetComponent<EvolutionManager>().status);
		Assert.Equal(new Vector3(0, 3, 0), adult.transform.localPosition);
	}

	[Fact]
	public void ComboBannersPopAndRemoveThemselves () {
		var game = Play.Start();
		GameObject Banner (string name) {
			var o = new GameObject(name);
			o.AddComponent<MeshRenderer>();
			o.AddComponent<Commbo>();
			// Each banner becomes a prefab, so the manager places copies named with (Clone), which
			// the checks below find.
			return Engine.MakePrefab(o);
		}
		var manager = Attach<CommboManerger>(c => { c.nice = Banner("nice"); c.good = Banner("good"); c.great = Banner("great"); });
		// show(2) is expected to pop the good banner and show(7) the great one; both should be
		// gone after 1.5 seconds.
		manager.show(2);
		manager.show(7);
		Assert.NotNull(GameObject.Find("good(Clone)"));
		Assert.NotNull(GameObject.Find("great(Clone)"));
		game.Wait(1.5f);
		Assert.Null(GameObject.Find("good(Clone)"));
		Assert.Null(GameObject.Find("great(Clone)"));
	}

	[Fact]
	public void VisibilityFollowsThePlanetsBroadcast () {
		Play.Start();
		var planetCore = Find<PlanetCore>();
		// The part is parented under the planet core so the core's recursive visibility calls
		// reach its renderer.
		var part = Attach<Visiblity>(c => c.gameObject.AddComponent<MeshRenderer>(), planetCore.gameObject);
		planetCore.BeInvisibleRecursively();
		Assert.False(part.renderer.enabled);
		planetCore.BeVisibleRecursively();
		Assert.True(part.renderer.enabled);
	}

	[Fact]
	public void DebugTextsShowTheLanguage () {
		var culture = Thread.CurrentThread.CurrentCulture;
		try {
			var game = Play.Start();
			Attach<ShowDateAndSystemLanguage>();
			Assert.True(game.Has("gui Label \"English\"") && game.Has("gui Label \"False\""));
			// The culture changes without a restart, and the labels are expected to change at
			// once: the language reads Japanese and the flag reads True.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
			Assert.True(game.Has("gui Label \"Japanese\"") && game.Has("gui Label \"True\""));
			var text = Attach<ShowJapaneseSpriteText>(c => c.gameObject.AddComponent<SpriteText>());
			game.Wait(0.1f);
			Assert.False(string.IsNullOrEmpty(text.GetComponent<SpriteText>().Text));
		} finally {
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}
}
