/*
 * Sets up the level chosen in StaticClass.levelIndex and records wins. Start shows the objective
 * screen and calls LoadNextLevel, which slows time almost to zero. It then enables only that
 * level's root and shows its objective text. GameMenuHandler's ObjectiveOK restores the time
 * scale. LevelWinFunction pays cash and raises the stored level unlock count.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelMasterHandler : MonoBehaviour {

    public string[] objectiveStatements;
    public GameObject levelWin;
	public GameObject objectiveScreen;
	public Text objectiveStatement;
	public GameObject[] levels;

    void Start()
    {
		
		objectiveScreen.SetActive (true);
		LoadNextLevel ();
		
    }

    void LoadNextLevel()
    {
			Time.timeScale = 0.001f;
			// Every level root is disabled before one is enabled, so exactly one level is active.
			for(int i=0;i<levels.Length;i++)
			{
				levels[i].SetActive(false);
			}
			
			// levelIndex is 1-based, so level 3 uses levels[2] and objectiveStatements[2]; both
			// arrays need at least levelIndex entries.
			levels[StaticClass.levelIndex-1].SetActive(true);
			//show the task in level
			objectiveStatement.GetComponent<Text>().text = objectiveStatements[StaticClass.levelIndex - 1];
		
		
    }


    public void LevelWinFunction()
    {
			// Slows gameplay behind the win screen, the same way pausing does.
			Time.timeScale = 0.001f;
			levelWin.SetActive(true);
			// Each call adds 100 to CurrentCash.
			PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + 100);
			// Each branch raises LevelsUnlocked to levelIndex+1 only when the stored value is not
			// already higher. Winning level 3 with 2 stored saves 4, while 7 stored stays 7. A
			// levelIndex of 20 matches no branch and only pays cash.
			if(StaticClass.levelIndex==1){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=2){

					PlayerPrefs.SetInt("LevelsUnlocked",2);

				}

			}else if(StaticClass.levelIndex==2){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=3){

					PlayerPrefs.SetInt("LevelsUnlocked",3);

				}

			}else if(StaticClass.levelIndex==3){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=4){

					PlayerPrefs.SetInt("LevelsUnlocked",4);

				}

			}else if(StaticClass.levelIndex==4){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=5){

					PlayerPrefs.SetInt("LevelsUnlocked",5);

				}

			}else if(StaticClass.levelIndex==5){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=6){

					PlayerPrefs.SetInt("LevelsUnlocked",6);

				}

			}else if(StaticClass.levelIndex==6){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=7){

					PlayerPrefs.SetInt("LevelsUnlocked",7);

				}

			}else if(StaticClass.levelIndex==7){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=8){

					PlayerPrefs.SetInt("LevelsUnlocked",8);

				}

			}else if(StaticClass.levelIndex==8){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=9){

					PlayerPrefs.SetInt("LevelsUnlocked",9);

				}

			}else if(StaticClass.levelIndex==9){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=10){

					PlayerPrefs.SetInt("LevelsUnlocked",10);

				}

			}else if(StaticClass.levelIndex==10){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=11){

					PlayerPrefs.SetInt("LevelsUnlocked",11);

				}

			}else if(StaticClass.levelIndex==11){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=12){

					PlayerPrefs.SetInt("LevelsUnlocked",12);

				}

			}else if(StaticClass.levelIndex==12){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=13){

					PlayerPrefs.SetInt("LevelsUnlocked",13);

				}

			}else if(StaticClass.levelIndex==13){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=14){

					PlayerPrefs.SetInt("LevelsUnlocked",14);

				}

			}else if(StaticClass.levelIndex==14){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=15){

					PlayerPrefs.SetInt("LevelsUnlocked",15);

				}

			}else if(StaticClass.levelIndex==15){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=16){

					PlayerPrefs.SetInt("LevelsUnlocked",16);

				}

			}else if(StaticClass.levelIndex==16){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=17){

					PlayerPrefs.SetInt("LevelsUnlocked",17);

				}

			}else if(StaticClass.levelIndex==17){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=18){

					PlayerPrefs.SetInt("LevelsUnlocked",18);

				}

			}else if(StaticClass.levelIndex==18){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=19){

					PlayerPrefs.SetInt("LevelsUnlocked",19);

				}

			}else if(StaticClass.levelIndex==19){

				if(PlayerPrefs.GetInt("LevelsUnlocked")<=20){

					PlayerPrefs.SetInt("LevelsUnlocked",20);

				}

			}

   


    }







}
