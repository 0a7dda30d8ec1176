/*
 * Runs one gameplay scene. Awake collects the level objects under totalLevels_Parent, activates
 * the one matching the saved "Selected_level", and shows a one-second loading screen followed by
 * the objective dialog. After that, it switches the player between on-foot controls, vehicle
 * controls and hose spraying as level scripts report progress through taskHandler. The static gsh
 * points at the live instance, so trigger scripts such as LevelTaskHandler can reach its UI images
 * and methods. A level ends through level_complete_dailoug or level_fail_dailoug, and a shared
 * guard lets only the first of them run. Restart, home and next clear the same saved keys before
 * loading a scene.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Collections.Generic;


public class Gameplay_Script_Handler : MonoBehaviour {

    [Header("### Objective Screens and Objective Text ###")]
	public GameObject objective_dailoug;
	public GameObject secObjective_dailoug;
	public String[] objectiveText;
	public String[] secObjective;

	[Header("### Assign Gameplay Button ###")]
	public GameObject gp_1;
	public GameObject gp_2;
	public GameObject gp_3;

	[Header("### Loading Screen ###")]
	public GameObject loadingScreenObject;


	[Header("### Level Paused Dialoug ###")]
	public GameObject pause_dailoug;

	[Header("### Level Failed Dialoug ###")]
	public GameObject level_fail;


	[Header("### Level Complete Dialoug ###")]
	public GameObject level_complete;

    [Header("### Total Levels in Scene ###")]
    [Header("-- No need to assign levels here automatically assigned on runtime --")]
    [SerializeField]
    GameObject[] totalLevels;
    public GameObject totalLevels_Parent;

    [Header("### Other Gameplay Variables ###")]
    public bool level_complete_or_fail_event; public bool displayAdsOnce;
	/// <summary>
	/// Set from outside, for example by a final LevelTaskHandler trigger, and consumed in the next
	/// Update, which clears the flag before opening the matching dialog.
	/// </summary>
	public bool level_complete_test , level_fail_test;
	/// <summary>
	/// While true, Update turns the hose holder to face this level's fire every frame.
	/// </summary>
	public bool sprayingWater;
	public GameObject rate_us_dialoug;
	/// <summary>
	/// levelTasks counts the task steps taskHandler has run in this scene and selects the next one.
	/// It starts at 0 on every scene load.
	/// </summary>
	public int selectedLevel_Prefs, unlockedLevel_Prefs,levelTasks;
	public GameObject fadeToBlack,vehicleControls,thirdPersonControl,thirdPersonPlayerCam,vehicleCam,thirdPersonPlayer,playerCar,playerFireTruck,playerCarEnter,playerTruckEnter,fireFighterClothes,civilClothes,timerBg,hoseInHand_Person,sprayWater;
	public Texture civilClothes_tex,firefighterClothes_tex;
	public Material pantsMaterial;
    public Image imageParent;
    public Image imageFiller;
    public Slider fireSlider;
    public GameObject[] fireInLevels;

	/// <summary>
	/// Set in Awake to the running instance. Other scripts reach the controller through it, so it
	/// is only usable once this Awake has run.
	/// </summary>
	public static Gameplay_Script_Handler gsh;


    levelHandler level;
	void Awake(){

		
        selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level", 1);
        gsh = this;
        // The array is rebuilt on every load, so anything serialized into totalLevels is replaced.
        totalLevels = new GameObject[totalLevels_Parent.transform.childCount];
        for (int i = 0; i < totalLevels_Parent.transform.childCount; i++) {
            totalLevels[i] = totalLevels_Parent.transform.GetChild(i).gameObject;
        }


        if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.playMusic_Sound (SoundManager_Script._instance.gpSound);
			SoundManager_Script._instance.GetComponent<AudioListener> ().enabled = true;
		}


		selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level", 1); 
        Debug.Log("Hide Banner and Log Screen Event Call Sent");
        ConsoliGSSUtills.logScreen ("User started playing : " + selectedLevel_Prefs);
        ConsoliGSSUtills.hideBanner();
        unlockedLevel_Prefs = PlayerPrefs.GetInt ("unlockLevel", 1);
		// Resets the time scale, which the pause and end-of-level coroutines set close to zero.
		Time.timeScale = 1f;
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
        // A saved level at or beyond the child count activates no level at all. For example, with
        // 4 children, level 4 skips this, yet the loading screen and objective dialog still run.
        if (selectedLevel_Prefs < totalLevels.Length)
        {
            loadSelectedLevel(selectedLevel_Prefs);
        }
        StartCoroutine (loadScreenDisplay ());
	}

	/// <summary>
	/// Activates only the chosen level object and starts the player on foot with the third-person
	/// camera.
	/// </summary>
	void loadSelectedLevel(int levelNumber){
        totalLevels [levelNumber].SetActive(true);
		thirdPersonPlayer.SetActive (true);
		loadThirdPersonControls ();
		thirdPersonPlayerCam.SetActive (true);
    }

    /// <summary>
    /// Steps through a fixed sequence only when called with 2. LevelTaskHandler passes the selected
    /// level here, so other levels never advance levelTasks. Step 0 fades the screen (and in level
    /// 2 swaps to firefighter clothes). Step 1 opens secondary objective 0. Step 2 puts the player
    /// back on foot at playerTruckEnter with the on-foot camera. Step 3 enables sprayWater.
    /// levelTasks grows on every such call, including past 3, where nothing more happens.
    /// </summary>
    public void taskHandler(int taskNum)
    {
        if (taskNum == 2)
        {

            if (levelTasks == 0)
            {
                StartCoroutine( initFadeToBlack(1));
            }
            else if (levelTasks == 1)
            {
                openSecondaryObjective(0);
            }
            else if (levelTasks == 2)
            {
                thirdPersonPlayer.transform.position = playerTruckEnter.transform.position;
                thirdPersonPlayer.transform.rotation = playerTruckEnter.transform.rotation;
                thirdPersonPlayer.SetActive(true);
                
                loadThirdPersonControls();

                thirdPersonPlayerCam.SetActive(true);
                vehicleCam.SetActive(false);
            }
            else if (levelTasks == 3)
            {
                sprayWater.SetActive(true);
            }
            levelTasks++;
        }
    }

	/// <summary>
	/// Places the hose holder at the player's position and rotation, shows the fire slider and
	/// locks the joystick. Update then keeps the hose aimed at the level's fire.
	/// </summary>
	public void sprayWater_ON(){

        sprayingWater = true;
        hoseInHand_Person.transform.position = thirdPersonPlayer.transform.position;
        hoseInHand_Person.transform.rotation = thirdPersonPlayer.transform.rotation;
        hoseInHand_Person.SetActive(true);
        fireSlider.gameObject.SetActive(true);
        hideAllControls ();
    }

	public void sprayWater_OFF(){
        sprayingWater = false;
        // Controls are only restored if the hose holder was showing, so calling this while already
        // off just clears the flag.
        if (hoseInHand_Person.activeSelf) { 
            hoseInHand_Person.SetActive(false);
            loadThirdPersonControls();
            fireSlider.gameObject.SetActive(false);
        }
    }

	public void enableLevelCompleteTrigger(){
		// Activates the last child of the current level object, so the child order under each
		// level object matters.
		totalLevels [selectedLevel_Prefs].transform.GetChild (totalLevels[selectedLevel_Prefs].transform.childCount-1).gameObject.SetActive (true);

    }

    public void civilClothesHandler(){
        fireFighterClothes.SetActive(false);
        civilClothes.SetActive(true);
        // Changing the texture on this material asset changes it for every renderer that uses the
        // material.
        pantsMaterial.mainTexture = civilClothes_tex;
    }

    public void fireFighterClothesHandler()
    {
        civilClothes.SetActive(false);

        fireFighterClothes.SetActive(true);
        pantsMaterial.mainTexture = firefighterClothes_tex;
    }


    /// <summary>
    /// Called with 1, it shows the fade object, waits two seconds and starts a second run with -1.
    /// That run sets the animator's fadeToBlack flag, waits two more seconds and hides the object.
    /// Any other value skips both steps. The clothes check runs at the end of each run, so in level
    /// 2 the switch to firefighter clothes happens at the two-second mark while the screen is
    /// covered.
    /// </summary>
    public IEnumerator initFadeToBlack(float animSpeed) {
		if (animSpeed == 1){
			fadeToBlack.SetActive (true);
			yield return new WaitForSeconds (2f);
			StartCoroutine(initFadeToBlack (-1));
		}
		else if (animSpeed == -1){
			fadeToBlack.GetComponent<Animator>().SetBool ("fadeToBlack", true);
			yield return new WaitForSeconds(2f);
			fadeToBlack.SetActive (false);
		}
        if (selectedLevel_Prefs ==2 && civilClothes.activeSelf)
        {
            fireFighterClothesHandler();
        }

	}

	public void hideAllControls() {
		// The joystick is found by position, as the third child of the second child of
		// thirdPersonControl. Reordering that hierarchy affects all four control methods that use
		// this path.
		thirdPersonControl.transform.GetChild (1).GetChild(2).GetComponent<InvectorJoystick> ().stopMovement = true;
		gp_3.SetActive (false);
	}

	public void showAllControls() {
		if (thirdPersonControl) {
			thirdPersonControl.transform.GetChild (1).GetChild(2).GetComponent<InvectorJoystick> ().stopMovement = false;
		}
		gp_3.SetActive (true);
	}

	public void loadCarControls() {
		
		thirdPersonControl.transform.GetChild (1).GetChild(2).GetComponent<InvectorJoystick> ().stopMovement = true;
		vehicleControls.SetActive (true);
		thirdPersonControl.SetActive (false);
	}

	public void loadThirdPersonControls() {
		thirdPersonControl.transform.GetChild (1).GetChild(2).GetComponent<InvectorJoystick> ().stopMovement = false;
		vehicleControls.SetActive (false);
		thirdPersonControl.SetActive (true);
		
	}

	IEnumerator loadScreenDisplay() {
		// Mode 2 gets the same one-second loading screen but no opening objective dialog: the game
		// buttons come straight back.
		if (PlayerPrefs.GetInt ("Mode", 0) == 2) {
			loadingScreenObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			loadingScreenObject.SetActive (false);
			show_all_game_play_buttons ();
		} 
		else {
			loadingScreenObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			loadingScreenObject.SetActive (false);
			initializeObjective_Text ();
		}



	}

    private void initializeObjective_Text() {
		// Objective texts are indexed from 0 while levels start at 1, so level 2 shows
		// objectiveText[1].
		objective_text (objectiveText[selectedLevel_Prefs-1]);
		objective_dailoug.SetActive (true);
	}


	void Update(){

		// For desktop back button
		if (Input.GetKeyDown (KeyCode.Escape)){
			pause_game_play ();
		}	

		// Check for level complete test
		if (level_complete_test){
			level_complete_test = false;
			level_complete_dailoug ();
		}

		//Check for level fail test
		if (level_fail_test){
			level_fail_test = false;
			level_fail_dailoug ();
		}


        if (sprayingWater)
        {
            // fireInLevels is indexed by the level number, like totalLevels, so level 2 aims at
            // element 2.
            hoseInHand_Person.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
        }

	}


	public void rateUSButton(){
		if(SoundManager_Script._instance!=null)SoundManager_Script._instance.buttonClickSound ();
		ConsoliAds.Instance.LogScreen ("User Rated from Gameplay");
		Application.OpenURL(ConsoliAds.Instance.RateUsURL()); 
	}

	public void hide_all_game_play_buttons() {
		gp_1.SetActive (false);
		gp_2.SetActive (false);
		gp_3.SetActive (false);
	}

	public void show_all_game_play_buttons(){
		gp_1.SetActive (true);
		gp_2.SetActive (true);
		gp_3.SetActive (true);
	}

	private void objective_text(string text){
		objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = text;
	}
    
    private void objective_textSec(int objectiveNumber)
    {
        secObjective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = secObjective[objectiveNumber];
    }

    public void openSecondaryObjective(int objectiveNumber)
    {
        
        secObjective_dailoug.SetActive(true);
        objective_textSec(objectiveNumber);
    }

    public void Ok_dailoug_pressed(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		objective_dailoug.SetActive (false);
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		// The game buttons reappear two seconds after the objective dialog closes.
		StartCoroutine (delayed_show_game_play_buttons (2f));
	}

    public void Ok_dailoug_pressedSec()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        secObjective_dailoug.SetActive(false);
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        // In level 2, closing the secondary objective while wearing firefighter clothes brings in
        // the fire truck and its entry point, and starts the timer at 400.
        if (selectedLevel_Prefs == 2 && fireFighterClothes.activeSelf)
        {
            playerFireTruck.SetActive(true);
            playerTruckEnter.SetActive(true);
            timerBg.GetComponent<TimeScript>().TimerVal = 400;
            timerBg.SetActive(true);
        }
    }

	IEnumerator delayed_show_game_play_buttons(float delay_time) {
		yield return new WaitForSeconds (delay_time);
		show_all_game_play_buttons ();
	}

	public void pause_game_play() {
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
			SoundManager_Script._instance.gp_Sound_Stop ();
		}
		hide_all_game_play_buttons ();
		StartCoroutine (delayedTimeScaler_Pause ());
		pause_dailoug.SetActive (true);	

	}

	/// <summary>
	/// Waits half a second before freezing time so the pause dialog can appear first, and freezes
	/// only if the dialog is still open then. A tiny positive scale is used in place of 0, and
	/// WaitForSeconds does not advance while it holds.
	/// </summary>
	IEnumerator delayedTimeScaler_Pause(){
		yield return new WaitForSeconds (0.5f);
		if (pause_dailoug.activeSelf) {
			Time.timeScale = 0.0000001f;
			Debug.Log("Interstitial Call Sent Now Show Ad = Pause Interstitial");
			ConsoliGSSUtills.showAd (3);
		}
	}

	public void resume_game_play() {
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
			SoundManager_Script._instance.gp_Sound_Resume ();
		}
		// When the on-foot camera is off, all three buttons return, including gp_3. Otherwise only
		// gp_1 and gp_2 return, and gp_3 stays hidden from pause_game_play.
		if (!thirdPersonPlayerCam.activeInHierarchy) { 
			show_all_game_play_buttons();
			gp_1.SetActive(true);
		}

		gp_1.SetActive(true);
		gp_2.SetActive (true);
		
		
		Time.timeScale = 1.0f;
		pause_dailoug.SetActive (false);

	}

	public void restart_game_play(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		Time.timeScale = 1.0f;

		// Static fields survive scene loads, so this count on levelHandler is cleared before
		// reloading.
		levelHandler.savedTables_count = 0;

		PlayerPrefs.DeleteKey ("Mode");
		PlayerPrefs.DeleteKey ("RemainingCustomers");
		PlayerPrefs.DeleteKey ("ServedCustomers");
		PlayerPrefs.DeleteKey ("CurrentCustomerNumber");
		PlayerPrefs.DeleteKey ("CurrentCustomerNumber");
		PlayerPrefs.DeleteKey ("TotalValues");

		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);	
	}

	public void home(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		Time.timeScale = 1.0f;

		levelHandler.savedTables_count = 0;

		PlayerPrefs.DeleteKey ("Mode");
		PlayerPrefs.DeleteKey ("RemainingCustomers");
		PlayerPrefs.DeleteKey ("ServedCustomers");
		PlayerPrefs.DeleteKey ("CurrentCustomerNumber");
		PlayerPrefs.DeleteKey ("CurrentCustomerNumber");
		PlayerPrefs.DeleteKey ("TotalValues");

		// Build index 1 is loaded regardless of which scene is active.
		SceneManager.LoadScene (1);
	}


	public void not_now_rate(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		rate_us_dialoug.SetActive (false);
        level_complete.SetActive(true);
        
    }

	public void level_fail_dailoug() {
		// Whichever of fail or complete runs first sets the guard, so the other does nothing for
		// the rest of this scene.
		if (!level_complete_or_fail_event) {
			ConsoliGSSUtills.logScreen ("User Failed LevelNo : " + selectedLevel_Prefs);
			level_complete_or_fail_event = true;
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.gp_Sound_Stop ();
				SoundManager_Script._instance.levelFail_Or_CompleteSound (SoundManager_Script._instance.levelFail);
			}
			hide_all_game_play_buttons ();
			Handheld.Vibrate ();
			level_fail.SetActive (true);
            totalLevels[selectedLevel_Prefs].SetActive(false);
            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.GetComponent<AudioListener>().enabled = false;
            }
            StartCoroutine(delayedTimeScaler_CompleteFail ());
		}
	}


	public void level_complete_dailoug(){
		if (!level_complete_or_fail_event) {
			level_complete_or_fail_event = true;
			ConsoliGSSUtills.logScreen ("User Completed LevelNo : " + selectedLevel_Prefs);
			// The unlock count only grows when the level just beaten is the highest unlocked one.
			// With Selected_level 3 and unlockLevel 3, it becomes 4; replaying level 1 afterwards
			// leaves it at 4.
			if (PlayerPrefs.GetInt ("Selected_level", 1) == PlayerPrefs.GetInt ("unlockLevel", 1)) {
				PlayerPrefs.SetInt ("unlockLevel", PlayerPrefs.GetInt ("unlockLevel", 1) + 1);
				unlockedLevel_Prefs = PlayerPrefs.GetInt ("unlockLevel", 1);
			}
			Handheld.Vibrate ();
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.gp_Sound_Stop ();
				SoundManager_Script._instance.levelFail_Or_CompleteSound (SoundManager_Script._instance.levelComplete);
			}
			hide_all_game_play_buttons ();
			// On the first completion of level 3, the rate dialog appears in place of the
			// completion dialog. not_now_rate then opens the completion dialog.
			if (PlayerPrefs.GetInt ("Selected_level", 1) == 3 && PlayerPrefs.GetInt ("rateDialoug_show") != 1) {
				
				PlayerPrefs.SetInt ("rateDialoug_show", 1);
				rate_us_dialoug.SetActive (true);

			} else {

                rate_us_dialoug.SetActive (false);
                level_complete.SetActive (true);

			}
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.GetComponent<AudioListener> ().enabled = false;
			}
            totalLevels[selectedLevel_Prefs].SetActive(false);
            StartCoroutine (delayedTimeScaler_CompleteFail());
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so this second passes at normal speed before time is slowed
	/// almost to a stop and the ad is requested.
	/// </summary>
	IEnumerator delayedTimeScaler_CompleteFail(){
		yield return new WaitForSeconds (1f);
		Time.timeScale = 0.0000001f;
        showAds ();
	}

	public void next_button_pressed() {

		levelHandler.savedTables_count = 0;

		PlayerPrefs.DeleteKey ("Mode");
		PlayerPrefs.DeleteKey ("RemainingCustomers");
		PlayerPrefs.DeleteKey ("ServedCustomers");
		PlayerPrefs.DeleteKey ("CurrentCustomerNumber");
		PlayerPrefs.DeleteKey ("CurrentCustomerNumber");
		PlayerPrefs.DeleteKey ("TotalValues");



		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
			SoundManager_Script._instance.Stop_levelFail_Or_CompleteSound ();
		}
		// Stays in this scene while a next level object exists. With 4 level objects, levels 1 and
		// 2 advance, and level 3 loads scene 1 with Coming_From_GP set.
		if (selectedLevel_Prefs < totalLevels.Length - 1) {
			PlayerPrefs.SetInt ("Selected_level", PlayerPrefs.GetInt ("Selected_level", 1) + 1);
			selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level", 1);
			SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);		
		} 
		else {
			PlayerPrefs.SetString ("Coming_From_GP", "Yes");
			PlayerPrefs.SetInt ("ChartBoastPart", 0);
			SceneManager.LoadScene (1);
		}

	}


	void showAds(){

		// displayAdsOnce is only reset by reloading the scene, so the end-of-level ad is requested
		// at most once per load.
		if (!displayAdsOnce) {
			displayAdsOnce = true;
			PlayerPrefs.SetInt ("ChartBoastPart", 1);
            Debug.Log("Interstitial Call Sent Now Show Ad = Gameplay(Fail/Complete) Interstitial");
            ConsoliGSSUtills.showAd (2);
		}
	}


}
