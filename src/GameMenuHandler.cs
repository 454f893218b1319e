/*
 * Controls the in-game HUD, the pause menu and level flow. Each frame it copies the music and
 * sensitivity sliders into StaticClass and applies doubled sensitivity to the first third-person
 * camera state. It also sets its own audio volume to the lower of music and volume. While
 * vDecalManager.isSliderHP is set, it shows the hit enemy's health bar. AddAttack and the
 * AttackTime coroutine run a 20-tick boost countdown exposed through attackIndex.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMenuHandler : MonoBehaviour
{

	
	
	/// <summary>
	/// Static flag that is 1 while the boost countdown runs and 0 otherwise.
	/// </summary>
	public static int attackIndex ;
	/// <summary>
	/// Ticks left in the countdown; reset to 20 when it ends.
	/// </summary>
	private int attackTimeIndex;
	/// <summary>
	/// Keeps repeated AddAttack calls from starting a second countdown coroutine.
	/// </summary>
	private bool isAddAttack;

	public static GameMenuHandler instance;
	public GameObject pauseMenu;
	public GameObject volume;
	public GameObject music;
	public GameObject objectiveScreen;
	public GameObject MySensitivity;
	public GameObject settings;
	public static bool loadLevelScreen = false;
	public static bool isVideo;
	void Awake()
	{
		instance = this;
		// Statics outlive a scene load, so Awake resets them for each new Game scene.
		attackIndex = 0;
		attackTimeIndex = 20;
		isAddAttack = true;
		isVideo = false;
		//敌怪HP
		vDecalManager.isSliderHP = false;
		vDecalManager.timeIndex = 0;


		// Sliders are restored before Update starts copying them back; without this, Update would
		// overwrite the stored settings with the sliders' scene defaults.
		music.GetComponent<Slider>().value = StaticClass.music;
		MySensitivity.GetComponent<Slider>().value = StaticClass.mySensitivity;
		
	}

	void Update(){
		//敌怪HP
		if (vDecalManager.isSliderHP) {
			EnemySliderHP (vDecalManager.EnemyHit);
			// Counts seconds since the bar was triggered; EnemySliderHP ends the refresh at 2.
			vDecalManager.timeIndex = vDecalManager.timeIndex + Time.deltaTime;
		}
		

		StaticClass.music = music.GetComponent<Slider> ().value;
		StaticClass.mySensitivity = MySensitivity.GetComponent<Slider> ().value;


		 // Looked up by tag each frame. For example, a sensitivity of 0.5 gives 1.0 on both axes.
		 GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<vThirdPersonCamera> ().CameraStateList.tpCameraStates [0].xMouseSensitivity = StaticClass.mySensitivity * 2f;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<vThirdPersonCamera> ().CameraStateList.tpCameraStates [0].yMouseSensitivity = StaticClass.mySensitivity * 2f;


		// The effective music volume is the smaller of the two; music 0.8 with volume 0.5 plays at
		// 0.5.
		if (StaticClass.music < StaticClass.volume)
		{
			GetComponent<AudioSource>().volume =  StaticClass.music;
		}
		else
		{
			GetComponent<AudioSource>().volume = StaticClass.volume;
		}
	}

	//敌怪显示血量
	private void EnemySliderHP(Collider hitInfo)
	{
		if (hitInfo != null) {
			// Health is divided by 100 for the slider, so 40 health shows 0.4.
			float healthValue = hitInfo.gameObject.GetComponent<Invector.v_AIController> ().currentHealth / 100f;
			GameObject.Find ("Canvas").transform.Find ("Enemy_HP").GetComponent<Slider> ().value = healthValue;
			GameObject.Find ("Canvas").transform.Find ("Enemy_HP").gameObject.SetActive (true);
			Debug.Log ("血：" + healthValue);
		}
		// After two seconds the bar stops refreshing and is hidden only if the last enemy hit has
		// no health left or is gone.
		if (vDecalManager.timeIndex >= 2) {
			var healthValue = hitInfo != null ? hitInfo.gameObject.GetComponent<Invector.v_AIController> ().currentHealth / 100f : 0f;
			vDecalManager.isSliderHP = false;
			if (healthValue <= 0) {
				GameObject.Find ("Canvas").transform.Find ("Enemy_HP").gameObject.SetActive (false);
			}
		}
	}
	public void SliderHP(){
		
	}

    public void OnButton(string name)
    {

        switch(name)
        {

            case "Pause":

					// A near-zero time scale almost stops gameplay behind the pause menu; Resume
					// restores 1.
					Time.timeScale = 0.001f;
                    pauseMenu.SetActive(true);
                   

                    break;

            case "MainMenu":

                    Time.timeScale = 1;
                    // Every scene change in this switch first sets NewBehaviourScript.crnt to 0.
                    NewBehaviourScript.crnt = 0;
                    SceneManager.LoadScene("Menu");
                    break;

            case "Restart":

                    Time.timeScale = 1;
                    NewBehaviourScript.crnt = 0;
                    SceneManager.LoadScene("Game");
                    break;

            case "Resume":

                    Time.timeScale = 1;
                    pauseMenu.SetActive(false);
                    break;

            case "Next":

                    Time.timeScale = 1;
                    NewBehaviourScript.crnt = 0;
                  loadLevelScreen = true;

                    // Advances through levels up to 20. For example, 19 becomes 20 and reloads
                    // Game, while 20 goes to Menu.
                    if (StaticClass.levelIndex < 20)
                    {

                        StaticClass.levelIndex++;
                        SceneManager.LoadScene("Game");
                    }
                    else
                    {
                        SceneManager.LoadScene("Menu");
                    }
					break;

			case "Game1":

				break;

			case "Game2":

				break;

			case "Game3":

				break;
			case "Settings":
				settings.SetActive(true);
				break;
			case "Cross":
				settings.SetActive(false);
				break;
			case "ObjectiveOK":
				Time.timeScale = 1;
				objectiveScreen.SetActive(false);
				// isVideo becomes true only here, after the objective screen is dismissed, and
				// Awake clears it.
				isVideo = true;
				break;
			case "ControlGuide":
				
				break;
			case "ControlGuideOK":
				
			break;
        }

    }

	public void VideoAddAttack(){
		
		GameObject.Find ("Main Camera").GetComponent<Service> ().CallVideo(4);

	}


	/// <summary>
	/// Every call sets attackIndex and shows the timer, but the countdown starts only when none is
	/// running.
	/// </summary>
	public void AddAttack (){
		
		attackIndex = 1;
		GameObject.Find ("Canvas").transform.Find ("Time_img").gameObject.SetActive (true);
		if (isAddAttack) {
			GameObject.Find ("Canvas").transform.Find ("Time_img").Find ("Time_txt").GetComponent<Text> ().text = attackTimeIndex.ToString ();
			isAddAttack = false;
			StartCoroutine ("AttackTime");
		}
		
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so the countdown nearly stalls at the pause time scale.
	/// Each run restarts itself by name until the count reaches 0, then clears the boost for the
	/// next use.
	/// </summary>
	IEnumerator AttackTime (){
	
		yield return new WaitForSeconds (1);
		attackTimeIndex = attackTimeIndex - 1;
		GameObject.Find ("Canvas").transform.Find ("Time_img").Find ("Time_txt").GetComponent<Text> ().text = attackTimeIndex.ToString();
		if (attackTimeIndex <= 0) {
			GameObject.Find ("Canvas").transform.Find ("Time_img").gameObject.SetActive (false);
			attackTimeIndex = 20;
			attackIndex = 0;
			isAddAttack = true;
		} else {
			StartCoroutine ("AttackTime");
		}
	}

}
