/*
 * Drives the player-controlled bird through the Intro, Playing and Dead states held in
 * GameStateManager, reading either taps or microphone loudness as the flap input. Update switches
 * per state: it moves the bird right, sets gravity, shows or hides the score and banner ad, and
 * calls BoostOnYAxis when input arrives. FixedUpdate handles physics-side work: it slows falls
 * during Intro and tilts the sprite afterwards. Trigger and collision callbacks score candy
 * pickups or call FlappyDies, which also counts deaths for interstitial ads. The input mode lives
 * in the static IsTouching flag and the "WhatMode" pref, set by IsTouch and VoiceControll and
 * restored at start by VoiceControllCheck.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlappyScript : MonoBehaviour
{

    public AdManager adManager;

    /// <summary>
    /// Makes sure interstitial and rewarded ads are requested once per round; Playing sets it and
    /// Dead clears it.
    /// </summary>
    public bool rewardNinterLoaded = false;




    public float RotateUpSpeed = 1f;

    public float RotateDownSpeed = 1f;

    public float VelocityPerJump = 3f;

    public float XSpeed = 1f;

    public AudioClip FlyAudioClip;

    public AudioClip DeathAudioClip;

    public AudioClip Score1;
    public AudioClip Score2;
    public AudioClip Score3;

    public GameObject IntroGUI;
    public GameObject Score;
    public GameObject CandyScorePrefab;

    /// <summary>
    /// Static, so it outlives a scene reload; RestartButtonIE resets it by hand.
    /// </summary>
    public static bool IsTouching;

    public static bool IsPlaying;

    public GameObject Dead;

    public GameObject SliderMic;

    public GameObject InfoButton;

    public GameObject TapAndMakeSoundText;

    public GameObject VoiceButton;

    public GameObject TouchButton;

    public GameObject MuteButton;

    public GameObject MuteButtonShadow;

    public GameObject DieSoundButton;

    private bool WhatModeP1;
    private bool WhatModeP2;

    /// <summary>
    /// Set one second after ActivateStart runs and cleared by WasTouchedOrClicked, so an Intro tap
    /// counts only after that delay.
    /// </summary>
    private bool canStart = false;

    private GameObject candyScoreEffect;

    /// <summary>
    /// Counts candy pickups inside the one-second window opened by CandySound, to choose a rising
    /// pickup sound.
    /// </summary>
    private int CandyCounter = 0;

    /// <summary>
    /// Keeps the tilt angle between physics steps so FixFlappyRotation can add to it frame by
    /// frame.
    /// </summary>
    private Vector3 birdRotation = Vector3.zero;


    [Space(10)]
    public int microphoneDetectionThreshold;

    public Slider micInputSlider;

    public Animator an;

    public Rigidbody2D rb;


    private FlappyYAxisTravelState flappyYAxisTravelState;

    void Start()
    {
        print("huhahahahaha RE:"+PlayerPrefs.GetInt("RE"));
        PlayerPrefs.SetInt("RE",2);
        if (PlayerPrefs.GetInt("RE")!=2)
        {
            VoiceButton.GetComponent<Toggle>().isOn=true;
            VoiceButton.GetComponent<AudioSource>().enabled=false;
        }
        else
        {
            VoiceButton.GetComponent<Toggle>().isOn=false;
            TouchButton.GetComponent<Toggle>().isOn=false;
            PlayerPrefs.SetInt("RE",1);
        }
        VoiceControllCheck();

        rewardNinterLoaded = false;

        StartCoroutine("ActivateStart");

        // A stored 0 is read as no saved value, so the slider falls back to 100; a saved 0 also
        // becomes 100.
        if (PlayerPrefs.GetInt("MICSLIDERVALUE") == 0)
        {
            micInputSlider.value = 100;
        }
        else
        {
            micInputSlider.value = PlayerPrefs.GetInt("MICSLIDERVALUE");
        }

        if (StartScreen.IsMute == true)
        {
            MuteButton.SetActive(false);
            MuteButtonShadow.SetActive(false);
        }

    }

    void Update()
    {

        // Copied from the slider every frame, so moving the slider changes mic sensitivity at
        // once.
        microphoneDetectionThreshold = (int)micInputSlider.value;


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (GameStateManager.GameState == GameState.Intro)
        {
            adManager.HideBanner();
            Score.SetActive(false);

            MoveBirdOnXAxis();

            GetComponent<Rigidbody2D>().gravityScale = 0.5f;

            // Touch mode: WasTouchedOrClicked also checks the one-second delay and the vertical
            // tap zone.
            if (WasTouchedOrClicked() && StartScreen.IsClicked == true)
            {
                BoostOnYAxis();

                // The flap happens either way, but the switch to Playing needs IsPlaying to be set
                // first.
                if (IsPlaying == true)
                {
                    GameStateManager.GameState = GameState.Playing;
                }
                IntroGUI.SetActive(false);
                ScoreManagerScript.Score = 0;
            }

            // Voice mode: any jump key, click or touch end flaps the bird here, with no delay or
            // tap-zone check.
            if (IsTouching == false && StartScreen.IsClicked == true)
            {
                if (Input.GetButtonUp("Jump") || Input.GetMouseButtonDown(0) ||
                    (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended))
                {
                    BoostOnYAxis();

                    if (IsPlaying == true)
                    {
                        GameStateManager.GameState = GameState.Playing;
                        IntroGUI.SetActive(false);
                        PlayerPrefs.SetInt("RS",1);
                    }
                    ScoreManagerScript.Score = 0;
                }
            }
            StartCoroutine("ActivateStart");



        }

        if (GameStateManager.GameState == GameState.Playing)
        {
            adManager.ShowBanner();

            GetComponent<Rigidbody2D>().gravityScale = 0.6f;

            // The flag stops the ad requests from repeating every frame of a round.
            if(rewardNinterLoaded == false){
                adManager.RequestInterstitial();
                adManager.RequestRewardedVideo();
                rewardNinterLoaded = true;
            }

            Score.SetActive(true);

            MoveBirdOnXAxis();

            if (WasTouchedOrClicked())
            {
                BoostOnYAxis();
                StartScreen.IsClicked = false;
            }

            // Runs in either input mode. For example, a peak sample of 0.05 gives a loudness of
            // 0.05² × 100000 = 250, which passes the default threshold of 100.
            if (MicInput.MicLoudness > microphoneDetectionThreshold)
            {
                BoostOnYAxis();
            }


        }

        else if (GameStateManager.GameState == GameState.Dead)
        {
            adManager.HideBanner();

            SpawnerScript.IsOne = false;
            SpawnerScript1.IsTwo = false;

            // Clearing this lets the next round request ads again.
            rewardNinterLoaded = false;

            Score.SetActive(false);

        }
    }

    private void FixedUpdate()
    {
        if (GameStateManager.GameState == GameState.Intro)
        {
            // Fall brake for Intro: if the bird falls faster than 1 unit/s it gets an upward push
            // of mass × 5500 × step time, which is 110 at mass 1 and a 0.02 s fixed step.
            if (GetComponent<Rigidbody2D>().velocity.y < -1)
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, GetComponent<Rigidbody2D>().mass * 5500 * Time.deltaTime));
        }


        else if (GameStateManager.GameState == GameState.Playing || GameStateManager.GameState == GameState.Dead)
        {

            // Also runs while Dead, so the bird keeps tilting nose-down as it falls.
            FixFlappyRotation();
        }
    }

    /// <summary>
    /// Returns true only in touch mode, and only on a frame with a jump-key release, mouse press or
    /// first-touch end. During Intro the input must also come after canStart is set and land
    /// between a quarter and four fifths of screen height: with a 1000 px screen, y must be above
    /// 250 and below 800. Any Intro input clears canStart, even one outside the zone. In other
    /// states, input alone is enough.
    /// </summary>
    private bool WasTouchedOrClicked()
    {
        if (IsTouching == true)
        {
            if (Input.GetButtonUp("Jump") || Input.GetMouseButtonDown(0) ||
                (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended))
            {
                if (GameStateManager.GameState == GameState.Intro && canStart == true)
                {
                    if (Input.mousePosition.y < (Screen.height) - (Screen.height / 5))
                    {
                        if (Input.mousePosition.y > Screen.height / 4)
                        {
                            canStart = false;
                            return true;
                        }
                    }
                    canStart = false;
                    return false;
                }

                else if (GameStateManager.GameState == GameState.Intro && canStart == false)
                {
                    return false;
                }

                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// candyScoreEffect is read at pickup, so each pickup's own effect goes five seconds later.
    /// </summary>
    private IEnumerator Waiting()
    {
        GameObject effect = candyScoreEffect;
        yield return new WaitForSeconds(5.0f);
        // Uses the local copy, because a later pickup may already have replaced candyScoreEffect.
        Destroy(effect.gameObject);
    }

    private IEnumerator CandySound()
    {
        yield return new WaitForSeconds(1f);
        // Ends the pickup-sound window, so the next pickup plays Score1 again.
        CandyCounter = 0;
    }

    private IEnumerator ActivateStart()
    {
        yield return new WaitForSeconds(1f);
        canStart = true;
    }

    private IEnumerator DeadWait()
    {
        yield return new WaitForSeconds(1f);
        // The one-second delay lets the dead bird drop before every axis is frozen.
        rb.constraints = RigidbodyConstraints2D.FreezeAll;
    }

    private void MoveBirdOnXAxis()
    {
        transform.position += new Vector3(Time.deltaTime * XSpeed, 0, 0);
    }

    private void BoostOnYAxis()
    {
        // The velocity is set outright, not added, so each flap gives the same rise however fast
        // the bird was falling.
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, VelocityPerJump);
        GetComponent<AudioSource>().PlayOneShot(FlyAudioClip);
    }

    /// <summary>
    /// Rising tilts the bird up by 6 × RotateUpSpeed degrees per physics step, and other steps tilt
    /// it down by 3 × RotateDownSpeed. The result is clamped to the range -90 to 45. With both
    /// speeds at 1, the bird goes from 0 to 45 in 8 rising steps (48 clamped) and from 0 to -90 in
    /// 30 falling steps.
    /// </summary>
    private void FixFlappyRotation()
    {
        // A vertical speed of exactly zero counts as going down.
        if (GetComponent<Rigidbody2D>().velocity.y > 0)
        {
            flappyYAxisTravelState = FlappyYAxisTravelState.GoingUp;
        }
        else
        {
            flappyYAxisTravelState = FlappyYAxisTravelState.GoingDown;
        }

        var angleSlope = 0f;

        switch (flappyYAxisTravelState)
        {
            case FlappyYAxisTravelState.GoingUp:
                angleSlope = 6f * RotateUpSpeed;
                break;
            case FlappyYAxisTravelState.GoingDown:
                angleSlope = -3f * RotateDownSpeed;
                break;
            default:
                break;
        }

        birdRotation = new Vector3(0f, 0f, Mathf.Clamp(birdRotation.z + angleSlope, -90, 45));
        this.transform.eulerAngles = birdRotation;

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Hits only count while Playing, so nothing can kill or score twice once the bird is Dead.
        if (GameStateManager.GameState == GameState.Playing)
        {
            if (col.gameObject.tag == "CandyDie")
            {
                FlappyDies();
            }
            else if (col.gameObject.tag == "CandyScore")
            {
                CandyCounter++;
                Destroy(col.gameObject);
                ScoreManagerScript.Score++;
                // MoneyManger reads this flag on its next Update, adds one to Money and saves it.
                MoneyManger.IsTakin = true;
                candyScoreEffect = Instantiate(CandyScorePrefab, col.transform.position, Quaternion.identity);
                StartCoroutine(Waiting());
                // The first pickup in a window plays Score1 and opens the one-second window. The
                // second and third play Score2 and Score3, and any further pickups play nothing
                // until the counter resets.
                if (CandyCounter == 1)
                {
                    GetComponent<AudioSource>().PlayOneShot(Score1);
                    StartCoroutine(CandySound());
                }
                else if (CandyCounter == 2)
                {
                    GetComponent<AudioSource>().PlayOneShot(Score2);
                }
                else if (CandyCounter == 3)
                {
                    GetComponent<AudioSource>().PlayOneShot(Score3);
                }
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (GameStateManager.GameState == GameState.Playing)
        {
            if (col.gameObject.tag == "Floor")
            {
                FlappyDies();
            }
        }
    }

    private void FlappyDies()
    {
        // Setting Dead first makes the trigger and collision checks ignore anything hit later.
        GameStateManager.GameState = GameState.Dead;
        GetComponent<AudioSource>().PlayOneShot(DeathAudioClip);
        an.enabled = false;
        StartCoroutine(DeadWait());
        Dead.SetActive(true);

        PlayerPrefs.SetInt("DEATHCOUNT", PlayerPrefs.GetInt("DEATHCOUNT") + 1);
        // The counter is saved in prefs and carries over between restarts, so the interstitial
        // shows on the sixth death and the count then starts again from 0.
        if (PlayerPrefs.GetInt("DEATHCOUNT") > 5)
        {
            adManager.ShowInterstitial();
            PlayerPrefs.SetInt("DEATHCOUNT", 0);
            Debug.Log("Death Count reset");
        }


    }

    private enum FlappyYAxisTravelState
    {
        GoingUp,
        GoingDown
    }

    public void IsTouch()
    {
        PlayerPrefs.SetInt("WhatMode", 2);
        SliderMic.SetActive(false);
        IsTouching = true;
        Destroy(TapAndMakeSoundText);
        InfoButton.SetActive(false);
    }


    public void VoiceControll()
    {
        PlayerPrefs.SetInt("WhatMode", 1);
        SliderMic.SetActive(true);
        IsTouching = false;
        InfoButton.SetActive(true);
    }

    public void VoiceControllCheck()
    {


        // A "WhatMode" of 2 selects touch and 1 selects voice; with neither stored, both branches
        // are skipped and the toggles keep the states Start gave them.
        if (PlayerPrefs.GetInt("WhatMode") == 2)
        {
            TouchButton.GetComponent<Toggle>().isOn = true;
            VoiceButton.GetComponent<Toggle>().isOn = false;
            IsTouch();

        }
      if (PlayerPrefs.GetInt("WhatMode") == 1)
        {
           VoiceControll();
           VoiceButton.GetComponent<Toggle>().isOn = true;
           TouchButton.GetComponent<Toggle>().isOn = false;
         }


    }

    public void RestartGame()
    {
        StartCoroutine(RestartButtonIE());
    }

    IEnumerator RestartButtonIE()
    {
        DieSoundButton.GetComponent<AudioSource>().Play();
        // The half-second wait lets the button sound play before the scene reloads.
        yield return new WaitForSeconds(0.5f);
        PlayerPrefs.SetInt("MICSLIDERVALUE", (int)micInputSlider.value);
        // These are static values and survive the scene reload, so they are put back to their
        // start values here.
        GameStateManager.GameState = GameState.Intro;
        IsTouching = false;
        IsPlaying = false;
        StartScreen.IsRestarting = true;
        Application.LoadLevel(Application.loadedLevelName);
    }

 

    public void RateGame()
    {
        Application.OpenURL("market://details?id=YOUR GAME ID HERE");
    }

    public void FaceBook()
    {
        Application.OpenURL("YOUR FACEBOOK PAGE LINKE");
    }
}
