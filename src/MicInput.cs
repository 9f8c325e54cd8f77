/*
 * Records from the first microphone into a looping clip and each frame publishes the peak of
 * recent samples as the static MicLoudness. Recording stops when the object is disabled or
 * destroyed, or when the app loses focus, and starts again when focus comes back.
 */
using UnityEngine;

public class MicInput : MonoBehaviour
{
    public static float MicLoudness;

    private string _device;

    public AudioSource _clipSource;
    private AudioClip _clipRecord;

    private bool _isInitialized;


    int _sampleWindow = 128;

    void InitMic()
    {
        if (_clipSource == null)
        {
            _clipSource = GetComponent<AudioSource>();
        }

        if (_device == null) _device = Microphone.devices[0];
        // Records a looping 999-second clip at 44100 Hz, so the write position wraps rather than
        // stopping.
        _clipRecord = Microphone.Start(_device, true, 999, 44100);
        _clipSource.clip = _clipRecord;
    }

    public void StopMicrophone()
    {
        Microphone.End(_device);
    }

    float LevelMax()
    {
        float levelMax = 0;
        float[] waveData = new float[_sampleWindow];
        // Reads the 128 samples that end one sample before the current write position.
        int micPosition = Microphone.GetPosition(_device) - (_sampleWindow + 1);

        // Returns 0 early in recording, before 129 samples exist, and also right after the write
        // position wraps back near the start.
        if (micPosition < 0) return 0;

        _clipRecord.GetData(waveData, micPosition);

        for (int i = 0; i < _sampleWindow; ++i)
        {
            // Squaring makes negative samples count the same as positive ones: -0.1 and 0.1 both
            // give 0.01.
            float wavePeak = waveData[i] * waveData[i];
            if (levelMax < wavePeak)
            {
                levelMax = wavePeak;
            }
        }
        return levelMax;
    }

    void Update()
    {
        // The scale puts the squared peak into slider units, so a peak sample of 0.01 gives 10.
        MicLoudness = LevelMax() * 100000;
    }

    void OnEnable()
    {
        InitMic();
        _isInitialized = true;
    }

    void OnDisable()
    {
        StopMicrophone();
    }

    void OnDestroy()
    {
        StopMicrophone();
    }

    void OnApplicationFocus(bool focus)
    {
        if (focus && !_isInitialized)
        {
            InitMic();
            _isInitialized = true;
        }
        if (!focus)
        {
            StopMicrophone();
            _isInitialized = false;
        }
    }
}
