/*
 * Ends a level in a win or a loss. Start publishes the inspector target to StaticClass.trgtnmbr
 * and shows it. Update shows the static counter crnt. When crnt reaches the target, or the tagged
 * Player's health falls to zero, Update schedules LevelWinFunction or gameover three seconds
 * later. Either handler nearly freezes time, shows its panel and requests an ad, and a win also
 * pays cash and unlocks the next level.
 */
using UnityEngine;
using UnityEngine.UI;
using Invector.CharacterController;

public class NewBehaviourScript : MonoBehaviour {
    /// <summary>
    /// Static, so it can be read without an instance reference; Start does not reset it.
    /// </summary>
    public static int crnt;
	public Text mytext;
	public Text mytext2;
	public int TargetNumber;
	public GameObject levelWin;
	public GameObject levelfail;
	private int index = 0;
	bool once = true;
	void Start () {
		StaticClass.trgtnmbr = TargetNumber;
		mytext2.text = StaticClass.trgtnmbr.ToString ();
		once = true;
	}

	void Update () {
		mytext.text = crnt.ToString ();
		// once keeps the win or the fail from being scheduled again on later frames, and the other
		// after it.
		if (crnt >= StaticClass.trgtnmbr && once) {
			Debug.Log ("you Win");
			Invoke ("LevelWinFunction", 3f);
			once = false;
		}
		if (GameObject.FindGameObjectWithTag ("Player").GetComponent<vThirdPersonController> ().currentHealth <= 0f && levelfail.activeSelf == false && once) {
			Debug.Log ("player dead");
			Invoke ("gameover", 3f);
			once = false;
		}
	}
	void gameover(){
		Time.timeScale = 0.001f;
		levelfail.SetActive (true);
		// index is shared by both end handlers, so only the first handler to run on this instance
		// calls CallShowAds.
		index++;
		if (index == 1)
			GameObject.Find ("Main Camera").GetComponent<Service> ().CallShowAds ();
	}
	public void LevelWinFunction(){
		Time.timeScale = 0.001f;
		levelWin.SetActive (true);
		index++;
		if (index == 1)
			GameObject.Find ("Main Camera").GetComponent<Service> ().CallShowAds ();
		// GetInt returns 0 for a missing key, so the first win stores 100.
		PlayerPrefs.SetInt ("CurrentCash", PlayerPrefs.GetInt ("CurrentCash")+100);
		// Winning level n (1 to 9) raises LevelsUnlocked to n+1 only if it is not already higher:
		// winning level 3 with 2 unlocked stores 4, while with 6 unlocked it keeps 6. Other level
		// indexes unlock nothing.
		if (StaticClass.levelIndex == 1) {
			if (PlayerPrefs.GetInt ("LevelsUnlocked") <= 2) {
				PlayerPrefs.SetInt ("LevelsUnlocked", 2);
			}
		} else if (StaticClass.levelIndex == 2) {
			if (PlayerPrefs.GetInt ("LevelsUnlocked") <= 3) {
				PlayerPrefs.SetInt ("LevelsUnlocked", 3);
			}
		} else if (StaticClass.levelIndex == 3) {
			if (PlayerPrefs.GetInt ("LevelsUnlocked") <= 4) {
				PlayerPrefs.SetInt ("LevelsUnlocked", 4);
			}
		} else if (StaticClass.levelIndex == 4) {
			if (PlayerPrefs.GetInt ("LevelsUnlocked") <= 5) {
				PlayerPrefs.SetInt ("LevelsUnlocked", 5);
			}
		} else if (StaticClass.levelIndex == 5) {
			if (PlayerPrefs.GetInt ("LevelsUnlocked") <= 6) {
				PlayerPrefs.SetInt ("LevelsUnlocked", 6);
			}
		} else if (StaticClass.levelIndex == 6) {
			if (PlayerPrefs.GetInt ("LevelsUnlocked") <= 7) {
				PlayerPrefs.SetInt ("LevelsUnlocked", 7);
			}
		} else if (StaticClass.levelIndex == 7) {
			if (PlayerPrefs.GetInt ("LevelsUnlocked") <= 8) {
				PlayerPrefs.SetInt ("LevelsUnlocked", 8);
			}
		} else if (StaticClass.levelIndex == 8) {
			if (PlayerPrefs.GetInt ("LevelsUnlocked") <= 9) {
				PlayerPrefs.SetInt ("LevelsUnlocked", 9);
			}
		}else if (StaticClass.levelIndex == 9) {
			if (PlayerPrefs.GetInt ("LevelsUnlocked") <= 10) {
				PlayerPrefs.SetInt ("LevelsUnlocked", 10);
			}
		}
	} 
}
