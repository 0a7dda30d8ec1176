/*
 * Marks a trigger zone for one step of a level's task chain. Entering a final zone raises
 * level_complete_test on the gameplay controller. Entering any other zone shows the controller's
 * shared progress bar and fills it while the player stays inside. When the bar is full, the zone
 * clears it, reports to taskHandler with the selected level, activates spawnNextTrigger and
 * disables itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelTaskHandler : MonoBehaviour {

    public Image imageParent;
    public Image imageFiller;
    public bool inParkingSpot ,levelCompleted, finalSpot;
    public GameObject spawnNextTrigger;
    public GameObject OnFireObject;
	// Use this for initialization
	void Start () {
        // Copies the bar images from the controller's static instance, which the controller sets
        // in its Awake.
        imageParent = Gameplay_Script_Handler.gsh.imageParent;
        imageFiller = Gameplay_Script_Handler.gsh.imageFiller;

	}

	/// <summary>
	/// Each run adds 0.005 and starts a fresh run after 0.01 seconds, so a full bar takes 200
	/// steps, at least two seconds. Leaving the zone stops the chain without resetting fillAmount,
	/// so re-entering resumes from the same fill.
	/// </summary>
	IEnumerator delayedUpdateHandler(){

        if (imageFiller.fillAmount < 1 && inParkingSpot && !levelCompleted)
        {
            imageFiller.fillAmount += 0.005f;
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(delayedUpdateHandler());

        }

        // fillAmount is clamped to 1, so these equality checks match once the bar is full.
        if (imageFiller.fillAmount == 1 && finalSpot && inParkingSpot && !levelCompleted)
        {
			imageFiller.fillAmount = 0f;
			imageParent.gameObject.SetActive (false);
			imageFiller.gameObject.SetActive (false);
			StopCoroutine (delayedUpdateHandler ());
			StartCoroutine (deleyedLevelComplete ());
		}
		else if (imageFiller.fillAmount == 1 && finalSpot && inParkingSpot && !levelCompleted) {
			imageFiller.fillAmount = 0f;
			imageParent.gameObject.SetActive (false);
			imageFiller.gameObject.SetActive (false);
			StopCoroutine (delayedUpdateHandler ());

		} else if (imageFiller.fillAmount == 1 && !finalSpot && inParkingSpot && !levelCompleted) {
			if (!finalSpot)
            {
                imageFiller.fillAmount = 0f;
                imageParent.gameObject.SetActive(false);
                imageFiller.gameObject.SetActive(false);
                // The level number is passed as the task number, so only level 2 advances the
                // controller's task sequence.
                Gameplay_Script_Handler.gsh.taskHandler(Gameplay_Script_Handler.gsh.selectedLevel_Prefs);
                if (spawnNextTrigger)
                {
                    spawnNextTrigger.SetActive(true);
                }
                this.gameObject.SetActive(false);
            }
		}
		else if (inParkingSpot && !levelCompleted) {
			yield return null;
		}
	}

	/// <summary>
	/// Sets levelCompleted at once so the fill checks stop matching, then opens the completion
	/// dialog two seconds later.
	/// </summary>
	IEnumerator deleyedLevelComplete() {
		levelCompleted = true;
		Gameplay_Script_Handler.gsh.hide_all_game_play_buttons ();
		yield return new WaitForSeconds (2.0f);
		Gameplay_Script_Handler.gsh.level_complete_dailoug ();
	}

	/// <summary>
	/// The final spot completes the level on the controller's next Update; any other spot starts
	/// filling its progress bar while the player stays in it.
	/// </summary>
	void OnTriggerEnter(Collider col) {
        // Any collider entering the zone hides its marker mesh.
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;

        if (finalSpot) {
            Gameplay_Script_Handler.gsh.level_complete_test = true;
        } else {
            inParkingSpot = true;
            imageParent.gameObject.SetActive(true);
            imageFiller.gameObject.SetActive(true);
            StartCoroutine(delayedUpdateHandler());
        }
	}

	void OnTriggerExit(Collider col) {
        inParkingSpot = false;
	}
}
