/*
 * Represents one plate position on the table. PlateManagerFF hands it a new plate.
 * placePlateOnTable marks the plate's type from this slot's flags, gives it a trigger collider,
 * wires its PlateFF to this slot's references and snaps it into place. doChangesOnPlate frees the
 * slot again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlatePlacementFF : MonoBehaviour
{
    public PlateManagerFF plateManagerFF;
    public GameObject plateForServeOrder;
    public GameObject parentForPlate;
    public bool isPlatePlaced;
    public GameObject[] burgerItemAdjustment;
    public GameObject[] hotDogItemAdjustment;
    public bool isBugerPlate;
    public bool isHotDogPlate;
    public string textAnim;
    public AudioClip itemPlaceSound;
    public AudioSource itemPlaceSource;
    public bool isSoundOn;

    void Start()
    {
        int soundChecker = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (soundChecker == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
    }
    /// <summary>
    /// after getting order to produce burger place the plate on the table
    /// </summary>
    /// <param name="plateForPlace"></param>
    public void placePlateOnTable(GameObject plateForPlace)
    {
        plateForServeOrder = plateForPlace;
        // addTriggerCollider reads plateForServeOrder, so the assignment above must come first.
        addTriggerCollider();

        // If both flags are set, isBugerPlate takes precedence.
        if (isBugerPlate)
        {
            plateForPlace.GetComponent<PlateFF>().isBurgerPlate = true;
        }
        else if (isHotDogPlate)
        {
            plateForPlace.GetComponent<PlateFF>().isHotDogPlate = true;
        }

        if (isSoundOn)
        {
            itemPlaceSource.PlayOneShot(itemPlaceSound, 1.0f);
        }
        // The plate takes this slot's name, which PlateFF later uses to look up the ketchup
        // animation clip.
        plateForPlace.name = transform.name;
        
        Animation anim = plateForServeOrder.GetComponent<Animation>();
        anim.Play();
        Destroy(plateForPlace.GetComponent<TappingOnItemFF>());
        // PlateFF and its ItemDragFF use this slot as the plate's position object.
        plateForServeOrder.GetComponent<PlateFF>().positionObject = gameObject;
        plateForPlace.GetComponent<PlateFF>().plateManagerFF = plateManagerFF;       
        plateForPlace.GetComponent<PlateFF>().burgerItemAdjustment = burgerItemAdjustment;
        plateForPlace.GetComponent<PlateFF>().hotDogItemAdjustment = hotDogItemAdjustment;
        plateForServeOrder.GetComponent<PlateFF>().parentForDragItem = parentForPlate;
        plateForPlace.tag = gameObject.tag;
        plateForServeOrder.transform.position = gameObject.transform.position;
        plateForServeOrder.transform.SetParent(gameObject.transform);
        plateForServeOrder.transform.localScale = Vector3.one;
        isPlatePlaced = true;  
    }
    //this function adds a trigger collider to the active plate on table
    public void addTriggerCollider()
    {
        plateForServeOrder.AddComponent<BoxCollider2D>();
        plateForServeOrder.GetComponent<BoxCollider2D>().isTrigger = true;
        // A 120 x 70 trigger area in which PlateTriggerScriptFF detects cooked items.
        plateForServeOrder.GetComponent<BoxCollider2D>().size = new Vector2(120, 70);
    }
    /// <summary>
    ///  free the plate position for placing another plate
    /// </summary>
    public void doChangesOnPlate()
    {
        isPlatePlaced = false;
        plateForServeOrder = null;
    }


    void Update()
    {
        
    }
}
