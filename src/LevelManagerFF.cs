/*
 * Runs the level-select and target screens. activeLevels and unlockItems open levels up to the
 * player's progress. A LevelFF button reports a choice through levelSelectedLM to FFGameManager,
 * and results come back through levelCompleteLM or levelFailLM to the GameOverFF on the matching
 * dialogue.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManagerFF : MonoBehaviour {
	public FFGameManager ffGameManager;
	public GameObject targetScreen;
	public GameObject[] levels;
	public GameObject[] levelDialogues;
	public AudioClip buttonSound;
	public AudioSource buttonSource;
	public bool isSoundOn = false;
	// Use this for initialization
	void Start () {
		int sound = PlayerPrefs.GetInt (Constants.soundSource, 1);
		if (sound == 1) {
			isSoundOn = true;
		} else {
			isSoundOn = false;
		}
	}

	public void DoActiveLevelSelctionDialogue() {
		this.transform.parent.gameObject.SetActive (true);
	}

	public void DoDeActiveLevelSelctionDialogue() {
		this.transform.parent.gameObject.SetActive (false);
	}

	public void activeLevels(int numberOfLevels) {
		int i;
		// Reaches levels 0 to numberOfLevels, capped at index 29, so levels must hold 30 entries;
		// 31 or more changes nothing. E.g. 4 opens levels 1 to 5 on screen and marks the fifth as
		// not played.
		if (numberOfLevels < 31) {
			for (i = 0; i <= numberOfLevels; i++) {
				if (i < 30) {
					levels [i].GetComponent<Button> ().enabled = true;
					levels [i].GetComponent<LevelFF> ().levelIsPlayed = true;
					// Stars come from the PlayerPrefs key "levelFF" + index + "AchievedStars",
					// default 0.
					levels [i].GetComponent<LevelFF> ().achievedStars = PlayerPrefs.GetInt ("levelFF" + i + "AchievedStars", 0);
					levels [i].transform.GetChild (0).GetComponent<Text> ().text = (i + 1).ToString ();
					levels [i].GetComponent<LevelFF> ().activeLevelsThings ();
				}
			}
			// The last opened level is marked as not yet played. When all 30 are cleared, i reaches
			// 31 and the flag is left as is.
			if (i <= 30) {
				levels [i - 1].GetComponent<LevelFF> ().levelIsPlayed = false;
			}
		}
	}

	public void unlockItems(int numberOfLevels) {
		// Uses the same range as activeLevels, so each reached level unlocks its items.
		if (numberOfLevels < 31) {
			for (int i = 0; i <= numberOfLevels; i++) {
				if (i < 30) {
					levels [i].GetComponent<LevelFF> ().unlockItem ();
				}
			}
		}
	}

	public void levelSelectedLM(int selectedLevel , int[] levelInfo) {
		ffGameManager.levelSelectedGM (selectedLevel , levelInfo);
	}

	public void levelFailLM(int[] levelInfo) {
		// levelDialogues index 0 is the complete pop-up and index 1 the fail pop-up.
		levelDialogues [1].GetComponent<GameOverFF> ().levelFail (levelInfo);
	}

	public void levelCompleteLM(int[] levelInfo) {
		levelDialogues [0].GetComponent<GameOverFF> ().levelComplete (levelInfo);
	}

	public void onTargetScreen(int totalCutomers , int currentLevel) {
		// currentLevel arrives zero-based and is shown counting from 1.
		currentLevel++;
		int totalCoins = PlayerPrefs.GetInt (Constants.totalCoinsFF, 0);
		targetScreen.transform.GetChild(1).GetComponent<Text> ().text = "LEVEL: " + currentLevel.ToString ();
		targetScreen.transform.GetChild(2).GetChild(1).GetComponent<Text> ().text = totalCoins.ToString ();
		targetScreen.transform.GetChild(3).GetChild(0).GetComponent<Text> ().text = totalCutomers.ToString();
		targetScreen.transform.parent.gameObject.SetActive (true);
		Animation anim = targetScreen.GetComponent<Animation> ();
		string clipName = anim ["Target screen"].name;
		anim.Play (clipName);
	}

	public void clickOnPlayButton() {
		if (isSoundOn) {
			buttonSource.PlayOneShot (buttonSound, 1f);
		}
		Animation anim = targetScreen.GetComponent<Animation> ();
		string clipName = anim ["Target screen pop down"].name;
		anim.Play (clipName);
		// The pop-down clip and the game start together; playGame is not held back until the clip
		// ends.
		ffGameManager.playGame ();
	}

	public void clickOnHomeButton() {
		ConsoliGSSUtills.showAd (1);
		// timeScale is reset first since it carries over to the loaded scene.
		Time.timeScale = 1f;
		if (isSoundOn) {
			buttonSource.PlayOneShot (buttonSound, 1f);
		}
		ConsoliGSSUtills.logScreen ("clicked on home button");
		Application.LoadLevel (0);
	}


	// Update is called once per frame
	void Update () {
	
	}
}
