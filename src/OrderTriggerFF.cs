using UnityEngine;

public class OrderTriggerFF : MonoBehaviour
{
    /// <summary>
    /// Records whether an item that can be served is currently overlapping this caption.
    /// OrderManagerFF reads this when an item is dropped.
    /// </summary>
    public bool isEnterOtherItem;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        // Every collider that enters this trigger must carry ItemSpecificationsFF.
        if (other.GetComponent<ItemSpecificationsFF>().isPlate || other.GetComponent<ItemSpecificationsFF>().isColdDrink ||
            other.GetComponent<ItemSpecificationsFF>().isFries)
        {
            isEnterOtherItem = true;
        }
    }
    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<ItemSpecificationsFF>().isPlate || other.GetComponent<ItemSpecificationsFF>().isColdDrink ||
            other.GetComponent<ItemSpecificationsFF>().isFries)
        {
            isEnterOtherItem = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
