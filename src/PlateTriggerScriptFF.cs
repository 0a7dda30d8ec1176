using UnityEngine;

public class PlateTriggerScriptFF : MonoBehaviour
{
    public bool isEnterOtherItem;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        // Every collider entering must carry ItemSpecificationsFF, or this throws; only cooked
        // items set the flag.
        if (other.GetComponent<ItemSpecificationsFF>().isCooked)
        {
            isEnterOtherItem = true;
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<ItemSpecificationsFF>().isCooked)
        {
            isEnterOtherItem = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
