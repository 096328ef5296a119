// The host's part: the scenes Mainmenu2 and GamePlay built in code, as Unity's scene files would
// hold them. The HUD of GamePlay stands far above the world, before its own camera.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// With orthographicSize 5, the HUD camera at y 1000 covers y 995 to 1005. HUD elements from
	/// hud - 3 to hud + 4.2 are in its view, and the world cameras near y 0 to 3 never reach them.
	/// </summary>
	const float hud = 1000;

	/// <summary>
	/// Engine.Load calls this through the SceneBuilder that Program.Start sets. Any other name
	/// builds nothing, so that scene stays empty.
	/// </summary>
	public static void Build (string scene) {
		if (scene == "Mainmenu2")
			Mainmenu2();
		else if (scene == "GamePlay")
			GamePlay();
		else
			Console.WriteLine("[scene] " + scene + " has no scripts here");
	}

	static void Mainmenu2 () {
		// At z -10 and looking along +z, it sees the menu plane at z 0. The MainCamera tag lets
		// Camera.main find it.
		GameObject camera = Make("Main Camera", 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<AudioSource>();
		MainMenuScript menu = Make("MainMenu", 0, 0, 0).AddComponent<MainMenuScript>();
		menu.HudCamera = camera.AddComponent<Camera>();
		menu.playButton = Button("playButton", 0, 2);
		menu.moreappsButton = Button("moreappsButton", 0, 0.5f);
		menu.feedbackButton = Button("feedbackButton", 0, -1);
		menu.removeAds = Button("removeAds", 6, 3);
		menu.restore = Button("restore", -6, 3);
		menu.exitDialog = Make("exitDialog", 0, 0, 0);
		menu.exitDialogYesButton = Button("exitDialogYesButton", -3, -3, menu.exitDialog);
		menu.exitDialogNoButton = Button("exitDialogNoButton", 3, -3, menu.exitDialog);
		// Built active so that its buttons are made as children, then hidden. Engine wakes only
		// objects active in the hierarchy, so their scripts get Awake and Start only once the
		// dialog is shown.
		menu.exitDialog.SetActive(false);
		menu.logo = Make("logo", 0, 4, 0);
		menu.logo.SetActive(false);
		menu.gorrila = Make("gorrila", -5, -2, 0);
		menu.gorrila.AddComponent<Animation>();
		menu.clickSound = new AudioClip { name = "clickSound" };
		menu.GorilaSound = new AudioClip { name = "GorilaSound" };
	}

	static void GamePlay () {
		// The only camera at hud height, so every click on a HUD element goes through it.
		GameObject hudCamera = Make("HudCamera", 0, hud, -10);
		hudCamera.AddComponent<Camera>();

		// The joystick comes first, so that the player reads where its knob is in this frame.
		GameObject joyStick = Make("joyStick", -6, hud - 3, 0);
		joyStick.AddComponent<BoxCollider>();
		joyStick.AddComponent<JoyStick>().cameraObject = hudCamera;

		GameObject player = Make("player", 0, 0, 0);
		// A box 1 wide and 2 high, standing on the player's origin.
		Box<CharacterController>(player, 1, 2);
		Gorrila gorrila = player.AddComponent<Gorrila>();
		player.AddComponent<RayCollision>();
		GameObject model = Make("GorrilaObject", 0, 0, 0, player);
		model.layer = LayerMask.NameToLayer("ShipsLayer_Hunter");
		model.AddComponent<Animation>();
		model.AddComponent<AudioSource>().clip = new AudioClip { name = "GorrilaSound" };
		model.AddComponent<Rigidbody>();
		Box<BoxCollider>(model, 1, 2);
		model.AddComponent<GorrilaCollisionScript>();
		model.AddComponent<GorrilaAnimationSwitcher>().RandomAnimationNames = new AnimationClip[] { new AnimationClip { name = "Idle" }, new AnimationClip { name = "Eating" } };
		// A child of the player, 3 up and 6 behind, so it moves with the player.
		GameObject mainCamera = Make("Main Camera", 0, 3, -6, player);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<AudioSource>();
		// Disabled from the start, so Engine.Cameras skips it. Until it is enabled, it neither
		// becomes Camera.main nor catches clicks.
		Camera cam2 = Make("cam2", 3, 2, 3, player).AddComponent<Camera>();
		cam2.enabled = false;

		GamePlay game = Make("GamePlay", 0, 0, 0).AddComponent<GamePlay>();
		game.player = player;
		game.goat = game.GorrilaObject = model;
		game.camera = mainCamera;
		game.MainCam = mainCamera.AddComponent<Camera>();
		game.cam2 = cam2;
		game.wolfHitSound = new AudioClip { name = "wolfHitSound" };
		game.buttonsound = new AudioClip { name = "buttonsound" };
		// Point i sits at x (i - 3) × 100. Point 0 is at -300, point 3 at the origin where the
		// player starts, and point 15 at 1200.
		game.Pos_array = new GameObject[16];
		for (int i = 0; i < 16; i++)
			game.Pos_array[i] = Make("Pos" + i, (i - 3) * 100, 0, 0);

		game.scoreObject = Make("score", -3, hud + 4.2f, 0);
		game.scoreObject.AddComponent<ScoreScript>();
		game.timeObject = Make("time", 0, hud + 4.2f, 0);
		game.timeObject.AddComponent<TextMesh>();
		game.timeObject.AddComponent<LevelTime>();
		game.joyStick = joyStick;
		game.pauseButton = Button("pauseButton", 7.5f, hud + 4);
		// Its three buttons are children, so hiding the dialog hides them too.
		game.pauseDialouge = Make("pauseDialouge", 0, hud, 0);
		game.resumeButton = Button("resumeButton", 0, hud + 1.5f, game.pauseDialouge);
		game.restartButton = Button("restartButton", 0, hud, game.pauseDialouge);
		game.mainMenuButton = Button("mainMenuButton", 0, hud - 1.5f, game.pauseDialouge);
		game.pauseDialouge.SetActive(false);
		game.tutorialDialouge = Make("tutorialDialouge", 0, hud, 0);
		game.tutorialDialouge.SetActive(false);
		// Left active, so the panel shows at start until its ok button hides it.
		Objectives objectives = Make("objectives", 0, hud, 0).AddComponent<Objectives>();
		objectives.okButton = Button("okButton", 3, hud - 2, objectives.gameObject);
		Slider slider = Make("healtheslider", -6, hud + 4, 0).AddComponent<Slider>();
		// maxValue is set first because the value setter clamps to [minValue, maxValue]. Under the
		// default maximum of 1, the 100 would be stored as 1.
		slider.maxValue = 100;
		slider.value = 100;
		game.healtheslider = slider.gameObject;
		// Made with Make, not Button, so it has no collider and no DialogButton.
		game.attackButton = Make("attackButton", 5, hud - 1.5f, 0);
		game.BeetAnimationButton = Button("BeetAnimationButton", 5, hud - 3);
		gorrila.jumpButton = Button("JumpButton", 7, hud - 3).GetComponent<DialogButton>();

		HealthBar bar = Make("Bar2", 4, hud + 3, 0, Make("life and time", 4, hud + 3, 0)).AddComponent<HealthBar>();
		bar.Blinking_Button = Make("Blinking_Button", 4, hud + 2, 0);
		bar.Blink = Make("Blink", 4, hud + 2, 0, bar.Blinking_Button).AddComponent<TextMesh>();
		bar.Blink.gameObject.AddComponent<SpriteRenderer>().enabled = false;
		bar.Blinking_Button.SetActive(false);

		gorrila.moveJoystickObject = joyStick;
		gorrila.GorrilaObject = model;
		gorrila.camera = mainCamera;
		gorrila.cam1 = game.MainCam;
		gorrila.cam2 = cam2;
		gorrila.clickSound = new AudioClip { name = "clickSound" };

		// Straight ahead of spawn point 3: water, LION, a hurdle off to the left, then the hunter.
		GameObject water = Make("water", 0, -1, 9.5f);
		water.tag = "water";
		water.AddComponent<BoxCollider>().size = new Vector3(6, 1, 3);
		// At x -5 it is off the straight line from the spawn. Its parent Hurdles carries the Fence
		// tag, while the hurdle itself is tagged Hurdle.
		GameObject hurdle = Make("hurdle", -5, 0, 26, Make("Hurdles", 0, 0, 0, null, "Fence"));
		hurdle.tag = "Hurdle";
		Box<BoxCollider>(hurdle, 1, 3);
		GameObject animals = Make("Animals", 0, 0, 0, null, "animal");
		// LION stands on the path at z 20; the other four stand 30 units off to the sides.
		Animal(animals, "LION", 0, 20);
		Animal(animals, "Wolf", -30, 0);
		Animal(animals, "Deer", 30, 0);
		Animal(animals, "Fox", -30, 30);
		Animal(animals, "ZEBRA", 30, 30);

		GameObject hunter = Make("Hunter", 0, 0, 40, Make("Hunters", 0, 0, 0, null, "hunter"));
		Box<BoxCollider>(hunter, 1, 2);
		hunter.AddComponent<Animation>();
		HunterScript hunterScript = hunter.AddComponent<HunterScript>();
		hunterScript.Gorrila_Object = model;
		hunterScript.Healthslider = slider;
		hunterScript.Camera1 = game.MainCam;
		hunterScript.Camera2 = cam2;
		hunterScript.fire = hunter.AddComponent<AudioSource>();
		// A prefab is no scene object; this inactive one stands in for it.
		hunterScript.Blood = Make("Blood", 0, 0, 0);
		hunterScript.Blood.SetActive(false);
		gorrila.hunter = hunter;
	}

	static void Animal (GameObject parent, string name, float x, float z) {
		// Tagged Enemy, on layer ShipsLayer, with a 2 × 2 box. Its way points lie 1 unit to either
		// side on x, so LION at x 0 walks between x -1 and 1. They are children of the parent, not
		// of the animal, so they stay put while it moves.
		GameObject animal = Make(name, x, 0, z, parent);
		animal.tag = "Enemy";
		animal.layer = LayerMask.NameToLayer("ShipsLayer");
		Box<BoxCollider>(animal, 2, 2);
		animal.AddComponent<Animation>();
		animal.AddComponent<Way_Points>().wayPoints = new Transform[] { Make(name + " way point 1", x - 1, 0, z, parent).transform, Make(name + " way point 2", x + 1, 0, z, parent).transform };
	}

	static GameObject Make (string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged") {
		GameObject o = new GameObject(name) { tag = tag };
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static GameObject Button (string name, float x, float y, GameObject parent = null) {
		GameObject button = Make(name, x, y, 0, parent);
		// Pointer rays hit the collider, and DialogButton turns the resulting OnMouseDown into its
		// click event.
		button.AddComponent<BoxCollider>();
		button.AddComponent<DialogButton>();
		return button;
	}

	// A box standing on the object's foot.
	static void Box<T> (GameObject o, float width, float height) where T : Collider, new() {
		T box = o.AddComponent<T>();
		// The center is half the height up, so the box rests on the origin: height 2 gives center
		// y 1 and a box from y 0 to 2.
		box.center = new Vector3(0, height / 2, 0);
		box.size = new Vector3(width, height, width);
	}
}
