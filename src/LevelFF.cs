/*
 * One button on the level-select screen. activeLevelsThings shows it as reached with its stars,
 * clickOnSelectLevelButton hands its level number and settings to LevelManagerFF, and unlockItem
 * unlocks each item tied to this level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFF : MonoBehaviour {
	public LevelManagerFF levelManagerFF;
	public GameObject[] itemsForUnlock;
	public Sprite complete;
	public int totalCustomers;
	public int serveCustomers;
	public int achievedStars;
	public int timeOfLevel;
	public bool levelIsPlayed;
	public bool isGlassFilled;
	public AudioClip levelSelectSound;
	public AudioSource levelSelectSource;
	public bool isSoundOn = false;
	// Use this for initialization
	void Start () {
		int sound = PlayerPrefs.GetInt (Constants.soundSource , 1);
		if (sound == 1) {
			isSoundOn = true;
		} else {
			isSoundOn = false;
		}
	}

	public void activeLevelsThings() {
		this.GetComponent<Image> ().sprite = complete;
		// Child 0 holds the level number text set by LevelManagerFF, so the star images are
		// children 1 to 3; a value outside 1 to 3 shows none.
		if (achievedStars == 1) {
			this.transform.GetChild (1).GetComponent<Image> ().enabled = true;
		} else if (achievedStars == 2) {
			this.transform.GetChild (1).GetComponent<Image> ().enabled = true;
			this.transform.GetChild (2).GetComponent<Image> ().enabled = true;
		} else if (achievedStars == 3) {
			this.transform.GetChild (1).GetComponent<Image> ().enabled = true;
			this.transform.GetChild (2).GetComponent<Image> ().enabled = true;
			this.transform.GetChild (3).GetComponent<Image> ().enabled = true;
		}
	}

	public void clickOnSelectLevelButton() {
		if (isSoundOn) {
			levelSelectSource.PlayOneShot (levelSelectSound , 1f);
		}
		// Only the first two of the four slots are filled, customers then level time; the rest
		// stay 0.
		int[] levelInfo = new int[4];
		levelInfo [0] = totalCustomers;
		levelInfo [1] = timeOfLevel;
		// The level number is read from this object's tag, so the tag must be a whole number or
		// int.Parse throws.
		levelManagerFF.levelSelectedLM (int.Parse(this.transform.tag) , levelInfo);
	}

	public void unlockItem() {
		for (int i = 0; i < itemsForUnlock.Length; i++) {
			// Each entry gets exactly one call, chosen by its plates flag.
			if (!itemsForUnlock[i].GetComponent<UnlockThingsFF>().plates) {
				itemsForUnlock [i].GetComponent<UnlockThingsFF> ().unlockItem ();
			}
			else if (itemsForUnlock[i].GetComponent<UnlockThingsFF>().plates) {
				itemsForUnlock [i].GetComponent<UnlockThingsFF> ().unlockPlates ();
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
