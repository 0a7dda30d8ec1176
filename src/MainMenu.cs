/*
 * Drives the title screen: Start reads the stored sound and music switches, starts the menu music
 * if it is on, shows the banner ad, plays the play button's animation and begins sign-in. Most
 * button handlers play a click only while isSoundOn is set. They then hide or show the banner,
 * load the gameplay scene, open the store panel, or request achievements or a rewarded video.
 * SettingsGame writes the same PlayerPrefs keys and calls stopSound, onSound, playMusic and
 * stopMusic here, so this menu follows the settings without reading them again. rewardUser runs
 * from the ad SDK's static event and adds coins to the stored total.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour
{
    public GameObject play;
    /// <summary>
    /// Store panel. Its parent is the overlay that clickOnStoreButton turns on before the pop-up
    /// clip plays.
    /// </summary>
    public GameObject store;
    public GameObject gamePlayes;

    public AudioClip playSound;
    /// <summary>
    /// Plays the one-shot click for the button handlers. Music runs on MMSource instead, so
    /// stopping the music leaves clicks alone.
    /// </summary>
    public AudioSource playSource;
    public AudioSource MMSource;
    /// <summary>
    /// Set from PlayerPrefs in Start and afterwards only by stopSound and onSound. It gates each
    /// click sound in this class.
    /// </summary>
    public bool isSoundOn;
    public bool isMusicOn;

    // The handlers of these static events are removed when the menu goes away, so a fresh load of
    // this scene leaves only its own.
    void OnEnable()
    {
        // rewardUser runs for each rewarded video shown while this menu is enabled.
        ConsoliAds.onRewardedVideoAdShownEvent += rewardUser;
        GooglePlayCenterWrapper.onSignInFailedEvent += GoogleGameCenterSignInFailed;
        GooglePlayCenterWrapper.onSignInSucceededEvent += GoogleGameCenterSignInSucceded;
    }

    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= rewardUser;
        GooglePlayCenterWrapper.onSignInFailedEvent -= GoogleGameCenterSignInFailed;
        GooglePlayCenterWrapper.onSignInSucceededEvent -= GoogleGameCenterSignInSucceded;
    }

    // Use this for initialization
    void Start()
    {
        // A missing key defaults to 1, so on a first launch sound and music are on. Any stored
        // value other than 1 counts as off.
        int soundPref = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundPref == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }

        int musicPref = PlayerPrefs.GetInt(Constants.musicSource, 1);
        if (musicPref == 1)
        {
            playMusic();
            isMusicOn = true;
        }
        else
        {
            isMusicOn = false;
        }

        ConsoliGSSUtills.showBanner();
        // play the animation onces successfuly loaded.
        Animation playBtn = play.GetComponent<Animation>();
        // Plays the default clip of the Animation component. The play object must carry an
        // Animation, or GetComponent returns null and this line throws.
        playBtn.Play();

        // The sign-in result comes back through the two handlers subscribed in OnEnable, which
        // only log it.
        GooglePlayCenterWrapper.beginSignIn();
    }

    public void GoogleGameCenterSignInFailed()
    {
        Debug.Log("Sign In Failed....");
    }

    public void GoogleGameCenterSignInSucceded()
    {
        Debug.Log("Sign In Success....");
    }

    public void playMusic()
    {
        MMSource.Play();
    }

    public void stopMusic()
    {
        MMSource.Stop();
    }
    // method to load level.
    public void clickOnPlay()
    {

        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1.0f);
        }
        ConsoliAds.Instance.HideBanner();
        // Loads the scene at build index 1, the same scene clickOnFastFood loads.
        Application.LoadLevel(1);
    }

    public void clickOnBack()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1.0f);
        }
        ConsoliGSSUtills.showBanner();
        gamePlayes.SetActive(false);
    }

    public void clickOnFastFood()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1.0f);
        }
        ConsoliAds.Instance.HideBanner();
        Application.LoadLevel(1);
    }

    public void clickOnSteakHouse()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1.0f);
        }

        ConsoliAds.Instance.HideBanner();
    }

    public void clickOnAchievementButton()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1.0f);
        }
        // When not signed in, sign-in is started and achievements are requested straight after, in
        // the same call.
        if (GooglePlayCenterWrapper.isSignedIn())
        {
            GooglePlayCenterWrapper.showAcievements();
        }
        else
        {
            GooglePlayCenterWrapper.beginSignIn();
            GooglePlayCenterWrapper.showAcievements();
        }
        ConsoliGSSUtills.logScreen("clicked on achievement button");
    }

    public void clickOnStoreButton()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1.0f);
        }
        store.transform.parent.gameObject.SetActive(true);

        Animation storePopUp = store.GetComponent<Animation>();
        // The indexer returns null when no clip named store pop up exists, and that would throw
        // here. The lookup only gives back the same name.
        string storePopUps = storePopUp["store pop up"].name;
        storePopUp.Play(storePopUps);
    }

    public void clickOnCrossbutton()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1.0f);
        }
        store.transform.parent.gameObject.SetActive(true);

        Animation storePopUp = store.GetComponent<Animation>();
        string storePopUps = storePopUp["store pop down"].name;
        storePopUp.Play(storePopUps);
    }

    // method to load leaderboard.
    public void clickOnLeaderBoard()
    {
        ConsoliGSSUtills.logScreen("clicked on Leaderboard button");
    }
    // method to watch rewarded vedio.
    public void clickOnRewardedVedio()
    {
        ConsoliGSSUtills.logScreen("clicked on rewarded vedio");
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1.0f);
        }

        ConsoliGSSUtills.showRewardedVideo();
    }
    void Update()
    {
        // Unity reports the Android back button as Escape, so pressing back on the menu asks for
        // the exit ad.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ConsoliGSSUtills.logScreen("Exit Button Pressed");
            ConsoliGSSUtills.showExitAd();
        }
    }

    public void rewardUser()
    {
        // Reads the stored total, with 0 as the default, and adds 10. For example, 40 becomes 50,
        // and each shown video adds another 10.
        int totalcoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
        totalcoins += 10;
        PlayerPrefs.SetInt(Constants.totalCoins, totalcoins);
    }

    public void stopSound()
    {
        // Called by SettingsGame.toogleSound. Only this flag changes here, because SettingsGame
        // writes the preference itself.
        isSoundOn = false;
    }

    public void onSound()
    {
        isSoundOn = true;
    }
}
