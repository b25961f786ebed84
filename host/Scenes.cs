// The game's scenes, built in code by the example host: just the objects that the scripts look up
// or have fields for, named and tagged as the scripts expect, each UI button wired to its listener
// as the scene's OnClick would be.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Scenes {
	static readonly string[] LevelMethods = { "LevelOne", "LevelTwo", "LevelThree", "LevelFour", "LevelFive", "LevelSix", "LevelSeven", "LevelEight", "LevelNine", "LevelTen" };

	public static void Register () {
		Engine.Register("Loading", () => Make("Loading").AddComponent<LoadingScene>());
		Engine.Register("MainMenuScene", MainMenuScene);
		Engine.Register("DinoSelection", DinoSelection);
		Engine.Register("ModeSelection", ModeSelection);
		Engine.Register("LevelSelection", LevelSelection);
		Engine.Register("Levels", Levels);
		Engine.Register("FreeModeScene", FreeModeScene);
		Engine.Register("AnimalSelection", AnimalSelection);
		Engine.Register("MissionSelection", MissionSelection);
	}

	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true) {
		var o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		o.tag = tag;
		o.SetActive(active);
		return o;
	}

	static GameObject UIButton (string name, Action listener, GameObject parent = null) {
		GameObject o = Make(name, parent);
		o.AddComponent<Button>().onClick.AddListener(listener);
		return o;
	}

	/// <summary>A camera with the AudioScript and its clips, placeholders named after its fields.</summary>
	static Camera SoundCamera (string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0) {
		GameObject o = Make(name, null, x, y, z, tag);
		Camera camera = o.AddComponent<Camera>();
		AudioScript audio = o.AddComponent<AudioScript>();
		foreach (var field in typeof(AudioScript).GetFields())
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(audio, new AudioClip(field.Name, 1));
		return camera;
	}

	static void Clips (GameObject o) {
		Animation animation = o.AddComponent<Animation>();
		foreach (string clip in new[] { "Idle", "Trot", "Gallop", "Jump", "ButtonAnim" })
			animation.AddClip(clip, 1);
	}

	static GameObject[] Dinos (Action<GameObject> script) {
		var dinos = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			dinos[i] = Make("Dino" + (i + 1), null, 0, 0, 0, "Player", false);
			dinos[i].AddComponent<CharacterController>();
			dinos[i].AddComponent<CharacterMotor>();
			Clips(dinos[i]);
			script(dinos[i]);
		}
		return dinos;
	}

	static T Joystick<T> (GameObject controls) where T : MonoBehaviour, new() {
		GameObject joystick = Make("Joystick", controls, 0.15f, 0.25f);
		joystick.AddComponent<GUITexture>().pixelInset = new Rect(-64, -64, 128, 128);
		T script = joystick.AddComponent<T>();
		joystick.AddComponent<MultiresolutionObject>();
		return script;
	}

	/// <summary>A button drawn as a sprite and pressed through a raycast from the HUD camera.</summary>
	static GameObject SpriteButton (string name, Camera hud, float x, float y) {
		GameObject o = Make(name, null, x, y, 0, "Button");
		o.AddComponent<DialogButton>().cam = hud;
		o.AddComponent<BoxCollider>();
		o.AddComponent<SpriteRenderer>();
		return o;
	}

	static GameObject PauseScreen (PauseMenuButtons pause) {
		GameObject screen = Make("PauseScreen", null, 0, 0, 0, "Untagged", false);
		pause.PauseObj = screen;
		pause.MainMenuButton = UIButton("MainMenu", pause.MainMenuUpClickListener, screen);
		pause.NotNowButton = UIButton("NotNow", pause.NotNowUpClickListener, screen);
		pause.Restart = UIButton("Restart", pause.RestartUpClickListener, screen);
		return screen;
	}

	static void MainMenuScene () {
		SoundCamera("Main Camera");
		Make("StartAppCaller").AddComponent<StartAppShowScript>();
		MainMenuClickListeners menu = Make("Menu").AddComponent<MainMenuClickListeners>();
		menu.Play = UIButton("Play", menu.PlayUpClickListener);
		menu.RateUs = UIButton("RateUs", menu.RateUsUpClickListener);
		menu.MoreApps = UIButton("MoreApps", menu.MoreAppsUpClickListener);
		menu.Sound = UIButton("Sound", () => menu.gameObject.SendMessage("SoundClickListener"));
		menu.Sound.AddComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("volume-on", typeof(Sprite));
	}

	static void DinoSelection () {
		Camera camera = SoundCamera("Main Camera", "Untagged", 0, 2, -8);
		DinoSelection picker = Make("DinoPicker").AddComponent<DinoSelection>();
		camera.gameObject.AddComponent<OrbitCamera>().target = picker.transform;
		picker.Dino = new GameObject[5];
		for (int i = 0; i < 5; i++)
			picker.Dino[i] = Make("Dino" + (i + 1));
		picker.Back = UIButton("Back", picker.BackClickListener);
		picker.Select = UIButton("Select", picker.SelectClickListener);
		picker.Forward = UIButton("Forward", picker.ForwardClickListener);
		picker.Backward = UIButton("Backward", picker.BackwardUsUpClickListener);
	}

	static void ModeSelection () {
		SoundCamera("MainCamera", "MainCamera");
		ModeSelection modes = Make("Modes").AddComponent<ModeSelection>();
		modes.FreeMode = UIButton("FreeMode", modes.FreeModeUpClickListener);
		modes.Challenge = UIButton("Challenge", modes.ChallengeUpClickListener);
		modes.Back = UIButton("Back", modes.BackUpClickListener);
	}

	static void LevelSelection () {
		SoundCamera("Main Camera");
		LevelSelection picker = Make("LevelPicker").AddComponent<LevelSelection>();
		picker.LevelButtons = new GameObject[10];
		picker.Locks = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			var listener = (Action)Delegate.CreateDelegate(typeof(Action), picker, LevelMethods[i]);
			picker.LevelButtons[i] = UIButton("Level" + (i + 1), listener);
			picker.Locks[i] = Make("Lock" + (i + 1));
		}
		picker.loadingIMG = Make("Loading", null, 0, 0, 0, "Untagged", false);
		UIButton("Back", picker.backbtnfun);
	}

	/// <summary>Level n starts at Spawn n; its goal stands 5 units ahead.</summary>
	static void Levels () {
		Camera camera = SoundCamera("MainCamera", "MainCamera");
		CamMovement intro = camera.gameObject.AddComponent<CamMovement>();
		intro.WayPoints = new Transform[3];
		intro.speed = 10;
		camera.gameObject.AddComponent<SmoothFollowOld>().enabled = false;
		GameObject cameraPos = Make("CameraPos", null, 0, 0, 0, "CameraPos");
		Make("CameraPos1", cameraPos, 40, 20, -20);
		Make("CameraPos2", cameraPos, 25, 15, -15);
		Make("CameraPos3", cameraPos, 10, 8, -10);
		GameObject dinoPos = Make("DinoPos", null, 0, 0, 0, "DinoPos");
		Make("DinoPos1", dinoPos, 13, 0, 6);
		Make("DinoPos2", dinoPos, 13, 0, 9);
		GameObject[] dinos = Dinos(dino => {
			CharacterMovement walk = dino.AddComponent<CharacterMovement>();
			walk.enabled = false;
			walk.waypoint = new Transform[2];
		});

		GameObject game = Make("Game");
		Jump jump = game.AddComponent<Jump>();
		MainScript main = game.AddComponent<MainScript>();
		PauseMenuButtons pause = game.AddComponent<PauseMenuButtons>();
		GameFail fail = game.AddComponent<GameFail>();
		GameSuccess success = game.AddComponent<GameSuccess>();
		OkButton ok = game.AddComponent<OkButton>();
		main.Dinos = dinos;
		main.Rabbit = dinos[4];
		main.Positions = new Transform[10];
		main.Objectives = new GameObject[10];
		for (int i = 0; i < 10; i++)
			main.Positions[i] = Make("Spawn" + (i + 1), null, 10 * (i + 1)).transform;
		for (int i = 0; i < 10; i++) {
			GameObject goal = main.Objectives[i] = Make("Goal" + (i + 1), null, 10 * (i + 1), 0, 5);
			BoxCollider box = goal.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(2, 4, 2);
			goal.AddComponent<ParkingScript>();
			goal.AddComponent<Animation>();
			Make("Arrow", goal, 0, 3);
			GameObject ring = Make("Ring", goal);
			ring.AddComponent<BlinkingScript>();
			ring.AddComponent<SpriteRenderer>();
		}
		main.MapCamera = Make("MapCamera");
		main.MapCamera.AddComponent<Camera>().orthographic = true;
		main.Controls = jump.Controls = Make("Controls");
		Joystick<PlayerJoyStickMouse>(main.Controls).MainCamera = camera.transform;
		main.Buttons = jump.Buttons = Make("Buttons", camera.gameObject);
		UIButton("Pause", pause.Pausebutton, main.Buttons);
		main.jumpbtn = UIButton("Jump", jump.JumpAnimation, main.Buttons);
		main.jumpbtn.transform.localPosition = new Vector3(1, -0.5f, 2);
		main.jumpbtn.tag = "JumpBtn";
		main.jumpbtn.AddComponent<BoxCollider>();
		main.TimeText = Make("TimeText").AddComponent<Text>();
		main.ObjText = Make("ObjText").AddComponent<Text>();
		main.ObjText2 = Make("ObjText2").AddComponent<Text>();
		main.Objective = ok.Objective = intro.Objective = Make("Objective", null, 0, 0, 0, "Untagged", false);
		ok.OKbutton = UIButton("OK", ok.OKbuttonUpClickListener, main.Objective);
		main.PauseScreen = jump.PauseScreen = PauseScreen(pause);
		main.ObjFail = Make("ObjFail", null, 0, 0, 0, "Untagged", false);
		fail.MainMenuButton = UIButton("FailMainMenu", fail.MainMenuUpClickListener, main.ObjFail);
		fail.RetryButton = UIButton("Retry", fail.RetryButtonUpClickListener, main.ObjFail);
		main.ObjSuccess = Make("ObjSuccess", null, 0, 0, 0, "Untagged", false);
		success.NextButton = UIButton("Next", success.NextButtonUpClickListener, main.ObjSuccess);
		success.MainMenuButton = UIButton("SuccessMainMenu", success.MainMenuUpClickListener, main.ObjSuccess);
		Make("StartAppCaller").AddComponent<StartAppShowScript>();
		Make("Pivot", null, 0, 0, 0, "Pivot");
		SoldierMovement soldier = Make("Soldier").AddComponent<SoldierMovement>();
		soldier.speed = 2;
		soldier.WayPoints = new[] { Make("Post1", null, 0, 0, 20).transform, Make("Post2", null, 4, 0, 20).transform, Make("Post3", null, 4, 0, 24).transform };
	}

	static void FreeModeScene () {
		Camera camera = SoundCamera("MainCamera", "MainCamera", 0, 3, -6);
		camera.gameObject.AddComponent<SmoothFollowOld>();
		Camera hud = Make("HudCamera", null, 1000, 0, -10).AddComponent<Camera>();
		hud.orthographic = true;
		GameObject[] dinos = Dinos(dino => dino.AddComponent<ClickListeners>());
		GameObject modes = Make("Modes");
		AnimalsSelectionModes selection = modes.AddComponent<AnimalsSelectionModes>();
		PauseMenuButtons pause = modes.AddComponent<PauseMenuButtons>();
		GameObject controls = Make("Controls");
		Joystick<PlayerJoyStick>(controls).MainCamera = camera.transform;
		GameObject jumpButton = SpriteButton("JumpButton", hud, 1005, -3);
		GameObject pauseButton = SpriteButton("Pause", hud, 1005, 3);
		pauseButton.AddComponent<Button>().onClick.AddListener(pause.Pausebutton);
		GameObject screen = PauseScreen(pause);
		selection.Dinos = dinos;
		selection.Rabbit = dinos[4];
		selection.jumpbtn = jumpButton;
		foreach (GameObject dino in dinos) {
			ClickListeners listeners = dino.GetComponent<ClickListeners>();
			listeners.speed = 3;
			listeners.JumpButton = jumpButton;
			listeners.Controls = controls;
			listeners.Pause = pauseButton;
			listeners.PauseObj = screen;
			listeners.MainCamera = camera.gameObject;
		}
	}

	static void AnimalSelection () {
		SoundCamera("Main Camera", "Untagged", 500, 2, 80);
		AnimalSelection picker = Make("DinoPicker").AddComponent<AnimalSelection>();
		picker.SelectionButton = UIButton("Select", picker.Nextbutton);
		picker.FarwardBtn = UIButton("Forward", picker.FarwardPressed);
		picker.BackwardBtn = UIButton("Backward", picker.BackwardPressed);
		picker.previousbtn = UIButton("Back", picker.previousScene);
	}

	/// <summary>Ten level buttons in two rows facing the HUD camera, each behind its lock.</summary>
	static void MissionSelection () {
		Camera hud = SoundCamera("HudCamera", "Untagged", 0, 0, -10);
		hud.orthographic = true;
		MissionSelection picker = Make("LevelPicker").AddComponent<MissionSelection>();
		picker.HudCamera = hud;
		picker.Loading = Make("Loading", null, 0, 0, 0, "Untagged", false);
		picker.Buttons = new GameObject[10];
		picker.LevelImages = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			float x = -6 + 3 * (i % 5), y = 2 - 3 * (i / 5);
			picker.Buttons[i] = Make("Mission" + (i + 1), null, x, y);
			picker.Buttons[i].AddComponent<BoxCollider>();
			Clips(picker.Buttons[i]);
			picker.LevelImages[i] = Make("LevelImage" + (i + 1), null, x, y);
			Make("Lock", picker.LevelImages[i], 0, 0, -0.5f).AddComponent<BoxCollider>();
		}
		picker.BackButton = SpriteButton("BackButton", hud, 6, -4);
	}
}
