/*
 * Plays looping music on musicSource, overlapping effects on soundSource and level results on
 * resultSource, so a result sound or an effect never replaces the music clip. The static _instance
 * makes the first copy the singleton that survives scene loads. Update polls the two sliders each
 * frame and pushes any changed value through the setters, and the setters write the value back to
 * the slider, so the next frame sees no difference.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Music and effect sounds for the menus and the restaurant. The first instance lives across scene
/// loads; later copies remove themselves. Volumes are saved under "savedVolume" and "savedMusicVolume".
/// </summary>
public class SoundManager_Script : MonoBehaviour
{
    public static SoundManager_Script _instance;

    public AudioSource musicSource;
    public AudioSource soundSource;
    public AudioSource resultSource;

    public AudioClip mmSound;
    public AudioClip gpSound;
    public AudioClip levelFail;
    public AudioClip levelComplete;
    public AudioClip buttonClick;
    public AudioClip plateDropping;
    public AudioClip customer;
    public AudioClip fastService;
    public AudioClip itemSelection;
    public AudioClip itemSelectedPicked;

    // Handed over by the menu; while set, moving them changes the volumes.
    public Slider volumeSilder;
    public Slider musicSilder;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        // AudioListener.volume is Unity's master volume and scales every source, so this slider
        // also scales the music on top of the music slider's own level.
        if (volumeSilder != null && volumeSilder.value != AudioListener.volume)
        {
            set_AudioListinerVolume(volumeSilder.value);
        }
        // The check only covers the slider, so musicSource must be assigned whenever musicSilder
        // is set.
        if (musicSilder != null && musicSilder.value != musicSource.volume)
        {
            set_AudioListinerMusic(musicSilder.value);
        }
    }

    public void playMusic_Sound(AudioClip clip)
    {
        // The same music already playing goes on instead of starting over.
        if (musicSource.clip == clip && musicSource.isPlaying)
        {
            return;
        }
        // Loop is set on every new clip, so the music repeats until another clip replaces it or it
        // is paused.
        musicSource.clip = clip;
        musicSource.loop = true;
        musicSource.Play();
    }

    public void gp_Sound_Stop()
    {
        // Pause keeps the play position, so gp_Sound_Resume continues from the same point rather
        // than from the start.
        musicSource.Pause();
    }

    public void gp_Sound_Resume()
    {
        musicSource.UnPause();
    }

    public void levelFail_Or_CompleteSound(AudioClip clip)
    {
        // Calling Play on a clip that is already playing restarts it from the beginning.
        resultSource.clip = clip;
        resultSource.Play();
    }

    public void Stop_levelFail_Or_CompleteSound()
    {
        resultSource.Stop();
    }

    public void buttonClickSound()
    {
        // PlayOneShot lets several effects overlap on the one source without changing its clip.
        soundSource.PlayOneShot(buttonClick);
    }

    public void PlateDropping()
    {
        soundSource.PlayOneShot(plateDropping);
    }

    public void Customer()
    {
        soundSource.PlayOneShot(customer);
    }

    public void FastService()
    {
        soundSource.PlayOneShot(fastService);
    }

    public void itemSelectionSound()
    {
        soundSource.PlayOneShot(itemSelection);
    }

    public void ItemSelectedPicked()
    {
        soundSource.PlayOneShot(itemSelectedPicked);
    }

    public void set_AudioListinerVolume(float volume)
    {
        AudioListener.volume = volume;
        // The null check lets the setters run before the menu hands over a slider, while still
        // syncing a slider that is already set.
        if (volumeSilder != null)
        {
            volumeSilder.value = volume;
        }
        PlayerPrefs.SetFloat("savedVolume", volume);
    }

    public void set_AudioListinerMusic(float volume)
    {
        musicSource.volume = volume;
        if (musicSilder != null)
        {
            musicSilder.value = volume;
        }
        PlayerPrefs.SetFloat("savedMusicVolume", volume);
    }
}
