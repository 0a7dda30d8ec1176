/*
 * Runs the end-of-level pop-up. levelComplete or levelFail copies a five-value summary into
 * fields, plays a sound, shows the parent object and starts the matching pop-up clip. setStars,
 * countCoins, countScore, showCustomers and showTime then fill the widgets from those fields, so
 * they must run after one of those two calls. Widgets are found by child index: children 0 to 2
 * are stars, child 3 holds the coin text, and child 4 holds the time, customer and score groups.
 * Button handlers restart or leave the level, and a PlayerPrefs counter decides when to show an ad
 * or the rate-us prompt.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameOverFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public AudioClip counting;
	public AudioClip buttonSound;
	public AudioClip levelCompleteSound;
	public AudioClip levelFailSound;
	public AudioSource sourceToPlaySound;
	/// <summary>
	/// Index 0 is the empty star and index 1 the earned one.
	/// </summary>
	public Sprite[] stars;
	public int achievedStars;
	public int totalCustomers;
	public int serveCustomers;
	public int minutes;
	public int seconds;
	public Animation levelAnimation;
	public string animText;
	public GameObject rateUsDialogue;
	public bool isSoundOn = true;

	void Start() {
		int sound = PlayerPrefs.GetInt(Constants.soundSource , 1);
		if (sound == 1) {
			isSoundOn = true;
		} else {
			isSoundOn = false;
		}
	}

	/// <summary>
	/// levelInfo needs five values in this order: total customers, served customers, minutes,
	/// seconds, stars.
	/// </summary>
	public void levelComplete(int[] levelInfo) {
		ConsoliGSSUtills.logScreen ("Level completed");
		achievedStars = levelInfo [4];
		seconds = levelInfo [3];
		minutes = levelInfo [2];
		serveCustomers = levelInfo [1];
		totalCustomers = levelInfo [0];
		if (PlayerPrefs.GetInt(Constants.soundSource , 1) == 1) {
			sourceToPlaySound.PlayOneShot (levelCompleteSound, 1f);
		}
		levelAnimation = this.GetComponent<Animation> ();
		animText = levelAnimation ["Level Complete pop up"].name;
		// The parent is shown first so the pop-up is visible while its clip plays.
		this.transform.parent.gameObject.SetActive (true);
		levelAnimation.Play (animText);
	}

	public void levelFail(int[] levelInfo) {
		ConsoliGSSUtills.logScreen ("level fail");
		if (PlayerPrefs.GetInt(Constants.soundSource , 1) == 1) {
			sourceToPlaySound.PlayOneShot (levelFailSound, 1f);
		}
		achievedStars = levelInfo [4];
		seconds = levelInfo [3];
		minutes = levelInfo [2];
		serveCustomers = levelInfo [1];
		totalCustomers = levelInfo [0];
		levelAnimation = this.GetComponent<Animation> ();
		animText = levelAnimation ["Level Fail pop up"].name;
		this.transform.parent.gameObject.SetActive (true);
		levelAnimation.Play (animText);
	}

	public void setStars() {
		// Every star is reset to empty first, so a value outside 1 to 3 leaves all of them empty.
		for (int i = 0; i < 3; i++) {
			this.transform.GetChild (i).GetComponent<Image> ().sprite = stars [0];
		}

		if (achievedStars == 1) {
			this.transform.GetChild (0).GetComponent<Image> ().sprite = stars [1];
		}
		else if (achievedStars == 2) {
			this.transform.GetChild (0).GetComponent<Image> ().sprite = stars [1];
			this.transform.GetChild (1).GetComponent<Image> ().sprite = stars [1];
		} else if (achievedStars == 3) {
			this.transform.GetChild (0).GetComponent<Image> ().sprite = stars [1];
			this.transform.GetChild (1).GetComponent<Image> ().sprite = stars [1];
			this.transform.GetChild (2).GetComponent<Image> ().sprite = stars [1];
		}
	}

	public void countCoins() {
		// The counter ends in about 0.2 s while the tick sound runs for about 3 s.
		StartCoroutine (runCounting (0.01f));
		StartCoroutine (playSound (3f));
	}

	public void countScore() {
		StartCoroutine (runCountingOfScore (0.1f));
	}

	public void showCustomers() {
		this.transform.GetChild (4).GetChild (1).GetChild (0).GetComponent <Text> ().text = serveCustomers.ToString ();
		this.transform.GetChild (4).GetChild (1).GetChild (1).GetComponent <Text> ().text = "/" + totalCustomers;
	}

	public void showTime() {
		this.transform.GetChild (4).GetChild (0).GetChild (0).GetComponent <Text> ().text = minutes.ToString ();
		// Two seconds are taken off whenever seconds is at least 2, and the field keeps the
		// change, so a second call takes off two more. E.g. 1 min 15 s shows "1" and ":13".
		if (seconds >= 2) {
			seconds -= 2;
		}
		if (seconds > 9) {
			this.transform.GetChild (4).GetChild (0).GetChild (1).GetComponent <Text> ().text = ":" + seconds.ToString ();
		} else {
			this.transform.GetChild (4).GetChild (0).GetChild (1).GetComponent <Text> ().text = ":0" + seconds.ToString ();
		}
	}

	public void reStartGame() {
		ConsoliGSSUtills.logScreen ("Next button Pressed From Game Complete Dialogue");
		// timeScale survives a scene load, so it is set back to 1 before build scene 1 loads.
		Time.timeScale = 1f;
		if (isSoundOn) {
			sourceToPlaySound.PlayOneShot (buttonSound, 1f);
		}
		Application.LoadLevel (1);
	}

	public void sotpGame() {
		// Only a like or don't-like answer sets this flag; "Not now" leaves time running.
		if(PlayerPrefs.GetInt("isRateUsCalled" , 0) == 1) {
			Time.timeScale = 0f;
		}
	}

	IEnumerator runCountingOfScore(float time){
		int score = PlayerPrefs.GetInt(Constants.highScoreFF , 0);
		// Counts up in two steps of half the high score, then writes the exact value, which
		// halving can miss. E.g. 7: shows 3, then 6 after 0.1 s, then 7.
		int scoreToShowDivision = score / 2;
		int scoreToShow = scoreToShowDivision;
		for (int i = 0 ; i < 2; i++) {
			this.transform.GetChild(4).GetChild(2).GetChild(0).GetComponent<Text>().text = scoreToShow.ToString();
			if (scoreToShow >= score) {
				break;
			}
			scoreToShow += scoreToShowDivision;
			yield return new WaitForSeconds (time);
		}
		this.transform.GetChild(4).GetChild(2).GetChild(0).GetComponent<Text>().text = score.ToString();
		this.transform.GetChild(4).GetChild(2).GetChild(0).transform.localScale = Vector3.one;
	}

	IEnumerator runCounting(float time){
		int totalCoins = PlayerPrefs.GetInt(Constants.totalCoinsFF , 0);
		// E.g. 1010 coins: the step is 50, so it shows 50 up to 1000 every 0.01 s, then 1010.
		// Under 20 coins the step is 0; with 0 coins the loop breaks at once.
		int coinsToShowDivision = totalCoins / 20;
		int coinsToShow = coinsToShowDivision;
		for (int i = 0 ; i < 20; i++) {
			this.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = coinsToShow.ToString();
			if (coinsToShow >= totalCoins) {
				break;
			}
			coinsToShow += coinsToShowDivision;
			yield return new WaitForSeconds (time);
		}
		this.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = totalCoins.ToString();
		this.transform.GetChild(3).GetChild(1).transform.localScale = Vector3.one;
	}

	public void runAd() {
		// From a fresh counter, calls 1 to 3 only count, call 4 shows the ad, and call 5 resets
		// and opens the rate-us prompt; after that the pair repeats every four calls.
		int adCounter = PlayerPrefs.GetInt ("AdCounter", 0);
		if (adCounter == 3) {
			ConsoliGSSUtills.showAd (2);
		}
		if (adCounter > 3) {
			adCounter = 0;
			callRateUsDialogue();
		} 
		adCounter++;
		PlayerPrefs.SetInt ("AdCounter", adCounter);
	}

	public void callRateUsDialogue() {
		if (PlayerPrefs.GetInt ("isRateUsCalled", 0) == 0) {
			rateUsDialogue.transform.parent.gameObject.SetActive (true);
			Animation anim = rateUsDialogue.GetComponent<Animation> ();
			string clipName = anim ["Rate Us Dialogue Animation"].name;
			anim.Play (clipName);
		}
	}

	public void clickOnLikeButton() {
		PlayerPrefs.SetInt ("isRateUsCalled", 1);
		ConsoliGSSUtills.logScreen ("Clicked On Like Button Of Rate Dialogue");
		closeDialogueOfRateUS ();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.melrovik.highschool.girl.cooking.story");
	}

	public void clickOnDontLikeButton() {
		PlayerPrefs.SetInt ("isRateUsCalled", 1);
		ConsoliGSSUtills.logScreen ("Clicked On Don't Like Button Of Rate Dialogue");
		closeDialogueOfRateUS ();
	}


	public void clickOnNotNow() {
		ConsoliGSSUtills.logScreen ("Clicked On Not Now Button Of Rate Dialogue");
		closeDialogueOfRateUS ();
	}

	private void closeDialogueOfRateUS() {
		// The close clip gets one second to play before doOffParentOfRateDialogue hides the
		// dialogue.
		Animation anim = rateUsDialogue.GetComponent<Animation> ();
		string clipName = anim ["Rate US Down Animation"].name;
		anim.Play (clipName);
		StartCoroutine (doOffParentOfRateDialogue());
	}

	IEnumerator doOffParentOfRateDialogue() {
		yield return new WaitForSeconds (1f);
		rateUsDialogue.transform.parent.gameObject.SetActive (false);
	}

	public void clickOnHomeButton() {
		ConsoliGSSUtills.logScreen ("clicked on home button");
		ConsoliGSSUtills.showAd (1);
		Time.timeScale = 1f;
		Application.LoadLevel (0);
	}

	IEnumerator playSound(float time) {
		// Starting from 3, the tick plays about 30 times, 0.1 s apart; float rounding can add one
		// more.
		while (true) {
			if (isSoundOn) {
				sourceToPlaySound.PlayOneShot (counting, 0.5f);
			}
			time -= 0.1f;
			if(time <= 0f) {
				break;
			}
			yield return new WaitForSeconds (0.1f);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
