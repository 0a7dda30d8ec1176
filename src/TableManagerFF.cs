/*
 * Connects the table items to FFGameManager. Most methods pass drops and taps up to the game
 * manager or send an item back to its ItemDragFF. The rest manage the fries slots, which are
 * filled when fries finish cooking, draggable while full, and emptied one at a time when fries are
 * used.
 */
using UnityEngine;
using UnityEngine.UI;

public class TableManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public GameObject[] fries;
	public GameObject parentForFriesDrag;
	public GameObject dumyObjectForCloneOfChild;
	public GameObject[] positionOfFries;
	public Camera cameraForFriesDrag;

	public void Start() {
	}

	public void PickItemFromColdDrinkTM(GameObject glass) {
		glass.GetComponent<ItemDragFF> ().makeItemMoveable ();
	}

	public void itemHasBeenDropedTM(GameObject dropedItem) {
		ffGameManager.itemHasBeenDropedGM (dropedItem);
	}

	public void placeItemOnOriginalPlaceTM(GameObject dropedItem) {
		dropedItem.GetComponent<ItemDragFF> ().placeItemOnOriginalPlace (dropedItem);
	}

	public void tappedOnItemTM(GameObject cloneOfPlate) {
		ffGameManager.tappedOnItemGM (cloneOfPlate);
	}

	public void trashItemTM(GameObject trashedItem) {
		trashedItem.GetComponent<ItemDragFF> ().trashItem (trashedItem);
	}

	/// <summary>
	/// Fills every empty fries slot and makes it draggable. The first child of the parent is a drag
	/// hint, shown until the first fries drag (see placeFriesForRefillTM).
	/// </summary>
	public void friesCookedTM() {
		for (int i = 0; i < fries.Length; i++) {
			// An inactive slot counts as empty; slots already full are left alone.
			if (!fries[i].activeSelf) {
				if (PlayerPrefs.GetInt(Constants.DragFriesOnOrder , 0) == 0) {
					this.transform.parent.GetChild (0).gameObject.SetActive (true);
				}
				fries[i].SetActive(true);
				Animation anim = fries[i].GetComponent<Animation>();
				anim.Play();
				fries[i].GetComponent<Image>().enabled = true;
				// Each refill adds a new ItemDragFF, and placeFriesForRefillTM destroys it,
				// so a slot never holds two.
				addDragScriptOnFries(fries[i] , i);
			}
		}
		// Called once after the loop, even if no slot was empty.
		ffGameManager.friesPlacedGM ();
	}

	public void addDragScriptOnFries(GameObject friesItem , int friesNumber) {
		friesItem.gameObject.AddComponent<ItemDragFF>();
		friesItem.GetComponent<ItemDragFF> ().isMoveable = true;
		// cloneObject starts as the fries object itself, and positionOfFries must line up index
		// for index with fries so each drag returns to its own slot.
		friesItem.GetComponent<ItemDragFF> ().cloneObject = friesItem;
		friesItem.GetComponent<ItemDragFF> ().parent = parentForFriesDrag;
		friesItem.transform.SetParent (friesItem.transform);
		friesItem.GetComponent<ItemDragFF> ().positionObject = positionOfFries [friesNumber];
		friesItem.GetComponent<ItemDragFF> ().camera = cameraForFriesDrag;
		friesItem.GetComponent<ItemDragFF> ().tableManagerFF = this.GetComponent<TableManagerFF>();
		friesItem.GetComponent<ItemDragFF> ().dumyObjectForCloneChild = dumyObjectForCloneOfChild;
	}

	public void placeFriesForRefillTM(int friesNumber) {
		// The first use of fries records the tutorial flag and hides the hint for good.
		if (PlayerPrefs.GetInt(Constants.DragFriesOnOrder , 0) == 0) {
			PlayerPrefs.SetInt(Constants.DragFriesOnOrder , 1);
			this.transform.parent.GetChild (0).gameObject.SetActive (false);
		}
		fries[friesNumber].gameObject.SetActive(false);
		fries[friesNumber].GetComponent<Image>().enabled = false;
		// Removing the drag script lets friesCookedTM add a fresh one on the next refill.
		Destroy (fries [friesNumber].GetComponent<ItemDragFF> ());
	}

	public bool canCookFriesTM() {
		// Returns true while at least one slot is empty; when all are full no more fries can cook.
		for (int i = 0; i < fries.Length; i++) {
			if (!fries[i].activeSelf) {
				return true;
			}
		}
		return false;
	}

	public void tappedOnPlateStartTotOfBurgerTM() {
		ffGameManager.tappedOnPlateStartTotOfBurger ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
