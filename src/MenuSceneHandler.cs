/*
 * Runs the main menu and switches between its panels: menu, character, level, settings and exit.
 * On Android, Update makes the back key close the top panel. It checks the character screen, then
 * the level screen, then the main menu with settings closed or open. Otherwise Update copies both
 * sliders into StaticClass and sets the menu, character screen and camera volumes. OnButton and
 * OnLevelButton are UI callbacks. A level button stores StaticClass.levelIndex and enables the
 * loading panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuSceneHandler : MonoBehaviour {

	public GameObject mainMenu;
	public GameObject exitScreen;
	public GameObject levelScreen;
	public GameObject loading;
	public GameObject settings;
	public GameObject characterScreen;
	public GameObject volumeSlider;
	public GameObject musicSlider;
	public AudioClip buttonSound;
	public GameObject controlGuide;
	public GameObject Page1;
	public GameObject Page2;
    private bool once;
	public GameObject characterPreview;


	void OnEnable(){
		


	}

	void Start(){

		// Slot 1 is marked unlocked whenever the menu starts, so the first character is never
		// locked.
		PlayerPrefs.SetInt("CharactersIslocked"+1,1);
	

	}












	void Update()
	{
		// Each back-key branch returns at once, which skips the slider and volume update for that
		// frame.
		if(characterScreen.activeSelf == true && levelScreen.activeSelf == false)
		{
			if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
			{
				characterScreen.SetActive(false);

				CharacterSelectionHandler.instance.Lock.SetActive(false);

				mainMenu.SetActive(true);
				return;
			}
		}
		else if(levelScreen.activeSelf == true)
		{
			if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
			{
				levelScreen.SetActive(false);
				characterScreen.SetActive(true);

				characterPreview.SetActive(true);

				// Lock is shown again with the character screen, matching the LevelBack button.
				CharacterSelectionHandler.instance.Lock.SetActive(true);
				return;
			}
		}
      else if (mainMenu.activeSelf == true && settings.activeSelf == false)
        {
            if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
            {
                exitScreen.SetActive(true);
                return;
            }
        }
      else if(mainMenu.activeSelf == true && settings.activeSelf == true) {
			if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
			{
				settings.SetActive(false);
				return;
			}
		}

		// Slider values override StaticClass every frame; GameMenuHandler restores its own music
		// slider from them in the game scene.
		StaticClass.volume = volumeSlider.GetComponent<Slider>().value;
		StaticClass.music = musicSlider.GetComponent<Slider>().value;

		GetComponent<AudioSource>().volume =  StaticClass.volume;
		characterScreen.GetComponent<AudioSource>().volume = StaticClass.volume;

		// The camera's audio plays at the smaller of music and volume.
		if(StaticClass.music < StaticClass.volume)
		{
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().volume = StaticClass.music;
		}
		else
		{
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().volume = StaticClass.volume;
		}

	}

	public void OnLevelButton(int number)
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		// number is 1-based, because LevelMasterHandler enables levels[number-1].
		StaticClass.levelIndex = number;

		loading.SetActive(true);

	}

	public void OnButton(string name) 
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		

		switch(name)
		{

		case "Play":

				 characterScreen.SetActive(true);
				// Depends on CharacterSelectionHandler.instance having been set by that
				// component's Awake.
				CharacterSelectionHandler.instance.Lock.SetActive(true);
			break;

		case "Exit":

				exitScreen.SetActive(true);
				break;


				
		case "Settings":

				settings.SetActive(true);

				break;


				case "Cross":

				settings.SetActive(false);

				break;

			case "RateUs":

				break;


			case "MoreGames":

				break;

			case "Game1":
				break;

			case "Game2":
				break;

			case "Game3":
				break;

		case "Yes":

			Application.Quit();

			break;

		case "No":

				exitScreen.SetActive(false);

			break;


		case "LevelBack":

			characterPreview.SetActive(true);
			characterScreen.SetActive(true);

			CharacterSelectionHandler.instance.Lock.SetActive(true);

			levelScreen.SetActive(false);

			break;

		case "LevelNext":

			// Uses whatever levelIndex was last stored by OnLevelButton.
			loading.SetActive(true);
			levelScreen.SetActive(false);
				
			break;
			
		case "NextPage":

			Page2.SetActive(true);
			Page1.SetActive(false);

			break;
			
		case "PreviousPage":

			Page1.SetActive(true);
			Page2.SetActive(false);
			
			break;


		case "Reset":

			// Resets both sliders to 1; Update copies the new values into StaticClass on the next
			// frame.
			musicSlider.GetComponent<Slider>().value = 1f;
			volumeSlider.GetComponent<Slider>().value = 1f;

			break;


			case "ControlGuide":
				
				controlGuide.SetActive(true);
				
				break;
			case "ControlGuideOK":
				
				controlGuide.SetActive(false);
				
				break;




		}

	}

	public void RewardVideoFunction()
	{

	}

	private void RewardCoins()
	{

	}

}
