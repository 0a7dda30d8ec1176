/*
 * Handles a tap on a supply item. Each tap makes a copy with the plain sprite, runs the tutorial
 * and hint steps for the item's kind, and then gives the copy to TableManagerFF. Tutorial progress
 * lives in PlayerPrefs, so each step shows once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TappingOnItemFF : MonoBehaviour , IPointerClickHandler {

	public TableManagerFF tableManagerFF;
	public GameObject cloneOfItem;
	private int number = 0;
	// Use this for initialization
	void Start () {

	}

	public void OnPointerClick(PointerEventData eventData) {
		// The copy carries this script too, and its cloneOfItem is pointed at itself.
		cloneOfItem = Instantiate (this.gameObject, transform.position, Quaternion.identity);
		cloneOfItem.GetComponent<Image> ().sprite = this.GetComponent<ItemSpecificationsFF> ().normalImage;
		cloneOfItem.GetComponent<Image> ().enabled = true;
		cloneOfItem.GetComponent<Image> ().SetNativeSize ();
		cloneOfItem.GetComponent<TappingOnItemFF> ().cloneOfItem = cloneOfItem;
		cloneOfItem.transform.localScale = Vector3.one;
		tappedOnItems ();
		tableManagerFF.tappedOnItemTM (cloneOfItem);
	}

	public void tappedOnItems() {
		if (this.GetComponent<ItemSpecificationsFF>().isPlate) {
			// number belongs to this instance and is not saved, so the hand moves only on this
			// object's second plate tap, after which the step is marked done.
			if (PlayerPrefs.GetInt ("Tutorial1") == 0) {
				number++;
				if (number == 2) {
					Tutorial.instance.MoveHandOnPositionAndClick (tableManagerFF.ffGameManager.LocationsForTutorial [3]);
					number = 0;
					PlayerPrefs.SetInt ("Tutorial1", 1);
					tableManagerFF.ffGameManager.DisableClickGameObjects [0].raycastTarget = true;
				}
			}
			PlayerPrefs.SetInt (Constants.tappedOnPlate, 1);
			// Child 0 of the parent is a hint, hidden on every tap of this kind.
			this.transform.parent.GetChild(0).gameObject.SetActive (false);
			tableManagerFF.tappedOnPlateStartTotOfBurgerTM();
		}

		// The kinds are checked separately, so an item flagged as several kinds runs each block.
		if (this.GetComponent<ItemSpecificationsFF> ().isBuger) {
			if (PlayerPrefs.GetInt ("Tutorial2") == 0) {
				Tutorial.instance.MoveHandOnPositionAndClick (tableManagerFF.ffGameManager.LocationsForTutorial [5]);
				PlayerPrefs.SetInt ("Tutorial2", 1);
				tableManagerFF.ffGameManager.DisableClickGameObjects [2].raycastTarget = true;
			}
			PlayerPrefs.SetInt (Constants.tappedOnBurger, 1);
			this.transform.parent.GetChild (0).gameObject.SetActive (false);
		}

		if (this.GetComponent<ItemSpecificationsFF> ().isPatty)
		{
			if (PlayerPrefs.GetInt ("Tutorial3") == 0) {
				StartCoroutine (EnableHand ());
				PlayerPrefs.SetInt ("Tutorial3", 1);
			}
			PlayerPrefs.SetInt (Constants.tappedOnPatty, 1);
			this.transform.parent.GetChild(0).gameObject.SetActive (false);
		}
		if (this.GetComponent<ItemSpecificationsFF> ().isSausage) {
			PlayerPrefs.SetInt (Constants.tappedOnSausage, 1);
			this.transform.parent.GetChild(0).gameObject.SetActive (false);
		}
	}

	IEnumerator EnableHand()
	{
		Tutorial.instance.MoveHandOnPositionAndClick(tableManagerFF.ffGameManager.LocationsForTutorial[7]);
		// The hand shows the tap for 10 s before switching to the drag hint; the coroutine stops
		// if this object is disabled.
		yield return new WaitForSeconds (10f);
		Tutorial.instance.draggingHand (tableManagerFF.ffGameManager.LocationsForTutorial [12], tableManagerFF.ffGameManager.LocationsForTutorial [1]);
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
