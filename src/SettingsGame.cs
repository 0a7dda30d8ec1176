/*
 * Runs the main menu's settings dialog. Start sets the sound and music toggle icons from the same
 * PlayerPrefs keys that MainMenu reads. Each toggle flips the stored value, swaps its icon and
 * calls MainMenu, so the running menu follows without a reload. The remaining handlers open and
 * close the dialog and its About page through Animation clips and sibling objects, or open
 * external pages. Each plays a button clip first, only when sound is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsGame : MonoBehaviour
{
    //class reference.
    public MainMenu mainMenu;

    // refs
    public GameObject settingsDialogue;
    /// <summary>
    /// Toggle icons by index: 0 sound on, 1 sound off, 2 music on, 3 music off. All four entries
    /// are needed.
    /// </summary>
    public Sprite[] musicSoundImages;
    public AudioClip popUp;
    public AudioClip popDown;
    public AudioClip buttonSound;
    public AudioSource buttonSource;
    /// <summary>
    /// This dialog's own copy of the sound switch. It gates the dialog's clips, and toogleSound
    /// keeps it in step with MainMenu.isSoundOn.
    /// </summary>
    public bool isSoundOn;


    void Start()
    {
        int soundPref = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundPref == 1)
        {
            // Child 2 of the dialog is the sound toggle's icon and child 3 is the music toggle's.
            // A missing key counts as on.
            settingsDialogue.transform.GetChild(2).GetComponent<Image>().sprite = musicSoundImages[0];
            isSoundOn = true;
        }
        else
        {
            settingsDialogue.transform.GetChild(2).GetComponent<Image>().sprite = musicSoundImages[1];
            isSoundOn = false;
        }

        int musicPref = PlayerPrefs.GetInt(Constants.musicSource, 1);
        if (musicPref == 1)
        {
            settingsDialogue.transform.GetChild(3).GetComponent<Image>().sprite = musicSoundImages[2];
        }
        else
        {
            settingsDialogue.transform.GetChild(3).GetComponent<Image>().sprite = musicSoundImages[3];
        }


    }
    // method to open setting dialogue box..
    public void clickOnSettingsButton()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(popUp, 1.0f);
        }
        // The parent overlay is enabled before the clip starts. The Settings Pop up clip must
        // exist, or the lookup returns null and the next line throws.
        settingsDialogue.transform.parent.gameObject.SetActive(true);

        Animation settingsPopUp = settingsDialogue.GetComponent<Animation>();
        string settingsPopUps = settingsPopUp["Settings Pop up"].name;
        settingsPopUp.Play(settingsPopUps);
    }

    // method to toogle sound.
    public void toogleSound()
    {
        // The click uses the state before the toggle, so switching sound off still clicks and
        // switching it on is silent.
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1.0f);
        }

        // The stored value decides which way the toggle goes, not isSoundOn.
        int soundPref = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (soundPref == 1)
        {
            isSoundOn = false;
           
            //stop sound.
            PlayerPrefs.SetInt(Constants.soundSource, 0);
            // Keeps MainMenu's click gating in step. Order reads the same key in its own Start.
            mainMenu.stopSound();
            settingsDialogue.transform.GetChild(2).GetComponent<Image>().sprite = musicSoundImages[1];
            
        }
        else
        {
            isSoundOn = true;
            PlayerPrefs.SetInt(Constants.soundSource, 1);
            mainMenu.onSound();
            // play sound.
            settingsDialogue.transform.GetChild(2).GetComponent<Image>().sprite = musicSoundImages[0];
        }
    }

    // method to toogle music.
    public void toogleMusic()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1.0f);
        }

        // Music touches only MainMenu's music source and its stored key. isSoundOn is left as it
        // is, so click sounds are unaffected.
        int musicPref = PlayerPrefs.GetInt(Constants.musicSource, 1);

        if (musicPref == 1)
        {
            //pause music.
            mainMenu.stopMusic();
            PlayerPrefs.SetInt(Constants.musicSource, 0);
            settingsDialogue.transform.GetChild(3).GetComponent<Image>().sprite = musicSoundImages[3];
        }
        else
        {
            //play music.
            mainMenu.playMusic();
            PlayerPrefs.SetInt(Constants.musicSource, 1);
            settingsDialogue.transform.GetChild(3).GetComponent<Image>().sprite = musicSoundImages[2];
        }
    }

    // method to click on more app.
    public void clickOnMoreApp()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1.0f);
        }
        // Hands the page address to the platform to open outside the game.
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
    // method to click on About us.

    public void clickOnAboutUs()
    {

        if (isSoundOn)
        {
            buttonSource.PlayOneShot(popDown, 1.0f);
        }

        // The About page is child 1 of the dialog's parent, and clickOnCrossOfAboutUsPage hides
        // the same object.
        settingsDialogue.transform.parent.GetChild(1).gameObject.SetActive(true);
    }

    // method to close the popup box.
    public void clickOnCross()
    {
        
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(popDown, 1.0f);
        }
        // Closing plays the Settings Pop down clip on the dialog's Animation, so that clip name
        // must exist there.
        Animation settingsPopUp = settingsDialogue.GetComponent<Animation>();
        string settingsPopUps = settingsPopUp["Settings Pop down"].name;
        settingsPopUp.Play(settingsPopUps);
    }

    public void clickOnCrossOfAboutUsPage()
    {

        if (isSoundOn)
        {
            buttonSource.PlayOneShot(popDown, 1.0f);
        }

        settingsDialogue.transform.parent.GetChild(1).gameObject.SetActive(false);
    }

    // method to Fb button.

    public void clickOnFbButton()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1.0f);
        }
        Application.OpenURL("https://www.facebook.com/melrovik");

    }

    // method to Twitter button.

    public void clickOnTwitterButton()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1.0f);
        }
        Application.OpenURL("https://twitter.com/Melrovik");
    }

    //method to Youtube button.
    public void clickOnYoutubeButton()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1.0f);
        }
        Application.OpenURL("https://www.youtube.com/channel/CHANNEL_ID");
    }
    // Update is called once per frame
    void Update()
    {


    }
}
