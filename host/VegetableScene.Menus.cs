/*
 * Builds the title, world-select and stage-select menus under menuRoot, hooks each created
 * component to the others, and turns the stage UI, the world tiles and the Twitter screens into
 * prefabs with Engine.MakePrefab. BuildMenus is the entry point: it calls UIStagePrefab, which
 * calls Tile and Arrow, and it calls the three Twitter view builders, which all go through Panel.
 * Panel reads twitterRot and twitterPos, which BuildMenus sets from sceneManager.twitterContainer
 * before the first Panel call, so menuRoot and sceneManager must exist first. Button, Sprite,
 * Label and Control each make a child at a local position and add a renderer, a collider or text
 * to it.
 */
using UnityEngine;

public static partial class VegetableScene {
	// Pose of the Twitter panels relative to the TwitterContainer: facing the camera, 10 units nearer than the menus.
	static Quaternion twitterRot;
	static Vector3 twitterPos;

	/// The 3D menus: title (UIStageManerger local y 0), world strip (-20) and stage list (-40) in one
	/// sliding object, the back button fixed top-left, and the Twitter module prefab.
	static void BuildMenus () {
		var starBack = Sprite("starBack", menuRoot, 0, 0, Tex("starBack", 640, 960));
		// menuRoot has the camera's rotation, so local +z points away from the viewer: z 5 puts
		// the backdrop behind the menus at z 0 and their sprites at 0.05.
		starBack.transform.localPosition = new Vector3(0, 0, 5);
		var m = Obj("UIStageManerger", menuRoot);
		// SE and UIStageManerger sit on the same object, and each Sound call adds a separate
		// AudioSource to it, so the three clips get three sources.
		var se = Add<SE>(m);
		se.button1 = Sound(m, "button1");
		se.button2 = Sound(m, "button2");
		se.titleCall = Sound(m, "titleCall");
		var ui = Add<UIStageManerger>(m);
		ui.starBack = starBack;
		// h is left at 0, so this collider is a 1 x 1 square.
		ui.backUIBtn = Button<BackBtn>("BackBtn", menuRoot, -4.2f, 6.3f, 1.5f, 1);
		// Fixed on screen; 20 behind the menus so in play the rotation colliders (nearer) get presses there first.
		ui.backUIBtn.transform.localPosition = new Vector3(-4.2f, 6.3f, 20);

		var title = Obj("Title", m);
		var tm = Add<TitleManerger>(title);
		ui.titleObj = title;
		tm.stageManerger = ui;
		var logo = Sprite("TitleLogo", title, 0, 2.5f, Tex("logo", 480, 320));
		logo.transform.localRotation = Quaternion.Euler(-90, 0, 0);  // a plane in local XZ (the code scales x and z)
		var tl = Add<TitleLogo>(logo);
		tl.logoJP = Tex("logoJP", 480, 320);
		tl.logoEN = Tex("logoEN", 480, 320);
		tm.titleLogo = logo;
		// Here h is given, so the start collider is 5 wide and 2 high instead of square.
		ui.startUIBtn = Button<TitleBtn>("StartBtn", title, 0, -1.5f, 0.8f, 5, 2);
		tm.startBtn = ui.startUIBtn.gameObject;
		ui.soundUIBtn = Button<SoundBtn>("SoundBtn", title, 4.2f, 6.3f, 1.5f, 1);
		ui.soundUIBtn.on = Tex("soundOn");
		ui.soundUIBtn.off = Tex("soundOff");
		// The bg sprite is a child of the button, so it inherits the button's 1.5 scale; it starts
		// with a null texture.
		ui.soundUIBtn.bg = Sprite("bg", ui.soundUIBtn.gameObject, 0, 0, null);
		tm.soundBtn = ui.soundUIBtn.gameObject;
		ui.settingUIBtn = Button<SettingBtn>("SettingBtn", title, 4.2f, 4.7f, 1.5f, 1);
		tm.settingBtn = ui.settingUIBtn.gameObject;
		var footer = Obj("Footer", title);
		// The three footer buttons at x -3, 0 and 3 all share this y of -4.7 in title space.
		footer.transform.localPosition = new Vector3(0, -4.7f, 0);
		tm.footer = footer;
		ui.infoUIBtn = Button<InfoBtn>("InfoBtn", footer, -3, 0, 1.7f, 1);
		ui.mailUIBtn = Button<MailBtn>("MailBtn", footer, 0, 0, 1.7f, 1);
		ui.twitterUIBtn = Button<TwitterBtn>("TwitterBtn", footer, 3, 0, 1.5f, 1);

		var total = Obj("TotalStars", m);
		total.transform.localPosition = new Vector3(0, -13.7f, 0);
		ui.starTotalNumber = Add<TotalNumberContainer>(total);
		// The counter text is a second component on the TotalStars object, not a child.
		ui.starTotalNumber.current = Add<SpriteText>(total);
		ui.UIStageObj = UIStagePrefab();

		var ct = sceneManager.twitterContainer.transform;
		// Used as a local rotation under an object that has the container's rotation, this gives a
		// world rotation equal to menuRoot's. For example, if the container is unrotated,
		// twitterRot is just the camera's rotation.
		twitterRot = Quaternion.Inverse(ct.rotation) * menuRoot.transform.rotation;
		// Both values are taken once, here. Panel applies them as local values under a prefab
		// root, so the panels match the menus' pose only while that root has the container's pose
		// as it was at this point.
		twitterPos = ct.InverseTransformPoint(menuRoot.transform.TransformPoint(new Vector3(0, 0, -10)));
		var tw = Obj("TwitterModule");
		var mod = Add<TwitterModule>(tw);
		mod.PostTweetEditable = true;
		var back = Obj("TwitterBack");
		// Sprite puts the backdrop at z 0.05, and this line moves it to 0.5 in panel space. That
		// is behind the labels and controls at -0.1, because the panel's local +z points away from
		// the camera.
		Sprite("Back", Panel(back), 0, 0, Tex("TwitterBack", 480, 600)).transform.localPosition = new Vector3(0, 0, 0.5f);
		mod.backGround = Engine.MakePrefab(back);
		// Each language gets its own prefab, and each view builder makes a new root and a new
		// panel.
		mod.accountRegisterJa = RegisterView(true);
		mod.accountRegisterEn = RegisterView(false);
		mod.accountRevokeJa = RevokeView(true);
		mod.accountRevokeEn = RevokeView(false);
		mod.postTweetJa = PostView(true);
		mod.postTweetEn = PostView(false);
		sceneManager.twitterContainer.twitterModuleObjPrefab = Engine.MakePrefab(tw);
	}

	/// The stage UI, instantiated at its own pose and then parented to UIStageManerger (resting at
	/// local 0 when start is tapped), so it is built with the menus' pose.
	static GameObject UIStagePrefab () {
		// The root has no parent, so its world rotation is set directly to the menus' rotation.
		var o = Obj("UIStage");
		o.transform.rotation = menuRoot.transform.rotation;
		var ws = Obj("WorldManerger", o);
		ws.transform.localPosition = new Vector3(0, -20, 0);
		var wm = Add<WorldManerger>(ws);
		Add<UIStage>(o).worldManerger = wm;
		// This matches the nine tiles below, whose ids run from 0 to 8.
		wm.maxWorld = 9;
		wm.spring = Tile("spring", 0); wm.summer = Tile("summer", 1); wm.autumn = Tile("autumn", 2);
		wm.winter = Tile("winter", 3); wm.curry = Tile("curry", 4); wm.salad = Tile("salad", 5);
		wm.autumnK = Tile("autumnK", 6); wm.winterK = Tile("winterK", 7); wm.comming = Tile("comming", 8);
		// Arrows: planes in local XZ, scale 0.1 as the code animates; x -3.5/3.5 shown, -15/15 hidden (world 1: left hidden).
		wm.leftBtn = Arrow<LeftBtn>(o, -15);
		wm.rightBtn = Arrow<RightBtn>(o, 3.5f);
		// Both arrows point back to the same WorldManerger.
		wm.leftBtn.worldManerger = wm.rightBtn.worldManerger = wm;

		var d = Obj("WorldDetail", o);
		d.transform.localPosition = new Vector3(0, -40, 0);
		var wd = Add<WorldDetailManerger>(d);
		var btns = new WorldDetailBtn[12];
		for (var i = 0; i < 12; i++) {
			// A 3-column, 4-row grid with 2.8-unit spacing. x = (i % 3 - 1) * 2.8 and y = 4.2 - (i
			// / 3) * 2.8, using integer division. For example, i = 4 gives x 0, y 1.4, and i = 11
			// gives x 2.8, y -4.2.
			var b = btns[i] = Button<WorldDetailBtn>("Stage" + (i + 1), d, (i % 3 - 1) * 2.8f, 4.2f - i / 3 * 2.8f, 1, 2.4f, 2.4f);
			var n = Obj("Number", b.gameObject);
			n.transform.localPosition = new Vector3(0, 0.3f, -0.01f);
			n.transform.localRotation = Quaternion.Euler(0, 180, 0);  // mirrored: ones at local x -1 show right of the tens at +1
			n.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
			b.number = Add<StageNumberContainer>(n);
			b.number.dOne = Digit(n, 0);
			b.number.dTen = Digit(n, 1);
			var s = Sprite("Star", b.gameObject, 0, -0.8f, null);
			// Depth order inside a button: the star at z -0.02 is nearest, then the number at
			// -0.01, then the button's own renderer at 0, and the Bg sprite at Sprite's default
			// 0.05 is furthest back.
			s.transform.localPosition = new Vector3(0, -0.8f, -0.02f);
			s.transform.localScale = new Vector3(2, 0.6f, 1);
			b.star = Add<WorldDetailStar>(s);
			// Each field number is one higher than its texture name: stats1 gets stars0, up to
			// stats4, which gets stars3.
			b.star.stats1 = Tex("stars0", 128, 40); b.star.stats2 = Tex("stars1", 128, 40);
			b.star.stats3 = Tex("stars2", 128, 40); b.star.stats4 = Tex("stars3", 128, 40);
			var g = Sprite("Bg", b.gameObject, 0, 0, null);
			g.transform.localScale = new Vector3(2.4f, 2.4f, 1);
			b.bg = Add<WorldDetailBg>(g);
			b.bg.@lock = Tex("stageLock", 128, 128);
			b.bg.bg1 = Tex("stageBg1", 128, 128); b.bg.bg2 = Tex("stageBg2", 128, 128); b.bg.bg3 = Tex("stageBg3", 128, 128);
			b.bg.bg4 = Tex("stageBg4", 128, 128); b.bg.bg5 = Tex("stageBg5", 128, 128); b.bg.bg6 = Tex("stageBg6", 128, 128);
			b.bg.bg7 = Tex("stageBg7", 128, 128); b.bg.bg8 = Tex("stageBg8", 128, 128);
		}
		// btns[0] is Stage1 in the top-left cell, and the numbering goes along rows.
		wd.btn1 = btns[0]; wd.btn2 = btns[1]; wd.btn3 = btns[2]; wd.btn4 = btns[3]; wd.btn5 = btns[4]; wd.btn6 = btns[5];
		wd.btn7 = btns[6]; wd.btn8 = btns[7]; wd.btn9 = btns[8]; wd.btn10 = btns[9]; wd.btn11 = btns[10]; wd.btn12 = btns[11];
		wm.worldDetail = wd;
		return Engine.MakePrefab(o);
	}

	/// A world tile prefab: WorldManerger parents it and zeroes its local rotation, so it is built facing the camera.
	static GameObject Tile (string name, int id) {
		var o = Obj(name);
		o.transform.rotation = menuRoot.transform.rotation;
		o.transform.localScale = new Vector3(1.1f, 1.1f, 1);
		// The 4 x 4 collider matches the bg sprite's 4 x 4 scale. The tile's 1.1 scale then makes
		// both 4.4 units on screen.
		Box(o, new Vector3(4, 4, 0.1f));
		var w = Add<WorldBtn>(o);
		// The id is the tile's position in the order used in UIStagePrefab: spring 0 through
		// comming 8.
		w.wordID = id;
		w.bgTexture = Tex(name, 256, 256);
		w.lockTexture = Tex("worldLock", 256, 256);
		w.bgObj = Sprite("bg", o, 0, 0, null);
		w.bgObj.transform.localScale = new Vector3(4, 4, 1);
		return Engine.MakePrefab(o);
	}

	static T Arrow<T> (GameObject parent, float x) where T : ExButton {
		var o = Obj(typeof(T).Name, parent);
		// y -20 is the world strip's height, and z -0.5 puts the arrow in front of the tiles.
		o.transform.localPosition = new Vector3(x, -20, -0.5f);
		o.transform.localRotation = Quaternion.Euler(-90, 0, 0);
		o.transform.localScale = new Vector3(0.1f, 1, 0.1f);
		// With the 0.1 x/z scale, the 14 x 14 box becomes 1.4 x 1.4 world units. Local XZ is the
		// face toward the camera after the -90 degree turn about x.
		Box(o, new Vector3(14, 0.1f, 14));
		Add<MeshRenderer>(o).material.mainTexture = Tex(typeof(T).Name);
		return Add<T>(o);
	}

	static DigitModel Digit (GameObject parent, int x) {
		var o = Obj("Digit", parent);
		o.transform.localPosition = new Vector3(x, 0, 0);
		o.transform.localRotation = Quaternion.Euler(90, 0, 0);  // a plane in local XZ, facing the camera through the mirrored parent
		o.transform.localScale = new Vector3(0.28f, 1, 0.35f);
		// The renderer gets no texture here; the ten digit textures are handed to DigitModel
		// instead.
		Add<MeshRenderer>(o);
		var d = Add<DigitModel>(o);
		d.text0 = Tex("digit0", 32, 48); d.text1 = Tex("digit1", 32, 48); d.text2 = Tex("digit2", 32, 48);
		d.text3 = Tex("digit3", 32, 48); d.text4 = Tex("digit4", 32, 48); d.text5 = Tex("digit5", 32, 48);
		d.text6 = Tex("digit6", 32, 48); d.text7 = Tex("digit7", 32, 48); d.text8 = Tex("digit8", 32, 48);
		d.text9 = Tex("digit9", 32, 48);
		return d;
	}

	/// A menu button at (x, y) of its parent, scale s as the code's rest scale, with a thin collider w x h facing the camera.
	static T Button<T> (string name, GameObject parent, float x, float y, float s, float w, float h = 0) where T : Component {
		var o = Obj(name, parent);
		o.transform.localPosition = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(s, s, 1);
		// h = 0 means a square collider: w 1 gives a 1 x 1 box.
		Box(o, new Vector3(w, h > 0 ? h : w, 0.1f));
		Add<MeshRenderer>(o).material.mainTexture = Tex(name);
		return Add<T>(o);
	}

	static GameObject Sprite (string name, GameObject parent, float x, float y, Texture t) {
		var o = Obj(name, parent);
		o.transform.localPosition = new Vector3(x, y, 0.05f);
		// Callers pass null where a component assigns textures later, such as the star and bg
		// sprites.
		Add<MeshRenderer>(o).material.mainTexture = t;
		return o;
	}

	// Twitter screens: each prefab root is placed at the container by the code; a child panel carries the controls.
	static GameObject Panel (GameObject root) {
		var p = Obj("Panel", root);
		// This relies on BuildMenus having set twitterRot and twitterPos already. If Panel is
		// called before that, the panel gets the default zero rotation and position.
		p.transform.localRotation = twitterRot;
		p.transform.localPosition = twitterPos;
		return p;
	}

	static SpriteText Label (GameObject panel, string name, float y, string text) {
		var o = Obj(name, panel);
		// At -0.1 in panel space, the text sits in front of the backdrop at 0.5.
		o.transform.localPosition = new Vector3(0, y, -0.1f);
		var t = Add<SpriteText>(o);
		t.Text = text;
		return t;
	}

	static T Control<T> (GameObject panel, string name, float x, float y, float w, float h) where T : Component {
		var o = Obj(name, panel);
		o.transform.localPosition = new Vector3(x, y, -0.1f);
		Box(o, new Vector3(w, h, 0.1f));
		return Add<T>(o);
	}

	static UIButton Btn (GameObject panel, string name, float x, string text, MonoBehaviour view, string method) {
		// Every button is placed at panel y -2.5 with a 3 x 1.2 box. Callers use x -1.8 and 1.8,
		// so the centers are 3.6 apart and there is a 0.6 gap between the boxes.
		var b = Control<UIButton>(panel, name, x, -2.5f, 3, 1.2f);
		b.scriptWithMethodToInvoke = view;
		b.methodToInvoke = method;
		Add<SpriteText>(b.gameObject).Text = text;
		return b;
	}

	static GameObject RegisterView (bool ja) {
		var o = Obj("TwitterRegister" + (ja ? "Ja" : "En"));
		var v = Add<TwitterRegisterView>(o);
		var p = Panel(o);
		Label(p, "Title", 3.5f, ja ? "Twitterアカウントを登録" : "Register your Twitter account");
		Label(p, "UsernameLabel", 2.2f, ja ? "ユーザー名" : "User name");
		// Vertical layout: title 3.5, label 2.2, field 1.4, label 0.4, field -0.4, status -1.3,
		// buttons -2.5. Each field is 1 unit high, so the one at 1.4 covers 0.9 to 1.9, below its
		// label.
		v.usernameField = Control<UITextField>(p, "UsernameField", 0, 1.4f, 7, 1);
		Label(p, "PasswordLabel", 0.4f, ja ? "パスワード" : "Password");
		v.passwordField = Control<UITextField>(p, "PasswordField", 0, -0.4f, 7, 1);
		// The status label starts empty.
		v.statusText = Label(p, "Status", -1.3f, "");
		Btn(p, "RegisterButton", -1.8f, ja ? "登録" : "Register", v, "onRegisterButtonClicked");
		Btn(p, "CloseButton", 1.8f, ja ? "閉じる" : "Close", v, "onCloseButtonClicked");
		return Engine.MakePrefab(o);
	}

	static GameObject RevokeView (bool ja) {
		var o = Obj("TwitterRevoke" + (ja ? "Ja" : "En"));
		var v = Add<TwitterRevokeView>(o);
		var p = Panel(o);
		Label(p, "Title", 3.5f, ja ? "連携中のアカウント" : "Linked account");
		v.currentAccountText = Label(p, "Account", 2, "");
		v.statusText = Label(p, "Status", -1.3f, "");
		Btn(p, "RevokeButton", -1.8f, ja ? "解除" : "Revoke", v, "onRevokeButtonClicked");
		Btn(p, "CloseButton", 1.8f, ja ? "閉じる" : "Close", v, "onCloseButtonClicked");
		return Engine.MakePrefab(o);
	}

	static GameObject PostView (bool ja) {
		var o = Obj("TwitterPost" + (ja ? "Ja" : "En"));
		var v = Add<TwitterPostView>(o);
		var p = Panel(o);
		Label(p, "Title", 3.5f, ja ? "つぶやく" : "Tweet");
		// This 3.5-high field covers y -0.75 to 2.75, between the title at 3.5 and the status at
		// -1.3.
		v.tweetField = Control<UITextField>(p, "TweetField", 0, 1, 7, 3.5f);
		v.statusText = Label(p, "Status", -1.3f, "");
		// Unlike the other two views, this one keeps references to both of its buttons.
		v.submitButton = Btn(p, "SubmitButton", -1.8f, ja ? "つぶやく" : "Tweet", v, "onSubmitButtonClicked");
		v.cancelButton = Btn(p, "CancelButton", 1.8f, ja ? "キャンセル" : "Cancel", v, "onCancelButtonClicked");
		return Engine.MakePrefab(o);
	}
}
