/*
 * Plays the menu music only during Intro, calling Play or Stop just on a state change.
 */
using UnityEngine;

public class PlayMusicOrNot : MonoBehaviour
{

    private AudioSource menuMusic;
    private bool musicOn;

    void Start()
    {
        menuMusic = GetComponent<AudioSource>();

        // Starting as true means no Play call is made during the first Intro.
        musicOn = true;
    }


    void Update()
    {
        if (GameStateManager.GameState == GameState.Intro && musicOn == false)
        {
            menuMusic.Play();
            musicOn = true;
        }

        if (GameStateManager.GameState != GameState.Intro && musicOn == true)
        {
            menuMusic.Stop();
            musicOn = false;
        }
    }
}
