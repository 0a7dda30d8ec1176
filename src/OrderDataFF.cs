using UnityEngine;

/// <summary>
/// Marks an order entry with the name of the item it asks for.
/// </summary>
public class OrderDataFF : MonoBehaviour {

	public string itemName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
