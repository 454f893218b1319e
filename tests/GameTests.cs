/*
 * Drives the game end to end through Host.Start and Host.Run, as a person typing commands would,
 * and checks objects, statics, saved prefs and console output. Every test begins with Start, which
 * sends console output to this instance's log, wipes the prefs file and resets the statics that
 * outlive a scene, since Engine, StaticClass, Time and PlayerPrefs are shared by all tests.
 * Parallel runs are turned off for the same reason. Timings are counted in frames: wait n runs
 * n×30 frames, rounded, of 1/30 second each at time scale 1.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads a scene with the host's own builders and plays it with the host's commands.
/// </summary>
public class GameTests
{
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// Resets before Host.Start because Load wakes the new scene's scripts and its first frame runs
	/// their Start. Time.timeScale needs resetting because the tests here see it at 0.001 while the
	/// objective screen or pause menu is up.
	/// </summary>
	void Start(string scene, int level = 1, int fighter = 1)
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		StaticClass.levelIndex = level;
		StaticClass.characterIndex = fighter;
		StaticClass.music = StaticClass.volume = 1;
		StaticClass.mySensitivity = 0.5f;
		NewBehaviourScript.crnt = 0;
		Host.Start(scene);
	}

	/// <summary>
	/// Host.Run's result is dropped; once Engine.quit is set, later lines still make their calls
	/// but run no frames.
	/// </summary>
	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	/// <summary>
	/// False for a missing object and for one under an inactive parent alike; with a shared name,
	/// true if any copy is active.
	/// </summary>
	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Child 1 is LevelLock, made after the Number label in Scenes.Menu.
	/// </summary>
	static bool Locked(string level)
	{
		return GameObject.Find(level).transform.GetChild(1).gameObject.activeSelf;
	}

	int Ads()
	{
		return Regex.Matches(log.ToString(), "Ad: interstitial").Count;
	}

	[Fact]
	public void MainMenuButtons()
	{
		Start("Menu");
		Run("Canvas OnButton Exit");
		Assert.True(Shown("ExitScreen"));
		// The sliders are found only after Settings is open, since Host looks objects up among
		// active ones; Reset is expected to bring both back to 1.
		Run("Canvas OnButton No", "Canvas OnButton Settings", "VolumeSlider value 0.2", "MusicSlider value 0.3", "Canvas OnButton Reset");
		Assert.False(Shown("ExitScreen"));
		Assert.Equal(1f, Get<Slider>("VolumeSlider").value);
		Assert.Equal(1f, Get<Slider>("MusicSlider").value);
		Run("Canvas OnButton Cross", "Canvas OnButton ControlGuide", "Canvas OnButton NextPage");
		Assert.False(Shown("Settings"));
		Assert.True(Shown("Page2") && !Shown("Page1"));
		Run("Canvas OnButton PreviousPage");
		Assert.True(Shown("Page1") && !Shown("Page2"));
		Run("Canvas OnButton ControlGuideOK", "Canvas OnButton Play");
		Assert.False(Shown("ControlGuide"));
		Assert.True(Shown("CharacterScreen") && Shown("Lock"));
		// Host.Run returns false only once Engine.quit is set, which Application.Quit does.
		Assert.False(Host.Run("Canvas OnButton Yes"));
	}

	[Fact]
	public void MenuSlidersSetVolumeAndMusic()
	{
		Start("Menu");
		Run("Canvas OnButton Settings", "VolumeSlider value 0.4", "MusicSlider value 0.7");
		Assert.Equal(0.4f, StaticClass.volume);
		Assert.Equal(0.7f, StaticClass.music);
		Assert.Equal(0.4f, Get<AudioSource>("Main Camera").volume);
		Run("VolumeSlider value 0.9");
		Assert.Equal(0.7f, Get<AudioSource>("Main Camera").volume);
	}

	[Fact]
	public void BackKeyClosesTheInnermostScreen()
	{
		Start("Menu");
		// key Escape sets Engine.key for one frame; Frame clears it afterwards, so each press is
		// seen once.
		Run("Canvas OnButton Play", "CharacterScreen OnButton Next", "key Escape");
		Assert.False(Shown("LevelScreen"));
		Assert.True(Shown("CharacterScreen") && Shown("CharacterPreview") && Shown("Lock"));
		Run("key Escape", "Canvas OnButton Settings", "key Escape");
		Assert.False(Shown("CharacterScreen") || Shown("Settings") || Shown("ExitScreen"));
		Run("key Escape");
		Assert.True(Shown("ExitScreen"));
	}

	[Fact]
	public void BrowsingWrapsAndShowsLocks()
	{
		Start("Menu");
		Run("Canvas OnButton Play");
		Assert.False(Shown("Price") || Shown("Locked"));
		Run("CharacterScreen OnButton PreviousCharacter");
		Assert.True(Shown("Fighter10") && !Shown("Fighter1") && Shown("Locked"));
		Run("CharacterScreen OnButton NextCharacter", "CharacterScreen OnButton NextCharacter");
		Assert.True(Shown("Fighter2") && !Shown("Fighter1") && Shown("Locked"));
		Assert.Equal("500", Get<Text>("Price").text);
		Assert.Equal(2, PlayerPrefs.GetInt("CharacterNum"));
	}

	[Fact]
	public void ChoosingTakesOnlyUnlockedFighters()
	{
		Start("Menu");
		// Host finds PlayerPrefs by its bare type name and calls the static SetInt, converting the
		// argument 1 to int; this marks the third fighter unlocked ahead of time.
		Run("PlayerPrefs SetInt CharactersIslocked3 1", "Canvas OnButton Play", "CharacterScreen OnButton NextCharacter", "CharacterScreen OnButton Next");
		// Choosing Fighter2, still locked, is expected to show a toast and stay on the screen.
		Assert.Contains("Toast: ", log.ToString());
		Assert.True(Shown("CharacterScreen") && !Shown("LevelScreen"));
		Run("CharacterScreen OnButton NextCharacter", "CharacterScreen OnButton Next");
		Assert.True(Shown("LevelScreen") && !Shown("CharacterScreen"));
		Assert.Equal(3, StaticClass.characterIndex);
		// Reopened, the screen is back on fighter 1 and checks fighter 1's lock.
		Run("Canvas OnButton LevelBack", "CharacterScreen OnButton NextCharacter", "CharacterScreen OnButton Back", "Canvas OnButton Play");
		Assert.False(Shown("Locked"));
		Run("CharacterScreen OnButton Next");
		Assert.True(Shown("LevelScreen"));
		Assert.Equal(1, StaticClass.characterIndex);
	}

	[Fact]
	public void BuyingWithCoins()
	{
		Start("Menu");
		// 700 coins less Fighter2's price of 500 leaves 200.
		Run("PlayerPrefs SetInt CurrentCash 700", "Canvas OnButton Play", "CharacterScreen OnButton NextCharacter", "CharacterScreen OnBuy 1");
		Assert.Equal(200, PlayerPrefs.GetInt("CurrentCash"));
		Assert.False(Shown("Price") || Shown("Locked") || Shown("LowCoins"));
		Run("CharacterScreen OnButton Next");
		Assert.Equal(2, StaticClass.characterIndex);
		Run("Canvas OnButton LevelBack", "CharacterScreen OnBuy 2");
		Assert.True(Shown("LowCoins"));
		Run("wait 2.1");
		Assert.False(Shown("LowCoins"));
		Run("PlayerPrefs SetInt CurrentCash 5000", "CharacterScreen OnBuy 3");
		Assert.True(Shown("LowCoins"));
		Assert.Equal(5000, PlayerPrefs.GetInt("CurrentCash"));
	}

	[Fact]
	public void VideoUnlocksTheFighterShown()
	{
		Start("Menu");
		Run("Canvas OnButton Play", "CharacterScreen OnButton NextCharacter", "CharacterScreen OnButton NextCharacter", "CharacterScreen VideoIslocked");
		Assert.False(Shown("Locked"));
		Assert.Equal(1, PlayerPrefs.GetInt("CharactersIslocked3"));
	}

	[Fact]
	public void LevelScreenShowsLocksAndStartsLoading()
	{
		Start("Menu");
		Run("Canvas OnButton Play", "CharacterScreen OnButton Next");
		Assert.False(Locked("Level1"));
		Assert.True(Locked("Level2"));
		Run("Canvas OnLevelButton 2");
		Assert.Equal(2, StaticClass.levelIndex);
		Assert.True(Shown("Loading"));
	}

	[Fact]
	public void LoadingOpensTheGameAfterThreeSeconds()
	{
		Start("Menu", 2);
		// LevelNext's own frame plus 84 frames for wait 2.8 comes to about 2.83 seconds, still
		// short of the three-second load; 9 more frames reach about 3.13.
		Run("Canvas OnButton LevelNext", "wait 2.8");
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Run("wait 0.3");
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void LevelOneGoesThroughTheCutScene()
	{
		Start("CutScene");
		Run("wait 1.1");
		Assert.True(Get<Animator>("Door").enabled);
		Run("wait 1");
		Assert.True(Shown("PlayerCamera") && !Shown("Main Camera") && Get<Animator>("Runner").GetBool("act"));
		Run("wait 3");
		Assert.True(Shown("Loading"));
		Run("wait 3.1");
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void LevelStartsOnItsObjective()
	{
		// Level 4 and fighter 3 map to index 3 of the objective statements and index 2 of the car
		// colours.
		Start("Game", 4, 3);
		Assert.True(Shown("ObjectiveScreen") && Shown("Level4") && !Shown("Level1"));
		// A time scale of 0.001 shrinks deltaTime to 0.001/30 per frame, so delayed calls barely
		// advance until ObjectiveOK restores 1.
		Assert.Equal(0.001f, Time.timeScale);
		Assert.Equal(Get<LevelMasterHandler>("LevelMaster").objectiveStatements[3], Get<Text>("ObjectiveText").text);
		CarSelection car = Get<CarSelection>("Player");
		Assert.Equal(car.cartexture[2], car.carMaterial.color);
		Assert.Equal("Track1", Get<AudioSource>("Main Camera").clip.name);
		Run("Canvas OnButton ObjectiveOK");
		Assert.False(Shown("ObjectiveScreen"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseResumeRestartNextAndMainMenu()
	{
		Start("Game", 19);
		Run("Canvas OnButton ObjectiveOK", "Canvas OnButton Pause");
		Assert.True(Shown("PauseMenu"));
		Assert.Equal(0.001f, Time.timeScale);
		Run("Canvas OnButton Resume");
		Assert.False(Shown("PauseMenu"));
		Assert.Equal(1f, Time.timeScale);
		// crnt is set to 1 through Host to check that Restart brings it back to 0.
		Run("NewBehaviourScript crnt 1", "Canvas OnButton Restart");
		Assert.Equal(0, NewBehaviourScript.crnt);
		Assert.True(Shown("ObjectiveScreen") && Shown("Level19"));
		Assert.Equal("Track2", Get<AudioSource>("Main Camera").clip.name);
		// Next from level 19 opens 20, and from 20 returns to the menu.
		Run("Canvas OnButton Next");
		Assert.True(Shown("Level20"));
		Run("Canvas OnButton Next");
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Start("Game");
		Run("Canvas OnButton MainMenu");
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void GameSlidersSetSensitivityAndMusic()
	{
		Start("Game");
		Run("Canvas OnButton Settings", "SensitivitySlider value 0.3", "MusicSlider value 0.2", "VolumeSlider value 0.6");
		vThirdPersonCamera.State state = Get<vThirdPersonCamera>("Main Camera").CameraStateList.tpCameraStates[0];
		// Expected at twice the slider value, 0.3 giving 0.6, within four decimal places.
		Assert.Equal(0.6f, state.xMouseSensitivity, 4);
		Assert.Equal(0.6f, state.yMouseSensitivity, 4);
		Assert.Equal(0.2f, Get<AudioSource>("Canvas").volume);
		Assert.Equal(0.6f, Get<AudioSource>("Main Camera").volume);
	}

	[Fact]
	public void ReachingTheTargetWins()
	{
		Start("Game");
		// ObjectiveOK comes first, or the 0.001 time scale would stall the waits below; crnt 2
		// meets level 1's target of 2.
		Run("Canvas OnButton ObjectiveOK", "NewBehaviourScript crnt 2");
		Assert.Equal("2", Get<Text>("Count").text);
		Assert.Equal("2", Get<Text>("PointCount").text);
		Assert.Equal(Get<Text>("Target").text, Get<Text>("PointTarget").text);
		// The win is expected about three seconds later: 84 frames fall short, 9 more reach it. It
		// pays 100 coins, opens level 2 and shows one interstitial.
		Run("wait 2.8");
		Assert.False(Shown("LevelWin"));
		Run("wait 0.3");
		Assert.True(Shown("LevelWin"));
		Assert.Equal(100, PlayerPrefs.GetInt("CurrentCash"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(1, Ads());
	}

	[Fact]
	public void DeathFails()
	{
		Start("Game");
		// Host tries the Player's components in order; the Transform has no currentHealth, so the
		// vThirdPersonController stub takes the 0.
		Run("Canvas OnButton ObjectiveOK", "Player currentHealth 0", "wait 2.8");
		Assert.False(Shown("LevelFail"));
		Run("wait 0.3");
		Assert.True(Shown("LevelFail"));
		Assert.Equal(0.001f, Time.timeScale);
		Assert.Equal(1, Ads());
	}

	[Fact]
	public void LevelMasterWinPaysAndNeverLowersTheUnlock()
	{
		Start("Game", 19);
		// Winning level 19 raises the unlock to 20; a later win as level 3 leaves it there, and
		// the two wins pay 100 each.
		Run("PlayerPrefs SetInt LevelsUnlocked 5", "LevelMaster LevelWinFunction");
		Assert.True(Shown("LevelWin"));
		Assert.Equal(20, PlayerPrefs.GetInt("LevelsUnlocked"));
		Run("StaticClass levelIndex 3", "LevelMaster LevelWinFunction");
		Assert.Equal(20, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(200, PlayerPrefs.GetInt("CurrentCash"));
	}

	[Fact]
	public void EnemyHealthBar()
	{
		Start("Game");
		// Host's Parse turns Enemy1 into that object's Collider; 45 of the stub's 100 health is
		// expected as 0.45 on the bar.
		Run("Canvas OnButton ObjectiveOK", "Enemy1 currentHealth 45", "vDecalManager EnemyHit Enemy1", "vDecalManager timeIndex 0", "vDecalManager isSliderHP true");
		Assert.Equal(0.45f, Get<Slider>("Enemy_HP").value, 4);
		Run("wait 2.1");
		Assert.True(Shown("Enemy_HP"));
		Run("Enemy1 currentHealth 0", "vDecalManager timeIndex 0", "vDecalManager isSliderHP true", "wait 2.1");
		Assert.False(Shown("Enemy_HP"));
		// No active object is named none, so EnemyHit becomes null while the bar is showing.
		Run("Enemy1 currentHealth 45", "vDecalManager timeIndex 0", "vDecalManager isSliderHP true", "wait 1", "vDecalManager EnemyHit none", "wait 1.1");
		Assert.False(Shown("Enemy_HP"));
		Assert.False(vDecalManager.isSliderHP);
	}

	[Fact]
	public void AttackBoostCountsDownOnce()
	{
		Start("Game");
		// The boost runs 20 seconds; a second video after one second leaves the countdown at 19
		// rather than restarting it.
		Run("Canvas OnButton ObjectiveOK", "Canvas VideoAddAttack");
		Assert.Equal(1, GameMenuHandler.attackIndex);
		Assert.Equal("20", Get<Text>("Time_txt").text);
		Run("wait 1", "Canvas VideoAddAttack");
		Assert.Equal("19", Get<Text>("Time_txt").text);
		Run("wait 20");
		Assert.False(Shown("Time_img"));
		Assert.Equal(0, GameMenuHandler.attackIndex);
	}

	[Fact]
	public void AimButtonFlipsAiming()
	{
		Start("Game");
		Run("AimButton btnAim");
		Assert.True(Get<vShooterManager>("Player").alwaysAiming);
		Run("AimButton btnAim");
		Assert.False(Get<vShooterManager>("Player").alwaysAiming);
	}

	[Fact]
	public void GlobalValueStoresItsSettings()
	{
		Start("Menu");
		Run("GlobalValue UITpyeAppear", "GlobalValue ReadLastChoujiangTime");
		Assert.Equal(1, PlayerPrefs.GetInt("uiTpyeAppear"));
		// LastChoujiangTime is expected about one day before now, within a minute.
		DateTime stored = GlobalValue.LastChoujiangTime;
		Assert.InRange(DateTime.Now.AddDays(-1) - stored, TimeSpan.Zero, TimeSpan.FromMinutes(1));
		// Setting it through Host and reading it back is expected to keep the earlier value.
		Run("GlobalValue LastChoujiangTime 2020-01-01", "GlobalValue ReadLastChoujiangTime");
		Assert.Equal(stored.ToString(), GlobalValue.LastChoujiangTime.ToString());
		// VideoAppear 1 is expected to show the VideoLocked panel on the fighter screen.
		Run("GlobalValue VideoAppear 1", "Canvas OnButton Play");
		Assert.True(Shown("VideoLocked"));
	}
}
