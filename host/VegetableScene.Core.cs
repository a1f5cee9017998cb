/*
 * Builds the core of the Vegetable scene in code. It creates the sound sources and music, the
 * loading indicator, the texture provider and number builders, and GameManager with its facades.
 * It then builds the 3D sun HUD, the play HUD and every screen, wires them into SceneManager, and
 * makes the score-effect and Ready-Go prefabs. Several results go into static fields of this
 * partial class for use elsewhere. The helpers build objects with named textures: Plane for 3D
 * quads on the play layer, UI and Button for GUI parts, View for screens that start disabled, and
 * AddSE for SE components that all share one set of AudioSources.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// The game's core objects, HUD, screens and effect prefabs. Creation order is wake order: what an
/// Awake reads (BGM, TextureProvider, GameManager, every screen SceneManager touches) comes first.
public static partial class VegetableScene {
	/// A plane seen from its +y, its x to the screen's left, as NumberContainer's layout implies
	/// (ones at x -1, tens at +1). Relative to a camera-aligned frame.
	static readonly Quaternion Flat = Quaternion.Euler(-90, 0, 0) * Quaternion.AngleAxis(180, Vector3.up);
	/// <summary>
	/// Filled at the start of BuildCore, before any AddSE call. AddSE looks up each AudioSource
	/// field of SE here by field name, so every such name must be among the sounds created there,
	/// or the lookup throws KeyNotFoundException.
	/// </summary>
	static Dictionary<string, AudioSource> seSounds;

	static void BuildCore () {
		var sounds = Obj("SE");
		seSounds = new Dictionary<string, AudioSource>();
		// These names are also the dictionary keys that AddSE matches against SE's field names.
		foreach (var n in new[] { "button1", "button2", "gameClear", "gameOver", "titleCall", "timeItem", "growItem", "rotate", "ng", "combo2", "combo3", "combo4" })
			seSounds[n] = Sound(sounds, n);
		// BGM.Awake reads all three sources, so they are assigned right here on the BGM object.
		var bgm = Add<BGM>(Obj("BGM", null, "BGM"));
		bgm.titleBgm = Sound(bgm.gameObject, "titleBgm");
		bgm.selectBgm = Sound(bgm.gameObject, "selectBgm");
		bgm.bgm = Sound(bgm.gameObject, "bgm");
		// Looping is set here, not in BGM, so each track repeats until a BGM Stop or another Play
		// call stops it.
		bgm.titleBgm.loop = bgm.selectBgm.loop = bgm.bgm.loop = true;
		var loading = Obj("Loading", null, "Loading");
		Add<LoadingControl>(loading);
		// LoadingControl and Loading share the object tagged Loading, which HelpPage finds by that
		// tag.
		Add<Loading>(loading).texture = Tex("Loading", 128, 128);
		playerStatus = Add<PlayerStatusManager>(Obj("PlayerStatus"));

		// GUI art, sized for a 640x960 screen.
		var providers = Obj("TextureProvider");
		var tp = textureProvider = Add<TextureProvider>(providers);
		// Each array is indexed by the integer value of its enum, which Size relies on when it
		// sets a texture's width and height.
		tp.textures = Texs(typeof(TextureIDs));
		Size(tp.textures, TextureIDs.Background, 640, 960); Size(tp.textures, TextureIDs.Black50, 640, 960);
		Size(tp.textures, TextureIDs.MissionBack, 440, 280); Size(tp.textures, TextureIDs.MissionNGBack, 440, 150);
		Size(tp.textures, TextureIDs.BackButton, 120, 60);
		// The two entries are the same texture objects as in textures, so the sizes just set also
		// apply here.
		tp.missionTextures = new[] { tp.textures[(int)TextureIDs.MissionBack], tp.textures[(int)TextureIDs.MissionNGBack] };
		tp.resultTextures = Texs(typeof(ResultTextureIDs), 90, 60);
		Size(tp.resultTextures, ResultTextureIDs.ResultBack, 400, 500);
		Size(tp.resultTextures, ResultTextureIDs.StarActive, 80, 80); Size(tp.resultTextures, ResultTextureIDs.StarGray, 80, 80);
		Size(tp.resultTextures, ResultTextureIDs.Cleared, 300, 40); Size(tp.resultTextures, ResultTextureIDs.Failed, 300, 40);
		Size(tp.resultTextures, ResultTextureIDs.Paused, 300, 40); Size(tp.resultTextures, ResultTextureIDs.Get, 120, 40);
		Size(tp.resultTextures, ResultTextureIDs.NasuImage, 200, 120); Size(tp.resultTextures, ResultTextureIDs.TaneImage, 200, 200);
		Size(tp.resultTextures, ResultTextureIDs.LineImage, 300, 8);
		Size(tp.resultTextures, ResultTextureIDs.TweetButtonEn, 200, 60); Size(tp.resultTextures, ResultTextureIDs.TweetButtonJa, 200, 60);
		tp.vegeIconTextures = Texs(typeof(VegetableIconTextureIDs), 48, 48);
		// Digits 0-9, then TextureProvider.HYPHEN and TIMES.
		tp.scoreNumberTextures = new Texture[12];
		tp.scoreNumberOriginalSizes = new Vector2[12];
		// Entries 0 to 9 are digits, 10 the hyphen and 11 the times sign; every texture and its
		// recorded original size are 32x48.
		for (var i = 0; i < 12; i++) {
			tp.scoreNumberTextures[i] = Tex(i < 10 ? "Digit" + i : i == 10 ? "Hyphen" : "Times", 32, 48);
			tp.scoreNumberOriginalSizes[i] = new Vector2(32, 48);
		}
		numberBuilder = Add<UINumberTextureFactoryBuilder>(providers);
		numberBuilder.textureProvider = tp;
		quotaBuilder = Add<UIQuotaComponentBuilder>(providers);
		quotaBuilder.textureProvider = tp;
		quotaBuilder.numberTextureFactoryBuilder = numberBuilder;
		var black = tp.GetTexture(TextureIDs.Black50);
		// Each call makes a new full-screen 640x960 UITexture anchored top-left and showing
		// Black50, so every dialog gets its own instance.
		UITexture Trans () => UI<UITexture>(640, 960, SnapPoint.UpperLeft, 0, 0, black);

		var gm = Obj("GameManager", null, "GameManager");
		gameManager = Add<GameManager>(gm);
		gameManager.INQUIRY_URL = "http://localhost/inquiry";
		gameManager.TWITTER_URL = "http://localhost/twitter";
		// Each facade sits on its own child of GameManager together with an SE; three of them also
		// get a second component, added before the facade.
		var quota = Obj("QuotaFacade", gm);
		AddSE(quota); Add<QuotaManager>(quota);
		gameManager.quotaFacade = Add<QuotaFacade>(quota);
		var evolve = Obj("ForceEvoluterFacade", gm);
		AddSE(evolve); Add<ForceEvoluter>(evolve);
		gameManager.forceEvoluterFacade = Add<ForceEvoluterFacade>(evolve);
		var score = Obj("ScoreFacade", gm);
		AddSE(score); Add<ScoreManager>(score);
		gameManager.scoreFacade = Add<ScoreFacade>(score);
		var ng = Obj("NGDetectorFacade", gm);
		AddSE(ng);
		gameManager.ngDetector = Add<NGDetectorFacade>(ng);

		// 3D HUD in a camera-aligned frame (local y is screen up, -z toward the camera): the sun at the top.
		var front = Obj("Front");
		// The frame copies the camera's rotation, so local positions under it are relative to the
		// camera: y is up on screen and negative z points toward the camera.
		front.transform.rotation = mainCamera.transform.rotation;
		var sunObj = Plane("Sun", null);
		sunObj.tag = "Sun";
		sunObj.transform.parent = front.transform;
		// Seven and a half units up and 20 toward the camera from the frame's origin.
		sunObj.transform.localPosition = new Vector3(0, 7.5f, -20);
		sunObj.transform.localScale = Vector3.one * 0.27f;
		var sun = Add<Sun>(sunObj);
		// Both speech planes get the same local offset, (-6, 1, 3), under the sun.
		sun.timeHuki = Add<SunFukidashi>(Plane("TimeHuki", sunObj, -6, 1, 3));
		sun.ngHuki = Add<SunFukidashi>(Plane("NgHuki", sunObj, -6, 1, 3));
		sun.effect = Add<SunEffect>(Plane("SunEffect", sunObj, 0, -1, 0));
		var number = Obj("Number", sunObj, "Untagged", PlayLayer);
		number.transform.localPosition = new Vector3(0, 1, 0);
		sun.number = Add<NumberContainer>(number);
		// The tens plane is offset one unit on local x from the ones plane, which stays at the
		// number's origin.
		sun.number.dTen = Add<DigitModel>(Plane("Ten", number, 1, 0, 0));
		sun.number.dOne = Add<DigitModel>(Plane("One", number));
		// Only null Texture fields are filled, so each digit model gets blank textures named
		// SunDigit. plus its field name.
		FillTextures(sun.number.dOne, "SunDigit.");
		FillTextures(sun.number.dTen, "SunDigit.");
		gameManager.sun = sun;

		// The play HUD: everything looked up through the PlayGUI tag, and the in-play buttons.
		var hud = Obj("PlayGUI", null, "PlayGUI");
		Add<TimeManager>(hud); Add<TimeStopper>(hud); AddSE(hud);
		gameManager.timeFacade = Add<TimeFacade>(hud);
		var ngs = Add<DisplayNGs>(hud);
		ngs.textureProvider = tp;
		ngs.ngBack = Obj("NGBack");
		var ngBack = Add<GUITexture>(ngs.ngBack);
		ngBack.texture = Tex("NGBack", 200, 84);
		Add<NGBack>(ngs.ngBack).tex = ngBack;
		var quotas = Add<DisplayQuotas>(hud);
		quotas.textureProvider = tp;
		quotas.quotaComponentBuilder = quotaBuilder;
		var scoreView = Add<DisplayScore>(hud);
		scoreView.textureProvider = tp;
		scoreView.numberTextureFactoryBuilder = numberBuilder;
		scoreView.textStyle = new GUIStyle();
		scoreView.back = UI<UITexture>(200, 60, SnapPoint.LowerRight, -10, -10, Tex("ScoreBack", 200, 60));
		scoreView.scoreStringTex = UI<UITexture>(80, 40, SnapPoint.UpperLeft, 0, 0, Tex("ScoreString", 80, 40));
		var playGui = Add<PlayGUI>(hud);
		// The play GUI and the three HUD displays start disabled and are handed to SceneManager
		// below.
		playGui.enabled = false;
		playGui.gameManager = gameManager;
		playGui.textureProvider = tp;
		playGui.numberTextureFactoryBuilder = numberBuilder;
		ngs.enabled = quotas.enabled = scoreView.enabled = false;
		var playGui2 = Obj("PlayGUI2");
		var quotaBack = Add<GUITexture>(playGui2);
		quotaBack.texture = Tex("QuotaBack", 200, 180);
		Add<QuotaBack>(playGui2).tex = quotaBack;

		// Screens, disabled until SceneManager shows them.
		var bar = View<AmebaBar>("Bar");
		bar.back = UI<UITexture>(640, 40, SnapPoint.UpperLeft, 0, 0, Tex("BarBack", 640, 40));
		bar.logo = UI<UITexture>(120, 40, SnapPoint.UpperLeft, 0, 0, Tex("BarLogo", 120, 40));
		var backObj = Obj("BackTexture");
		var back = Add<BackTexture>(backObj);
		back.Back = Add<GUITexture>(backObj);
		back.backTex = Tex("BackPlay", 640, 960);
		back.backFullTex = Tex("BackFull", 640, 960);
		var failure = View<StageResultFailure>("StageResultFailure");
		failure.gameManager = gameManager;
		failure.textureProvider = tp;
		failure.numberTextureFactoryBuilder = numberBuilder;
		var success = View<StageResultSuccess>("StageResultSuccess");
		success.gameManager = gameManager;
		success.textureProvider = tp;
		success.numberTextureFactoryBuilder = numberBuilder;
		success.scoreStrTexture = UI<UITexture>(120, 40, SnapPoint.UpperLeft, 0, 0, Tex("ScoreString", 120, 40));
		var board = View<MissionBoard>("TopGUI", "TopGUI");
		board.textureProvider = tp;
		board.numberTextureFactoryBuilder = numberBuilder;
		board.quotaComponentBuilder = quotaBuilder;
		board.trans.texture = black;
		// Setting both snap points to Center centres the inner panel.
		board.inner.snapFrom = board.inner.snapTo = SnapPoint.Center;
		board.missions = UI<UITexture>(440, 280, SnapPoint.UpperLeft, 0, 0, tp.GetTexture(TextureIDs.MissionBack));
		board.stageNumber.pos = new Vector2(40, 30);
		board.missionStrTex = UI<UITexture>(200, 48, SnapPoint.UpperLeft, 200, 30, Tex("MissionString", 200, 48));
		board.quotaComponentContainer.pos = new Vector2(120, 100);
		board.ngsBackTexture = UI<UITexture>(440, 150, SnapPoint.UpperLeft, 0, 0, tp.GetTexture(TextureIDs.MissionNGBack));
		// Button sizes the button to the art's own width and height, here 200x80.
		board.start = Button(Tex("StartButton", 200, 80), SnapPoint.UpperMiddle, 0, 0);
		// Offset 15 right and 15 up from the lower-left corner.
		board.backButton = Button(tp.GetTexture(TextureIDs.BackButton), SnapPoint.LowerLeft, 15, -15);
		var pause = View<Pause>("Pause");
		pause.gameManager = gameManager;
		pause.textureProvider = tp;
		pause.numberTextureFactoryBuilder = numberBuilder;
		pause.audioTex = Tex("Audio");
		pause.noaudioTex = Tex("NoAudio");
		var help = View<HelpPage>("HelpPage");
		help.gameManager = gameManager;
		help.trans.texture = black;
		var bonus = View<ClearedBonus>("ClearedBonus");
		bonus.gameManager = gameManager;
		bonus.textureProvider = tp;
		bonus.trans = Trans();
		// The dialogs below load their art from Resources; the scene gives trans, sizes and places.
		var faq = View<FAQ>("FAQ");
		faq.gameManager = gameManager;
		faq.screen = new UIComponent();
		faq.trans = Trans();
		faq.back = UI<UITexture>(360, 480, SnapPoint.Center);
		faq.button = UI<UITextureButton>(240, 70, SnapPoint.LowerMiddle, 0, -40);
		faq.close = UI<UITextureButton>(48, 48, SnapPoint.UpperRight, -10, 10);
		var info = View<Appinfo>("Appinfo");
		info.gameManager = gameManager;
		info.screen = new UIComponent();
		info.trans = Trans();
		info.back = UI<UITextureButton>(360, 480, SnapPoint.Center);
		info.close = UI<UITextureButton>(48, 48, SnapPoint.UpperRight, -10, 10);
		var quit = View<Quit>("Quit");
		quit.gameManager = gameManager;
		quit.screen = new UIComponent();
		quit.trans = Trans();
		quit.back_ja = UI<UITexture>(300, 200, SnapPoint.Center);
		quit.ok_ja = UI<UITextureButton>(110, 50, SnapPoint.LowerLeft, 25, -25);
		quit.cancel_ja = UI<UITextureButton>(110, 50, SnapPoint.LowerRight, -25, -25);
		quit.back_en = UI<UITexture>(300, 200, SnapPoint.Center);
		quit.ok_en = UI<UITextureButton>(110, 50, SnapPoint.LowerLeft, 25, -25);
		quit.cancel_en = UI<UITextureButton>(110, 50, SnapPoint.LowerRight, -25, -25);
		var sheet = View<ScoreSheet>("ScoreSheet");
		sheet.gameManager = gameManager;
		sheet.screen = new UIComponent();
		sheet.trans = Trans();
		sheet.back = UI<UITextureButton>(360, 480, SnapPoint.Center);
		var daily = View<DailyItem>("DailyItem");
		daily.gameManager = gameManager;
		daily.textureProvider = tp;
		daily.trans = Trans();
		daily.gotTex = UI<UITextureButton>(200, 200, SnapPoint.Center);
		// In front of the menus; the menus part sets twitterModuleObjPrefab.
		var twitter = Obj("TwitterContainer", front, "TwitterContainer");
		// At -25 in the front frame it sits closer to the camera than the sun at -20.
		twitter.transform.localPosition = new Vector3(0, 0, -25);
		var container = Add<TwitterContainer>(twitter);
		container.gameManager = gameManager;
		Add<TweetPoster>(twitter).gameManager = gameManager;

		// SceneManager is created after every screen and HUD part it is given. GameManager holds
		// the same instance.
		sceneManager = Add<SceneManager>(Obj("SceneManager"));
		gameManager.sceneManager = sceneManager;
		var s = sceneManager;
		s.bar = bar; s.back = back; s.stageResultFailure = failure; s.stageResultSuccess = success;
		s.missionBoard = board; s.pause = pause; s.help = help; s.clearedBonus = bonus; s.faq = faq;
		s.appinfo = info; s.quit = quit; s.scoreSheet = sheet; s.dailyItem = daily; s.playGui = playGui;
		s.playGui2 = playGui2; s.twitterContainer = container; s.sun = sun; s.quotas = quotas; s.ngs = ngs;
		s.score = scoreView;

		// Effects shown where a vegetable was pulled.
		var views = Add<ScoreViewManerger>(Obj("ScoreViewManerger"));
		views.scoreObj = Plane("ScoreEffect", null);
		FillTextures(Add<ScoreEffect>(views.scoreObj), "Score.");
		views.ngObj = Plane("ScoreNgEffect", null);
		Add<ScoreNgEffect>(views.ngObj);
		views.comboObj = Obj("ScoreComboEffect", null, "Untagged", PlayLayer);
		// Takes the same camera-times-Flat rotation that a root Plane gets, since it is made with
		// Obj rather than Plane.
		views.comboObj.transform.rotation = mainCamera.transform.rotation * Flat;
		var combo = Add<ScoreComboEffect>(views.comboObj);
		combo.combo = Plane("combo", views.comboObj, 0, 0, -1);
		combo.scoreContainer = Obj("scoreContainer", views.comboObj, "Untagged", PlayLayer);
		// The multiply sign is placed at +0.6 and the score at -0.6 on the container's local x.
		combo.multiply = Plane("multiply", combo.scoreContainer, 0.6f, 0, 0);
		combo.score = Plane("score", combo.scoreContainer, -0.6f, 0, 0);
		// Only unset Texture fields of ScoreComboEffect are filled; its GameObject fields set
		// above are not touched.
		FillTextures(combo, "Score.");
		// Prefabs are made only after children and textures are in place, so these are part of
		// each prefab.
		Engine.MakePrefab(views.scoreObj); Engine.MakePrefab(views.ngObj); Engine.MakePrefab(views.comboObj);
		var disappear = Add<DisappearPoint>(Obj("DisappearPoint", null, "DisappearPoint"));
		disappear.quotaFacade = gameManager.quotaFacade;
		disappear.scoreFacade = gameManager.scoreFacade;
		disappear.ngDetector = gameManager.ngDetector;

		// Ready-Go, in front of the planet; "ready" slides in along local x, "back" pops up.
		var readyGo = Obj("ReadyGo", null, "Untagged", PlayLayer);
		readyGo.transform.rotation = mainCamera.transform.rotation * Flat;
		// The camera's rotation turns (0, 0, -20) into a point 20 units along the camera's local
		// -z from the world origin. This is the same depth as the sun's offset in the front frame.
		readyGo.transform.position = mainCamera.transform.rotation * new Vector3(0, 0, -20);
		var rg = Add<ReadyGo>(readyGo);
		rg.sound = Sound(readyGo, "readyGo");
		rg.back = Plane("back", readyGo, 0, -0.1f, 0);
		rg.ready = Plane("ready", readyGo);
		// Built last, after its sound and two planes are attached, and stored on GameManager as a
		// prefab.
		gameManager.readyGoPrefab = Engine.MakePrefab(readyGo);
	}

	/// An SE sharing the scene's sound effect sources.
	static SE AddSE (GameObject o) {
		var se = Add<SE>(o);
		// Fills every AudioSource field of SE from seSounds by field name. The combo array is not
		// an AudioSource field, so it is set on the next line.
		foreach (var f in typeof(SE).GetFields())
			if (f.FieldType == typeof(AudioSource)) f.SetValue(se, seSounds[f.Name]);
		// combo[0] is the two-combo sound, combo[1] the three and combo[2] the four.
		se.combo = new[] { seSounds["combo2"], seSounds["combo3"], seSounds["combo4"] };
		return se;
	}

	/// A screen object with its SE, the component starting disabled.
	static T View<T> (string name, string tag = "Untagged") where T : Behaviour {
		var o = Obj(name, null, tag);
		AddSE(o);
		var view = Add<T>(o);
		// Disabled straight after Add, so its OnGUI draws nothing until it is enabled.
		view.enabled = false;
		return view;
	}

	/// A play-layer plane with its own blank texture: under parent at (x, y, z) in its plane frame, or
	/// a root facing the camera.
	static GameObject Plane (string name, GameObject parent, float x = 0, float y = 0, float z = 0) {
		var o = Obj(name, parent, "Untagged", PlayLayer);
		// A root plane takes the camera's rotation times Flat. A child keeps its default local
		// rotation and only gets a position.
		if (parent == null) o.transform.rotation = mainCamera.transform.rotation * Flat;
		else o.transform.localPosition = new Vector3(x, y, z);
		// The texture is named after the plane, which is the name Driver.Show prints after
		// "showing".
		Add<MeshRenderer>(o).material.mainTexture = Tex(name);
		return o;
	}

	/// <summary>
	/// Makes a GUI component of the given size, anchored at the same snap point on both sides and
	/// offset by (x, y). Texture defaults to null for dialogs that load their own art.
	/// </summary>
	static T UI<T> (float width, float height, SnapPoint snap, float x = 0, float y = 0, Texture texture = null) where T : UIComponent, new() {
		var c = new T();
		c.size = new Vector2(width, height);
		c.snapFrom = c.snapTo = snap;
		c.pos = new Vector2(x, y);
		c.texture = texture;
		return c;
	}

	/// A button showing art as its background, at the art's size.
	static UITextureButton Button (Texture art, SnapPoint snap, float x, float y) {
		var b = UI<UITextureButton>(art.width, art.height, snap, x, y);
		// The cast needs art to be a Texture2D; any other Texture type throws
		// InvalidCastException.
		b.style.normal.background = (Texture2D)art;
		return b;
	}

	static void Size (Texture[] textures, Enum id, int width, int height) {
		// The enum is turned into its integer to index the array. The size is written on the
		// shared texture object, so every array holding it sees the change.
		var t = textures[Convert.ToInt32(id)];
		t.width = width;
		t.height = height;
	}

	/// Gives every unset public Texture field of c a blank texture named prefix + field name.
	static void FillTextures (object c, string prefix) {
		foreach (var f in c.GetType().GetFields())
			if (typeof(Texture).IsAssignableFrom(f.FieldType) && f.GetValue(c) == null) f.SetValue(c, Tex(prefix + f.Name));
	}
}
