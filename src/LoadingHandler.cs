using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingHandler : MonoBehaviour {

	AsyncOperation async;

    // Use this for initialization
    void Start () {

        // Level 1 goes through the cut scene first, whose own loading screen then loads the game
        // scene; every other level loads the game scene directly.
        if(StaticClass.levelIndex == 1 && SceneManager.GetActiveScene().name != "CutScene")
        {
            async = SceneManager.LoadSceneAsync("CutScene");
        }
        else
        {
            async = SceneManager.LoadSceneAsync("Game");
        }
        // Activation is held back so the loading screen stays up for at least three seconds, even
        // if loading ends sooner.
        async.allowSceneActivation = false;


        StartCoroutine(LoadWait());
        
    }

    IEnumerator LoadWait()
    {
        yield return new WaitForSeconds(3);
        async.allowSceneActivation = true;
    }



}
