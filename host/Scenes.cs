// The scenes that the Unity editor would hold, built in code: the objects, their components and
// the fields wired as the scenes would. Art and sound are blank placeholders.
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code while Engine.Load has its building flag set, so SetActive calls made
/// here wake nothing; Load wakes the active root objects once the builder returns.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Register("Menu", Menu);
		Engine.Register("CutScene", CutScene);
		Engine.Register("Game", Game);
	}

	/// <summary>
	/// Parents before setting the active flag, so activeInHierarchy already sees the parent; the
	/// GameObject constructor has put the object in Engine.objects, whose order is the order
	/// GameObject.Find searches.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.SetParent(parent.transform);
		o.SetActive(active);
		return o;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A Slider on its own object; Host commands such as VolumeSlider value 0.4 reach it only while
	/// it and its parents are active, since GameObject.Find skips the rest.
	/// </summary>
	static GameObject Bar(string name, GameObject parent, float value, bool active = true)
	{
		GameObject bar = Make(name, parent, active);
		bar.AddComponent<Slider>().value = value;
		return bar;
	}

	static GameObject Camera(AudioClip music)
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<AudioSource>().clip = music;
		camera.AddComponent<Service>();
		return camera;
	}

	/// <summary>
	/// Only MainMenu starts active among the canvas screens; the menu handler and the fighter
	/// handler are given the same MainMenu, CharacterPreview, LevelScreen and Loading objects.
	/// </summary>
	static void Menu()
	{
		AudioClip click = new AudioClip { name = "Click" };
		Camera(new AudioClip { name = "MenuMusic" });
		GameObject canvas = Make("Canvas");
		MenuSceneHandler menu = canvas.AddComponent<MenuSceneHandler>();
		canvas.AddComponent<AudioSource>();
		menu.buttonSound = click;
		menu.mainMenu = Make("MainMenu", canvas);
		menu.exitScreen = Make("ExitScreen", canvas, false);
		menu.settings = Make("Settings", canvas, false);
		menu.volumeSlider = Bar("VolumeSlider", menu.settings, 1);
		menu.musicSlider = Bar("MusicSlider", menu.settings, 1);
		menu.controlGuide = Make("ControlGuide", canvas, false);
		menu.Page1 = Make("Page1", menu.controlGuide);
		menu.Page2 = Make("Page2", menu.controlGuide, false);

		GameObject screen = menu.characterScreen = Make("CharacterScreen", canvas, false);
		screen.AddComponent<AudioSource>();
		CharacterSelectionHandler fighters = screen.AddComponent<CharacterSelectionHandler>();
		fighters.buttonSound = click;
		fighters.mainMenu = menu.mainMenu;
		fighters.characterPreview = menu.characterPreview = Make("CharacterPreview", screen);
		fighters.characters = new GameObject[10];
		fighters.characterProperties = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			fighters.characters[i] = Make("Fighter" + (i + 1), fighters.characterPreview);
			fighters.characterProperties[i] = Make("Properties" + (i + 1), fighters.characters[i]);
			// Only index 1 (Fighter2) gets the price 500 and index 2 (Fighter3) 1000; the other
			// labels are empty. All fighters reuse the names Price, Buy and Padlock, so a name
			// search finds the first active copy.
			Label("Price", fighters.characterProperties[i], i == 1 ? "500" : i == 2 ? "1000" : "");
			Make("Buy", fighters.characterProperties[i]);
			Make("Padlock", fighters.characterProperties[i]);
		}
		fighters.coins = Label("Coins", screen).gameObject;
		fighters.nextButton = Make("NextButton", screen);
		fighters.Lock = Make("Lock", screen, false);
		fighters.Locked = Make("Locked", screen);
		fighters.VideoLocked = Make("VideoLocked", screen);
		fighters.lowCoins = Make("LowCoins", screen, false);
		fighters.lowCoins.AddComponent<LowCashHandler>();

		menu.levelScreen = fighters.levelScreen = Make("LevelScreen", canvas, false);
		LevelSelectionHandler levels = menu.levelScreen.AddComponent<LevelSelectionHandler>();
		levels.levels = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			// Each level has the Number label as child 0 and LevelLock as child 1; the tests read
			// the lock through GetChild(1), so this order matters.
			levels.levels[i] = Make("Level" + (i + 1), menu.levelScreen);
			Label("Number", levels.levels[i], (i + 1).ToString());
			Make("LevelLock", levels.levels[i]);
		}
		menu.loading = fighters.loadingScreen = Make("Loading", canvas, false);
		menu.loading.AddComponent<LoadingHandler>();
	}

	static void CutScene()
	{
		// The door's Animator starts disabled, and PlayerCamera and Loading start inactive at the
		// root; Main Camera here is a bare untagged object with only its Transform.
		DoorAnimstrt cut = Make("DoorAnim").AddComponent<DoorAnimstrt>();
		cut.drAnim = Make("Door");
		cut.drAnim.AddComponent<Animator>().enabled = false;
		cut.nextrunAnim = Make("Runner");
		cut.nextrunAnim.AddComponent<Animator>();
		cut.Maincam = Make("Main Camera");
		cut.pcam = Make("PlayerCamera", null, false);
		cut.Loadscrn = Make("Loading", null, false);
		cut.Loadscrn.AddComponent<LoadingHandler>();
	}

	static void Game()
	{
		// No music clip here: MenuVolume gets the camera's AudioSource and the two tracks instead.
		GameObject camera = Camera(null);
		camera.AddComponent<vThirdPersonCamera>();
		MenuVolume tracks = camera.AddComponent<MenuVolume>();
		tracks.music = camera.GetComponent<AudioSource>();
		tracks.audioClip = new[] { new AudioClip { name = "Track1" }, new AudioClip { name = "Track2" } };

		GameObject player = Make("Player");
		player.tag = "Player";
		player.AddComponent<vThirdPersonController>();
		player.AddComponent<vShooterManager>();
		CarSelection car = player.AddComponent<CarSelection>();
		car.carMaterial = new Material();
		car.cartexture = new Color[10];
		// Ten colours fading from blue to red: index 0 is (0, 0.5, 1), index 9 is (1, 0.5, 0); the
		// tests expect fighter 3 to get index 2.
		for (int i = 0; i < 10; i++)
			car.cartexture[i] = new Color(i / 9f, 0.5f, 1 - i / 9f);
		for (int i = 1; i <= 2; i++)
		{
			GameObject enemy = Make("Enemy" + i);
			// This Collider is what Host's Parse returns for an argument naming an enemy, as in
			// vDecalManager EnemyHit Enemy1.
			enemy.AddComponent<Collider>();
			enemy.AddComponent<v_AIController>();
		}

		GameObject canvas = Make("Canvas");
		GameMenuHandler hud = canvas.AddComponent<GameMenuHandler>();
		canvas.AddComponent<AudioSource>();
		hud.pauseMenu = Make("PauseMenu", canvas, false);
		hud.settings = Make("Settings", canvas, false);
		hud.volume = Bar("VolumeSlider", hud.settings, 1);
		tracks.Volume = hud.volume.GetComponent<Slider>();
		hud.music = Bar("MusicSlider", hud.settings, 1);
		hud.MySensitivity = Bar("SensitivitySlider", hud.settings, 0.5f);
		hud.objectiveScreen = Make("ObjectiveScreen", canvas, false);
		GameObject win = Make("LevelWin", canvas, false);
		GameObject fail = Make("LevelFail", canvas, false);
		Text count = Label("Count", canvas);
		Text target = Label("Target", canvas);
		GetPoint point = Make("PointPanel", canvas).AddComponent<GetPoint>();
		point.number = Label("PointCount", point.gameObject);
		point.TargerNumber = Label("PointTarget", point.gameObject);
		point.lvlwin = win;
		Make("AimButton", canvas).AddComponent<Aim>();
		Bar("Enemy_HP", canvas, 1, false);
		Label("Time_txt", Make("Time_img", canvas, false));

		LevelMasterHandler master = Make("LevelMaster").AddComponent<LevelMasterHandler>();
		master.levelWin = win;
		master.objectiveScreen = hud.objectiveScreen;
		master.objectiveStatement = Label("ObjectiveText", hud.objectiveScreen);
		master.objectiveStatements = new string[20];
		master.levels = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			// Levels are inactive root objects; all twenty share the Count and Target labels and
			// the LevelWin and LevelFail panels.
			NewBehaviourScript level = (master.levels[i] = Make("Level" + (i + 1), null, false)).AddComponent<NewBehaviourScript>();
			// Integer division steps the target every five levels: levels 1 to 5 need 2, 6 to 10
			// need 3, 11 to 15 need 4 and 16 to 20 need 5, so level 1's statement reads Take down
			// 2 enemies.
			level.TargetNumber = 2 + i / 5;
			level.mytext = count;
			level.mytext2 = target;
			level.levelWin = win;
			level.levelfail = fail;
			master.objectiveStatements[i] = "Take down " + level.TargetNumber + " enemies";
		}
	}
}
