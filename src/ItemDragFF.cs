/*
 * Lets the player drag a game item across the screen. When a drag starts on a movable item with no
 * children, a copy is made and moved instead of the original. On release the copy goes to
 * TableManagerFF, whose game manager decides whether to keep it, send it back with
 * placeItemOnOriginalPlace or trash it. Plates are lifted one level higher in the hierarchy for
 * the drag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemDragFF : MonoBehaviour, IDragHandler,IBeginDragHandler , IEndDragHandler , IPointerDownHandler {

	public GameObject cloneObject;
	public GameObject cloneChild;
	public GameObject dumyObjectForCloneChild;
	public GameObject parent;
	public GameObject positionObject;
	public Camera camera;
	public TableManagerFF tableManagerFF;

	public bool isMoveable = false;

	// Use this for initialization
	void Start () {

	}
	public void OnDrag (PointerEventData eventData) {
		if (isMoveable) {
			Vector3 point = Input.mousePosition;
			// z is the distance from the camera that ScreenToWorldPoint uses, and y is raised 20
			// pixels so the item sits above the finger.
			point.z = 100f;
			point.y = point.y + 20f;
			cloneObject.transform.position = camera.ScreenToWorldPoint (point);
			cloneObject.transform.localScale = Vector3.one;
		}
	}
	public void OnBeginDrag(PointerEventData eventData) {
		// A copy already holds the child added below, so dragging a copy moves it rather than
		// copying it again.
		if (isMoveable && this.transform.childCount == 0) {
			cloneObject = Instantiate (this.gameObject, transform.position, Quaternion.identity);
			cloneObject.name = transform.name;
			// The copy's own script must point at the copy, since the copy receives any later drag
			// events on itself.
			cloneObject.GetComponent<ItemDragFF>().cloneObject = cloneObject;
			cloneObject.GetComponent<Image> ().sprite = cloneObject.GetComponent<ItemSpecificationsFF> ().normalImage;
			cloneObject.GetComponent<Image> ().SetNativeSize ();
			cloneObject.GetComponent<RectTransform>().anchorMin = new Vector2 (0.5f,0.5f);
			cloneObject.GetComponent<RectTransform>().anchorMax = new Vector2 (0.5f,0.5f);
			cloneObject.GetComponent<RectTransform>().pivot = new Vector2 (0.5f,0.5f);
			cloneObject.transform.localScale = Vector3.one;
			cloneObject.transform.SetParent (parent.transform);
			cloneChild = Instantiate (dumyObjectForCloneChild.gameObject, cloneObject.transform.position, Quaternion.identity);
			cloneChild.transform.SetParent (cloneObject.transform);
			cloneChild.transform.localScale = Vector3.one;
		}
		if(this.transform.GetComponent<ItemSpecificationsFF>().isPlate) {
			cloneObject.transform.SetParent (parent.transform.parent.transform);
		}
	}

	public void OnPointerDown(PointerEventData eventData) {
		if (this.transform.GetComponent<ItemSpecificationsFF>().isPatty || this.transform.GetComponent<ItemSpecificationsFF>().isSausage) {
			Animation anim = this.transform.GetComponent<Animation> ();
			anim.Stop ();
			// Patty and sausage stop their animation and snap back to their slot when pressed.
			this.transform.position = positionObject.transform.position;
		}
	}

	public void OnEndDrag(PointerEventData eventData) {
		if(isMoveable) {
			tableManagerFF.itemHasBeenDropedTM (cloneObject);
		}
		if(this.transform.GetComponent<ItemSpecificationsFF>().isPlate) {
			cloneObject.transform.SetParent (parent.transform);
		}
	}

	IEnumerator waitForDelete(float time) {
		yield return new WaitForSeconds (time);
		// cloneObject is read after the wait, not when the coroutine starts.
		Destroy (cloneObject);
	}

	/// <summary>
	/// Every item slides back over 0.3 s. Drinks, fries, vegetables and ketchup are copies, so they
	/// are destroyed once the slide ends.
	/// </summary>
	public void placeItemOnOriginalPlace(GameObject dropedItem) {
		cloneObject = dropedItem;
		LeanTween.move(cloneObject , positionObject.transform.position , 0.3f);
		if (dropedItem.GetComponent<ItemSpecificationsFF> ().isColdDrink || dropedItem.GetComponent<ItemSpecificationsFF>().isFries || dropedItem.GetComponent<ItemSpecificationsFF>().isVegitable || dropedItem.GetComponent<ItemSpecificationsFF>().isKatchup) {
			StartCoroutine (waitForDelete (0.3f));
		}
	}

	public void placeKetchupOnOriginalPlace() {
		LeanTween.move(cloneObject , positionObject.transform.position , 0.3f);
		StartCoroutine (waitForDelete (0.3f));
	}

	public void makeItemMoveable() {
		isMoveable = true;
	}

	public void trashItem(GameObject trashedItem) {
		// The coroutine reads cloneObject only after 0.3 s, so assigning it after the start still
		// destroys trashedItem, unless cloneObject changes again within that time.
		StartCoroutine (waitForDelete (0.3f));
		cloneObject = trashedItem;
	}
}
