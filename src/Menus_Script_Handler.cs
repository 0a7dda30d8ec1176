/*
 * Drives the main menu scene: the start screen, level selection, about and settings dialogs,
 * social and privacy links, ads and in-app purchases. Awake picks the privacy link and
 * social-button visibility from the store flags and collects the level buttons from the children
 * of levelParent. Start sets up music, the loading screen and the deferred Remove Ads check. The
 * PlayerPrefs key "unlockLevel" holds how many levels are open. Rewarded ads, the unlock-all
 * purchase and levelCheck all read or write it, and each level button's first child acts as its
 * lock overlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
public class Menus_Script_Handler : MonoBehaviour,IGSSInAppPurchases {
    [Header("######### Main Menu Screen Stuff #########")]
    public GameObject PlayButton;
    public GameObject loadingScreenObject;
    public GameObject main_menu_screen;
    public GameObject level_selection;
    public GameObject unlockAllButton;
    public GameObject RemoveAdsButton;
    public GameObject restore;
    public GameObject rewardedAdsButton;
    public GameObject privacyButton;
    public GameObject inAppSheet;

    [Header("######### About Us Screen Stuff #########")]
    public GameObject aboutUs_Dialoug;
    public GameObject aboutUsButton;
    public string aboutUs_text;
    public Text aboutUs_Text_UI;
    public GameObject[] aboutUsDialoug_InteractiveButtons;

    [Header("######### Settings Screen Stuff #########")]
    public GameObject settings_Dialoug;
    public Image lowButton;
    public Image mediumButton;
    public Image highButton;
    public Sprite lowButton_ON;
    public Sprite mediumButton_ON;
    public Sprite highButton_ON;
    public Sprite lowButton_OFF;
    public Sprite mediumButton_OFF;
    public Sprite highButton_OFF;
    public string fb_Link;
    public string youTube_Link;
    public string gPlus_Link;
    public string twitterLink;

    [Header("######### Level Selection Screen Stuff #########")]
    [Header("-- No need to assign automatically assigned from Levels Parent --")]
    [SerializeField]
    private GameObject[] level;
    public GameObject levelParent;
    /// <summary>
    /// Last value levelCheck read from "unlockLevel", where a missing key counts as 1.
    /// </summary>
    public int playerPrefUnlockValue;

    [Header("######### Other Important Variables Stuff #########")]
    public bool inLevelSelection;
    /// <summary>
    /// Store flags are checked in declaration order in Awake, so the first true one wins.
    /// </summary>
    public bool vitalStore;
    public bool ids;
    public bool titanStore;
    public bool whiplashStore;
    public bool bravarenStore;
    public PELDERIXInAppPurchases pelderixInApp;
    public Slider volumeSilder_ref;
    public Slider musicSilder_ref;

    public bool showSocialMediaButtons;
    public string currentPrivacyLink;
    public string[] privacyLinks;
    public Sprite[] privacyImages;

    [Header("######### CLEAR ALL DATA (EDITOR ONLY) #########")]
    public bool clearData;

    public static Menus_Script_Handler msh;
    
    private void Awake () {
        // Resets time scale, since a scene that loads this one may have left it paused.
        Time.timeScale = 1;
        
        aboutUs_Text_UI.text = aboutUs_text;

        // If no store flag is set, currentPrivacyLink and showSocialMediaButtons keep their
        // inspector values.
        if (vitalStore) {
            currentPrivacyLink = privacyLinks[0];
            privacyButton.GetComponent<Image>().sprite = privacyImages[0];
            showSocialMediaButtons = false;
        }
        else if (ids) {
            currentPrivacyLink = privacyLinks[1];
            showSocialMediaButtons = true;
        }
        else if (titanStore) {
            currentPrivacyLink = privacyLinks[2];
            privacyButton.GetComponent<Image>().sprite = privacyImages[2];
            showSocialMediaButtons = true;
        }
        else if (whiplashStore) {
            currentPrivacyLink = privacyLinks[3];
            privacyButton.GetComponent<Image>().sprite = privacyImages[3];
            showSocialMediaButtons = true;
        }
        else if (bravarenStore) {
            currentPrivacyLink = privacyLinks[4];
            privacyButton.GetComponent<Image>().sprite = privacyImages[4];
            showSocialMediaButtons = true;
        }
        
        // When social buttons are hidden, every entry in aboutUsDialoug_InteractiveButtons is
        // turned off.
        if(privacyButton.GetComponent<Image>() != null && !showSocialMediaButtons)
        {
            for (int i = 0; i < aboutUsDialoug_InteractiveButtons.Length; i++) {
                aboutUsDialoug_InteractiveButtons [i].SetActive (false);
            }
        }
        // Array size and contents follow the child count at Awake, so levels added to levelParent
        // later are not picked up.
        level = new GameObject[levelParent.transform.childCount];
        for(int i = 0; i < levelParent.transform.childCount; i++)
        {
            level[i] = levelParent.transform.GetChild(i).gameObject;
        }
    }
    public void PurchaseCanceled(string sku) {
    }

    private void OnEnable () {
        // Paired with the unsubscribe in OnDisable so a disabled or destroyed menu no longer
        // receives reward callbacks.
        ConsoliAds.onRewardedVideoAdShownEvent += rewardedAdCompleted;
    }

    private void OnDisable () {
        ConsoliAds.onRewardedVideoAdShownEvent -= rewardedAdCompleted;
    }
    public void privacyButton_Click () {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        Application.OpenURL (currentPrivacyLink);
    }

    private void Start () {
        // Waits 5 seconds before reading hideAds, then shows the Remove Ads button only if ads are
        // still enabled.
        LeanTween.delayedCall(5, () => {
            if(ConsoliAds.Instance.hideAds)
            {
                RemoveAdsButton.SetActive(false);
            }
            else
            {
                RemoveAdsButton.SetActive(true);
            }
        });
		SoundManager_Script._instance.playMusic_Sound (SoundManager_Script._instance.mmSound);
        // Clears the gameplay key "FirstLoopCheck" each time the menu opens.
        PlayerPrefs.DeleteKey ("FirstLoopCheck");
        StartCoroutine (loadScreenDisplay ());
        // Runs before the "Coming_From_GP" block, so a flag set there is used on the next
        // backButton, not now.
        showMainMenuAds ();

		// A missing key gives an empty string, so the level selection opens only when the value is
		// exactly "Yes".
		if (PlayerPrefs.GetString ("Coming_From_GP").Equals ("Yes")){
			playButton ();
			PlayerPrefs.DeleteKey ("Coming_From_GP");
			PlayerPrefs.SetInt ("ChartBoastPart", 1);
		}
		SoundManager_Script._instance.playMusic_Sound (SoundManager_Script._instance.mmSound);
		// Hands this scene's sliders to the sound manager, then applies saved volumes, which
		// default to 1.0 when never saved.
		SoundManager_Script._instance.volumeSilder = volumeSilder_ref;
        SoundManager_Script._instance.musicSilder = musicSilder_ref;
		SoundManager_Script._instance.set_AudioListinerVolume (PlayerPrefs.GetFloat ("savedVolume", 1.0f));
		SoundManager_Script._instance.set_AudioListinerMusic (PlayerPrefs.GetFloat ("savedMusicVolume", 1.0f));
    }
    public void showRewardedAd () {
        ConsoliPELDERIXUtills.showRewardedVideo ();
    }
    private void rewardedAdCompleted()
    {
        // Opens one more level, e.g. 1 to 2, and the missing key counts as 1, so the first reward
        // opens level 2.
        PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
        ConsoliPELDERIXUtills.logScreen("User Unlocked Level No: " + PlayerPrefs.GetInt("unlockLevel", 1) + " from Rewarded Ad");
        // Once every level is open, for example 10 of 10, both unlock buttons are hidden.
        if (PlayerPrefs.GetInt("unlockLevel") >= level.Length) {
            unlockAllButton.SetActive (false);
            rewardedAdsButton.SetActive (false);
        }
        levelCheck();
    }

    private void showMainMenuAds () {
		// Shows the ad only while the flag is 1 and then clears it, so it plays at most once per
		// time the flag is set.
		if (PlayerPrefs.GetInt ("ChartBoastPart") == 1) {
			ConsoliPELDERIXUtills.showAd (1);
			PlayerPrefs.SetInt ("ChartBoastPart", 0);
		}
    }
    /// <summary>
    /// Shows the banner and keeps the loading screen up for 5 seconds of scaled time.
    /// </summary>
    IEnumerator loadScreenDisplay () {
		Debug.Log ("Banner Call Sent Now Show Ad = Banner");
		ConsoliPELDERIXUtills.showBanner ();
        loadingScreenObject.SetActive (true);
        yield return new WaitForSeconds (5);
        loadingScreenObject.SetActive (false);
    }
    void Update () {
        // Escape on the main menu shows the exit ad, while in level selection it goes back to the
        // main menu.
        if (!inLevelSelection) {
            if (Input.GetKeyDown (KeyCode.Escape)) {
                Debug.Log ("Interstitial Call Sent Now Show Ad = AppExit Interstitial");
				ConsoliPELDERIXUtills.showExitAd ();
            }
        }
        else {
            if (Input.GetKeyDown (KeyCode.Escape))
                backButton ();
        }
    }

   

    public void aboutUsDialoug (bool show) {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        if (show) {
            aboutUs_Dialoug.SetActive (true);
        }
        else if (!show) {
            aboutUs_Dialoug.SetActive (false);
        }

    }
    public void settingsDialoug (bool show) {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        if (show) {
            settings_Dialoug.SetActive (true);
        }
        else if (!show) {
            settings_Dialoug.SetActive (false);
        }

    }
    public void rateUSButton () {
        Debug.Log ("Rate Us");
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        ConsoliAds.Instance.LogScreen ("User Rated from Main Menu Button");
        ConsoliPELDERIXUtills.openRateApp ();
    }

    public void moreAppsButton () {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        ConsoliAds.Instance.LogScreen ("User Rated from Main Menu Button");
        Application.OpenURL (ConsoliAds.Instance.MoreFunURL ());
    }

    public void visitFacebook () {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        Application.OpenURL (fb_Link);
    }

    public void visitYoutube () {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        Application.OpenURL (youTube_Link);
    }

    public void visitTwitter () {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        Application.OpenURL (twitterLink);
    }

    public void visitGooglePlus () {
        Application.OpenURL (gPlus_Link);
    }

    public void playButton () {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        main_menu_screen.SetActive (false);
        level_selection.SetActive (true);
        inLevelSelection = true;
        // Sets inLevelSelection so Update's Escape handling switches to backButton.
        level_selection_initaliztion ();
    }

    public void changeQuality_Settings (int quality) {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        // Maps button 1, 2 or 3 to quality levels 1, 3 or 5. Only 3 turns on 2x anti-aliasing, and
        // other values change nothing.
        switch (quality) {
            case 1:
                // The false argument skips applying expensive changes such as anti-aliasing right
                // away.
                QualitySettings.SetQualityLevel (1, false);
                QualitySettings.vSyncCount = 0;
                QualitySettings.antiAliasing = 0;
                lowButton.sprite = lowButton_ON;
                mediumButton.sprite = mediumButton_OFF;
                highButton.sprite = highButton_OFF;

                break;

            case 2:
                QualitySettings.SetQualityLevel (3, false);
                QualitySettings.vSyncCount = 0;
                QualitySettings.antiAliasing = 0;
                lowButton.sprite = lowButton_OFF;
                mediumButton.sprite = mediumButton_ON;
                highButton.sprite = highButton_OFF;
                break;

            case 3:
                QualitySettings.SetQualityLevel (5, false);
                QualitySettings.vSyncCount = 0;
                QualitySettings.antiAliasing = 2;
                lowButton.sprite = lowButton_OFF;
                mediumButton.sprite = mediumButton_OFF;
                highButton.sprite = highButton_ON;
                break;
        }
    }
    public void RestoreButtonClick () {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        // Passes this handler so the restore results arrive through PurchaseSuccessful.
        PELDERIXInAppPurchases.restorePurchases (this);
    }

    public void level_selection_initaliztion () {
        Time.timeScale = 1;
        // Here the missing key reads as 0, unlike levelCheck, which reads it as 1.
        if (PlayerPrefs.GetInt ("unlockLevel") >= level.Length) {
            unlockAllButton.SetActive (false);
            rewardedAdsButton.SetActive (false);
        }
        ConsoliAds.Instance.LogScreen ("Showing Level Selection Screen");
        levelCheck ();
    }

    public void levelCheck () {
        playerPrefUnlockValue = PlayerPrefs.GetInt ("unlockLevel", 1);
        // Hides the lock overlay on the first unlockLevel levels, capped at the array length. For
        // example, with unlockLevel 3 and 10 levels, levels 1 to 3 are open. Overlays are only
        // switched off, never back on.
        for (int i = 0; i < playerPrefUnlockValue && i < level.Length; i++) {
            level[i].transform.GetChild (0).gameObject.SetActive (false);
        }
    }
    /// <summary>
    /// levelNumber is 1-based, so 3 checks level[2]. A value below 1 or above level.Length goes
    /// outside the array.
    /// </summary>
    public void PlayLevel (int levelNumber) {
        // These session keys are deleted before the lock check, so they are cleared even when the
        // tap hits a locked level.
        PlayerPrefs.DeleteKey ("Mode");
        PlayerPrefs.DeleteKey ("FirstLoopCheck");
        PlayerPrefs.DeleteKey ("lastCustomerNumber");
        PlayerPrefs.DeleteKey ("ServedCustomer");
        // A level loads only when its lock overlay is inactive. Otherwise the tap does nothing.
        if (!level[levelNumber - 1].transform.GetChild (0).gameObject.activeSelf) {
            if (SoundManager_Script._instance != null)
                SoundManager_Script._instance.buttonClickSound ();
            loadingScreenObject.SetActive (true);
            PlayerPrefs.SetInt ("Selected_level", levelNumber);
            // Loads the scene at build index 2. The chosen level is passed through
            // "Selected_level".
            SceneManager.LoadScene (2);
        }
    }
    public void backButton () {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        main_menu_screen.SetActive (true);
        level_selection.SetActive (false);
        inLevelSelection = false;
        // Returning to the menu also uses any pending "ChartBoastPart" ad flag.
        showMainMenuAds ();
    }

    public void unlockAllButtonPressed () {
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        // Index 1 of SKUS is taken as the unlock-all product and index 0 as remove ads, matching
        // PurchaseSuccessful and PurchaseFailed.
        handlerIAPItem (pelderixInApp.SKUS [1].ID);
    }
    public void RemoveAdsButtonPressed () {
		Debug.Log ("RemoveAddsPressed");
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound ();
        handlerIAPItem (pelderixInApp.SKUS [0].ID);
    }
    public void handlerIAPItem (string id) {
        PELDERIXInAppPurchases.PurchaseItem (id, this);
    }

    public void PurchaseFailed (string Id) {
        if (pelderixInApp.SKUS [0].ID.Equals (Id)) {
            Debug.Log ("######################## Remove Ads InApp Canceled ###########################");

        }
        if (pelderixInApp.SKUS [1].ID.Equals (Id)) {
            Debug.Log ("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
    }

    public void PurchaseSuccessful (string Id) {
        // Both checks run independently, so each ID is matched against both products.
        if (Id.Equals (pelderixInApp.SKUS [0].ID)) {
            ConsoliPELDERIXUtills.logScreen ("Remove Ads In Apps Purchased Successfully");
            ConsoliPELDERIXUtills.removeAds ();
            RemoveAdsButton.SetActive (false);
        }
        if (Id.Equals (pelderixInApp.SKUS [1].ID)) {
            ConsoliPELDERIXUtills.logScreen("Unlock All(Levels) In Apps Purchased Successfully");
            // Setting unlockLevel to level.Length makes the refresh below hide both unlock buttons
            // and every lock overlay.
            PlayerPrefs.SetInt("unlockLevel", level.Length);
            level_selection_initaliztion();
        }
    }
}
