using UnityEngine;

/// <summary>
/// Per-item data and type flags that the drag, tap and drop code use to decide how an item behaves.
/// </summary>
public class ItemSpecificationsFF : MonoBehaviour {

	public string name;
	public string tag;
	public string category;
	public string productId;
	public Sprite normalImage;
	public Sprite cookImage;
	public Sprite burnImage;
	public Sprite bunMeatImage;

	public bool isColdDrink = false;
	public bool isCooked = false;
	public bool isBurned = false;
	public bool isBuger = false;
	public bool isHotDog = false;
	public bool isPatty = false;
	public bool isSausage = false;
	public bool isPlate = false;
	public bool isVegitable = false;
	public bool isFries = false;
	public bool isKatchup = false;

	/// <summary>
	/// Set when the item leaves its grill for a plate or the trash, so GrillManagerFF frees that grill.
	/// </summary>
	public bool canDoChangesOnGrill = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
