/*
 * Each time the level screen is enabled, hides child 1 of each unlocked level button, using
 * LevelsUnlocked with a default of 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionHandler : MonoBehaviour {
    public GameObject[] levels;


    void OnEnable()
    {
		for (int a = 0; a < PlayerPrefs.GetInt("LevelsUnlocked",1); a++)
		{
			levels[a].transform.GetChild(1).gameObject.SetActive(false);
		}
    }












}
