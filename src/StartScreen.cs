/*
 * Drives the title screen and the restart flow. GameStarting hides the start UI, shows the sound
 * button and sets the static flags that let FlappyScript play and SpawnerScript go first.
 * GameRestart only saves RS=2 and sets IsRestarting; the next Update that sees both repeats the
 * start setup, and GameRestarting then saves RS=1 and clears the flag so this runs once, and calls
 * VoiceControllCheck on the FlappyScript in the scene. Mute toggles global volume and the mute
 * button's visibility.
 */
using UnityEngine;

public class StartScreen : MonoBehaviour
{

    public GameObject StartScreenGame;
    public GameObject ButtonStart;
    public GameObject logo;
    public GameObject logo_Shine;
    public GameObject MuteButton;
    public GameObject MuteButtonShadow;
    public GameObject SoundButton;
    FlappyScript flappy;
    public GameObject Canvesn;

    static public bool IsClicked = false;
    public static bool IsMute;
    public static bool IsRestarting;

    void Start()
    {
        SoundButton.SetActive(false);
    }

    void Update()
    {
        // A released jump, a click or a finished first touch resets IsClicked, which the start and
        // restart paths set to true.
        if (Input.GetButtonUp("Jump") || Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended))
        {
            IsClicked = false;
        }


        if (PlayerPrefs.GetInt("RS") == 2 && IsRestarting)
        {
            IsClicked = true;
            ButtonStart.SetActive(false);
            FlappyScript.IsPlaying = true;
            SpawnerScript.IsOne = true;
            SpawnerScript1.IsTwo = false;
            Canvesn.SetActive(false);
            logo.SetActive(false);
            logo_Shine.SetActive(false);
            GameRestarting();
            GameRestarting2();
        }

    }

    public void GameStarting()
    {
        SoundSetActive();
        StartScreenGame.SetActive(false);
        IsClicked = true;
        ButtonStart.SetActive(false);
        FlappyScript.IsPlaying = true;
        // IsOne true and IsTwo false give the first turn to SpawnerScript, which then hands turns
        // to SpawnerScript1.
        SpawnerScript.IsOne = true;
        SpawnerScript1.IsTwo = false;
        Canvesn.SetActive(false);
        logo.SetActive(false);
        logo_Shine.SetActive(false);
    }

    public void GameRestart()
    {
        PlayerPrefs.SetInt("RS", 2);
        PlayerPrefs.SetInt("RE", 2);
        IsRestarting = true;

      

    }

    public void Mute()
    {

        IsMute = !IsMute;
        // AudioListener.volume is global, so this mutes every sound in the scene, not just this
        // object's.
        AudioListener.volume = IsMute ? 0 : 1;

        if(IsMute)
        {
            MuteButton.SetActive(false);
            MuteButtonShadow.SetActive(false);
        }
        else
        {
            MuteButton.SetActive(true);
            MuteButtonShadow.SetActive(true);
        }
    }

    public void GameRestarting()
    {
        PlayerPrefs.SetInt("RS", 1);
        
        IsRestarting = false;
        flappy = FindObjectOfType<FlappyScript>();
        flappy.VoiceControllCheck();

    }

    public void GameRestarting2()
    {
        StartScreenGame.SetActive(false);
    }

    public void SoundSetActive()
    {
        SoundButton.SetActive(true);
    }


}
