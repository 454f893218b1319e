/*
 * Drives a ring of ten character models together with their purchase and lock overlays. Ten flags,
 * c1 to c10, mark which model is shown, and only one is set at a time. NextCharacter and
 * PreviousCharacter move that flag and the visible model one step, wrapping at the ends, then call
 * LockSetActive. LockSetActive stores the 1-based slot in the "CharacterNum" pref and shows or
 * hides Locked from that slot's "CharactersIslocked" pref. OnBuy and Islocked write those prefs,
 * and Next lets the player go on to the level screen only when the shown slot is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharacterSelectionHandler : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake so other handlers can reach Lock through it; it holds whichever instance
    /// ran Awake last.
    /// </summary>
    public static CharacterSelectionHandler instance;

	/// <summary>
	/// Indexed 0 to 9 by OnEnable and the carousel, so it needs at least ten entries.
	/// </summary>
	public GameObject[] characters;
	public GameObject levelScreen;
	public GameObject loadingScreen;
	public GameObject nextButton;
	public GameObject lowCoins;
	public GameObject coins;
	/// <summary>
	/// Indexed by 0-based slot; for an unlocked slot, the first three children of its entry are
	/// hidden.
	/// </summary>
	public GameObject[] characterProperties;
	public AudioClip buttonSound;
	public GameObject mainMenu;
	public GameObject characterPreview;
	public GameObject Lock;
	public GameObject Locked;
	public GameObject VideoLocked;
	/// <summary>
	/// c1 means characters[0] is shown. The carousel branches act on the first flag found set, so a
	/// second set flag would never be reached there.
	/// </summary>
	private bool c1=true, c2=false, c3=false, c4=false, c5=false, c6=false, c7=false, c8=false, c9=false, c10=false;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		// Every time the screen is enabled it returns to the first slot, and LockSetActive(1)
		// writes CharacterNum back to 1.
		c1 = true;
		c2 = false;
		c3 = false;
		c4 = false;
		c5 = false;
		c6 = false;
		c7 = false;
		c8 = false;
		c9 = false;
		c10 = false;
		LockSetActive(1);

		// With no stored count the default of 1 clears only slot 0's overlay. For example, a count
		// of 3 clears entries 0, 1 and 2.
		for (int b = 0; b < PlayerPrefs.GetInt("CharactersUnlocked",1); b++)
		{
			characterProperties[b].transform.GetChild(0).gameObject.SetActive(false);
			characterProperties[b].transform.GetChild(1).gameObject.SetActive(false);
			characterProperties[b].transform.GetChild(2).gameObject.SetActive(false);

		}

		// Hides all ten models before showing the first, so exactly one is visible.
		for(int i=0;i<10;i++)
		{
			characters[i].SetActive(false);
		}
		characters[0].SetActive(true);
		nextButton.SetActive(true);

	}




    /// <summary>
    /// Same loop as in OnEnable but with no default, so a missing key reads 0 and nothing is
    /// cleared; OnBuy calls it after raising the count.
    /// </summary>
    void UnlockCharacters()
    {
        for (int a = 0; a < PlayerPrefs.GetInt("CharactersUnlocked"); a++)
        {
            characterProperties[a].transform.GetChild(0).gameObject.SetActive(false);
            characterProperties[a].transform.GetChild(1).gameObject.SetActive(false);
            characterProperties[a].transform.GetChild(2).gameObject.SetActive(false);
        }
    }


    void Update()
    {

		// Refreshed every frame, so cash changes made anywhere show up without further calls.
		coins.GetComponent<Text>().text =  PlayerPrefs.GetInt("CurrentCash").ToString();


    }

    /// <summary>
    /// id is a 0-based slot index. Only 1 (price 500) and 2 (price 1000) can be bought, and any
    /// other id or too little cash goes to the low-cash branch. Example: 700 cash with id 1 leaves
    /// 200, raises CharactersUnlocked to at least 2 and sets "CharactersIslocked2" to 1.
    /// </summary>
    public void OnBuy(int id)
    {


        GetComponent<AudioSource>().PlayOneShot(buttonSound);

        if(id == 1 && PlayerPrefs.GetInt("CurrentCash")>=500 )
        {
             nextButton.SetActive(true);
            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") - 500);

            // The count only rises, so buying slot 2 first stores 3 and a later purchase of slot 1
            // leaves it at 3.
            if(PlayerPrefs.GetInt("CharactersUnlocked") < 2)
            {
                PlayerPrefs.SetInt("CharactersUnlocked", 2);
            }

            characterProperties[id].transform.GetChild(0).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(1).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(2).gameObject.SetActive(false);
            UnlockCharacters();
            // id+1 turns the 0-based index into the 1-based key that LockSetActive and Next read.
            PlayerPrefs.SetInt("CharactersIslocked"+(id+1),1);
            Locked.SetActive(false);
           
        }
        else if(id == 2 && PlayerPrefs.GetInt("CurrentCash")>=1000 )
        {
            nextButton.SetActive(true);
            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") - 1000);
            if (PlayerPrefs.GetInt("CharactersUnlocked") < 3)
            {
                PlayerPrefs.SetInt("CharactersUnlocked", 3);
            }

            characterProperties[id].transform.GetChild(0).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(1).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(2).gameObject.SetActive(false);
            UnlockCharacters();
            PlayerPrefs.SetInt("CharactersIslocked"+(id+1),1);
            Locked.SetActive(false);
        }
        else
        {
            Debug.Log("Low Cash");
            lowCoins.SetActive(true);
        }






		
    }


    public void OnButton(string name)
    {
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		switch(name)
		{



			// Each branch hides the current model, shows the next one, moves the flag and records
			// the new 1-based slot; from c10 it wraps back to slot 1.
			case "NextCharacter":

			if (c1)
			{
				characters[0].SetActive(false);
				characters[1].SetActive(true);
				nextButton.SetActive(true);
				c1 = false;
				c2 = true;
					LockSetActive (2);

			}
			else if (c2)
			{
				characters[1].SetActive(false);
				characters[2].SetActive(true);
				nextButton.SetActive(true);
				c2 = false;
				c3 = true;
					LockSetActive (3);

			}
			else if (c3)
			{
				characters[2].SetActive(false);
				characters[3].SetActive(true);
				nextButton.SetActive(true);
				c3 = false;
				c4 = true;
					LockSetActive (4);

			}
			else if (c4)
			{
				characters[3].SetActive(false);
				characters[4].SetActive(true);
				nextButton.SetActive(true);
				c4 = false;
				c5 = true;
					LockSetActive (5);

			}
			else if (c5)
			{
				characters[4].SetActive(false);
				characters[5].SetActive(true);
				nextButton.SetActive(true);
				c5 = false;
				c6 = true;
					LockSetActive (6);

			}
			else if (c6)
			{
				characters[5].SetActive(false);
				characters[6].SetActive(true);
				nextButton.SetActive(true);
				c6 = false;
				c7 = true;
					LockSetActive (7);

			}
			else if (c7)
			{
				characters[6].SetActive(false);
				characters[7].SetActive(true);
				nextButton.SetActive(true);
				c7 = false;
				c8 = true;
					LockSetActive (8);

			}
			else if (c8)
			{
				characters[7].SetActive(false);
				characters[8].SetActive(true);
				nextButton.SetActive(true);
				c8 = false;
				c9 = true;
					LockSetActive (9);

			}
			else if (c9)
			{
				characters[8].SetActive(false);
				characters[9].SetActive(true);
				nextButton.SetActive(true);
				c9 = false;
				c10 = true;
					LockSetActive (10);

			}
			else if (c10)
			{
				characters[9].SetActive(false);
				characters[0].SetActive(true);
				nextButton.SetActive(true);
				c10 = false;
				c1 = true;

					LockSetActive (1);

			}
				// Logs the value LockSetActive has just written.
				Debug.Log("CharacterNum : " + PlayerPrefs.GetInt("CharacterNum"));
			break;



			// Mirror of NextCharacter; from c1 it wraps to slot 10.
			case "PreviousCharacter":


			if (c1)
			{
				characters[0].SetActive(false);
				characters[9].SetActive(true);
				nextButton.SetActive(true);
				c1 = false;
				c10 = true;
					LockSetActive (10);

			}
			else if (c2)
			{
				characters[1].SetActive(false);
				characters[0].SetActive(true);
				nextButton.SetActive(true);
				c2 = false;
				c1 = true;
					LockSetActive (1);

			}
			else if (c3)
			{
				characters[2].SetActive(false);
				characters[1].SetActive(true);
				nextButton.SetActive(true);
				c3 = false;
				c2 = true;
					LockSetActive (2);

			}
			else if (c4)
			{
				characters[3].SetActive(false);
				characters[2].SetActive(true);
				nextButton.SetActive(true);
				c4 = false;
				c3 = true;
					LockSetActive (3);

			}
			else if (c5)
			{
				characters[4].SetActive(false);
				characters[3].SetActive(true);
				nextButton.SetActive(true);
				c5 = false;
				c4 = true;
					LockSetActive (4);

			}
			else if (c6)
			{
				characters[5].SetActive(false);
				characters[4].SetActive(true);
				nextButton.SetActive(true);
				c6 = false;
				c5 = true;
					LockSetActive (5);

			}
			else if (c7)
			{
				characters[6].SetActive(false);
				characters[5].SetActive(true);
				nextButton.SetActive(true);
				c7 = false;
				c6 = true;
					LockSetActive (6);

			}
			else if (c8)
			{
				characters[7].SetActive(false);
				characters[6].SetActive(true);
				nextButton.SetActive(true);
				c8 = false;
				c7 = true;
					LockSetActive (7);

			}
			else if (c9)
			{
				characters[8].SetActive(false);
				characters[7].SetActive(true);
				nextButton.SetActive(true);
				c9 = false;
				c8 = true;
					LockSetActive (8);

			}
			else if (c10)
			{
				characters[9].SetActive(false);
				characters[8].SetActive(true);
				nextButton.SetActive(true);
				c10 = false;
				c9 = true;
					LockSetActive (9);

			}
				Debug.Log("CharacterNum : " + PlayerPrefs.GetInt("CharacterNum"));
			break;

			case "Next":



			// These checks are independent rather than chained, so the last set flag decides
			// characterIndex.
			if (c1)
			{
					StaticClass.characterIndex = 1;

			}
			if (c2)
			{
				StaticClass.characterIndex = 2;

			}
			if (c3)
			{
				StaticClass.characterIndex = 3;
					
			}
			if (c4)
			{
				StaticClass.characterIndex = 4;

			}
			if (c5)
			{
				StaticClass.characterIndex = 5;

			}
			if (c6)
			{
				StaticClass.characterIndex = 6;

			}


			if (c7)
			{
				StaticClass.characterIndex = 7;

			}
			if (c8)
			{
				StaticClass.characterIndex = 8;

			}
			if (c9)
			{
				StaticClass.characterIndex = 9;

			}
			if (c10)
			{
					StaticClass.characterIndex = 10;
					
			}
				
				Debug.Log("CharacterNum : " + PlayerPrefs.GetInt("CharacterNum"));

				// The unlock check reads CharacterNum, which LockSetActive keeps in step with the
				// flags. Only a stored 1 counts as unlocked; a missing key reads 0, and a toast is
				// shown through the Service on "Main Camera".
				if(PlayerPrefs.GetInt("CharactersIslocked"+PlayerPrefs.GetInt("CharacterNum",1))==1){
					levelScreen.SetActive(true);
					characterPreview.SetActive(false);
					// Disabling this object means the next enable runs OnEnable again and resets
					// the carousel to slot 1.
					this.gameObject.SetActive(false);
					Lock.SetActive(false);
				}else{
					GameObject.Find("Main Camera").GetComponent<Service>().CallShowToast("该角色未解锁");
				}

			break;


			case "Back":

			mainMenu.SetActive(true);
			this.gameObject.SetActive(false);
				Lock.SetActive(false);

			break;
		}

    }



	/// <summary>
	/// Writes the slot and then reads back the lock key built from it. For example, index 4 reads
	/// "CharactersIslocked4" and shows Locked unless that key is 1.
	/// </summary>
	void LockSetActive(int index){
			PlayerPrefs.SetInt("CharacterNum",index);
			if(PlayerPrefs.GetInt("CharactersIslocked"+PlayerPrefs.GetInt("CharacterNum"))==1){
				Locked.SetActive(false);
			}else{
				Locked.SetActive(true);
			}
	}

	/// <summary>
	/// Only asks the Service for video 2; marking the slot unlocked is done separately by Islocked.
	/// </summary>
	public void VideoIslocked(){

		GameObject.Find("Main Camera").GetComponent<Service>().CallVideo(2);

	}

	/// <summary>
	/// Unlocks whichever slot CharacterNum currently holds, which is the one on screen after any
	/// carousel move.
	/// </summary>
	public void Islocked(){
		PlayerPrefs.SetInt("CharactersIslocked"+PlayerPrefs.GetInt("CharacterNum"),1);
		Locked.SetActive(false);
	}

	void Start(){

		// VideoLocked is shown only when GlobalValue.VideoAppear is exactly 1.
		if (GlobalValue.VideoAppear == 1)
		{
			VideoLocked.SetActive(true);
		}
		else {
			VideoLocked.SetActive(false);
		}

		PlayerPrefs.GetInt("CharactersIslocked"+1,1);
		// Same check as LockSetActive but without writing CharacterNum; a missing CharacterNum
		// defaults to slot 1.
		if(PlayerPrefs.GetInt("CharactersIslocked"+PlayerPrefs.GetInt("CharacterNum",1))==1){
			Locked.SetActive(false);
		}else{
			Locked.SetActive(true);
		}

	}



}
