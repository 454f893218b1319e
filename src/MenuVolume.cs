/*
 * Sets music volume from a UI slider that is reset to full at start, and in the scene named Game
 * plays the clip at a stored index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuVolume : MonoBehaviour
{
    public Slider Volume;
    public AudioSource music;
    public AudioClip[] audioClip;
    void Start()
    {
        Volume.value = 1;
        PlayerPrefs.SetInt("CharactersIslocked1", 1);

        if (SceneManager.GetActiveScene().name == "Game")
        {
            music.clip = audioClip[PlayerPrefs.GetInt("audioClip", 0)];
            music.Play();
            // Flipping the stored index after playing makes successive Game loads alternate
            // between audioClip[0] and audioClip[1].
            if (PlayerPrefs.GetInt("audioClip", 0) == 0)
            {
                PlayerPrefs.SetInt("audioClip", 1);
            }
            else
            {
                PlayerPrefs.SetInt("audioClip", 0);
            }
        }
    }

    void Update()
    {
        music.volume = Volume.value;
    }
}
