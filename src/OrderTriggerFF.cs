using UnityEngine;

public class OrderTriggerFF : MonoBehaviour
{
    /// <summary>
    /// Records whether an item that can be served is currently overlapping this caption.
    /// OrderManagerFF reads this when an item is dropped.
    /// </summary>
    public bool isEnterOtherItem;
    // How many servable items overlap now, so one leaving does not clear the flag for another.
    int itemsInside;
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
            itemsInside++;
            isEnterOtherItem = true;
        }
    }
    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<ItemSpecificationsFF>().isPlate || other.GetComponent<ItemSpecificationsFF>().isColdDrink ||
            other.GetComponent<ItemSpecificationsFF>().isFries)
        {
            itemsInside--;
            isEnterOtherItem = itemsInside > 0;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
