/*
 * Routes new plates and dropped items to the table's plate slots. plates holds the slot objects
 * with PlatePlacementFF, and platesPlaced holds the plate object sitting at the same index, so
 * index i selects both and also the size adjustment. New plates and buns go to the first suitable
 * slot or are destroyed. Patties, sausages, vegetables and ketchup go to the first matching plate
 * whose trigger currently holds a cooked item, and the outcome is reported to FFGameManager
 * through setTriggerOfGameManager. Returns to the original place and stove updates are forwarded
 * to FFGameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlateManagerFF : MonoBehaviour
{
    public GameObject[] plates;
    public GameObject[] platesPlaced;
    public FFGameManager ffGameManager;
    

    void Start()
    {
        // Six entries, so plates may have at most six slots; platesPlaced[i] matches plates[i].
        platesPlaced = new GameObject[6];
    }   

    /// <summary>
    /// The first free slot takes the plate; if no slot is free, the plate is destroyed.
    /// </summary>
    public void placePlateIfPlateCanPlacePM(GameObject plateForPlace)
    {       
        bool isPlatePlaced = false;

        for (int i = 0, j = plates.Length; i < j; i++)
        {
            if (plates[i].GetComponent<PlatePlacementFF>().isPlatePlaced == false)
            {
                // The plate is resized for this slot before the slot positions it.
                setSizeOfPlate(i, plateForPlace);
                platesPlaced[i] = plateForPlace;
                 
                plates[i].GetComponent<PlatePlacementFF>().placePlateOnTable(plateForPlace);
                isPlatePlaced = true;
                break;
            }
        }
        if(isPlatePlaced == false)
        {
            Destroy(plateForPlace);
        }
    }

    /// <summary>
    /// A bun goes to the first plate without a bun whose type matches: a burger bun to a burger
    /// plate, a hot dog bun to a hot dog plate. With no match, the bun is destroyed.
    /// </summary>
    public void placeBurgerIfBurgerCanPlacePM(GameObject burgerForPlacement)
    {
        bool isBurgerPlaced = false;

        for (int i = 0, j = platesPlaced.Length; i < j; i++)
        {
            if (platesPlaced[i] != null)
            {
                if (platesPlaced[i].GetComponent<PlateFF>().isBurgerPlate)
                {
                    if (platesPlaced[i].GetComponent<PlateFF>().isBunPlaced == false
                    && burgerForPlacement.GetComponent<ItemSpecificationsFF>().isBuger)
                    {                        
                        changeSizeOfItems(i, burgerForPlacement);
                        platesPlaced[i].GetComponent<PlateFF>().placeBurgerOnPlate(burgerForPlacement);
                        isBurgerPlaced = true;
                        break;
                    }
                }
                if (platesPlaced[i].GetComponent<PlateFF>().isHotDogPlate)
                {
                    if (platesPlaced[i].GetComponent<PlateFF>().isBunPlaced == false
                    && burgerForPlacement.GetComponent<ItemSpecificationsFF>().isHotDog)
                    {                        
                        changeSizeOfItems(i, burgerForPlacement);
                        platesPlaced[i].GetComponent<PlateFF>().placeHotDogOnPlate(burgerForPlacement);
                        isBurgerPlaced = true;
                        break;
                    }
                } 
            }           
        }
        if (isBurgerPlaced == false)
        {
            Destroy(burgerForPlacement);
        }

    }

    /// <summary>
    /// Slots 2 and 3, and slots 4 and 5, use fixed smaller plate sizes; slots 0 and 1 keep the
    /// plate's current size.
    /// </summary>
    public void setSizeOfPlate(int platenumber, GameObject plateForSizeChange)
    {
        if (platenumber == 2 || platenumber == 3)
        {
            plateForSizeChange.GetComponent<RectTransform>().sizeDelta = new Vector2(133, 79);
        }
        else if (platenumber == 4 || platenumber == 5)
        {
            plateForSizeChange.GetComponent<RectTransform>().sizeDelta = new Vector2(122, 72);
        }
    }   

    /// <summary>
    /// Shrinks from the current rect size. At slot 2, a 100 x 60 item becomes 88 x 48; at slot 5 it
    /// becomes 85 x 45. Slots 0 and 1 leave it unchanged. Each call shrinks again, so call it once
    /// per placement.
    /// </summary>
    public void changeSizeOfItems(int plateNumber, GameObject burgerForPlacement)
    {
        float width = burgerForPlacement.GetComponent<RectTransform>().rect.width;
        float height = burgerForPlacement.GetComponent<RectTransform>().rect.height;

        if (plateNumber == 2 || plateNumber == 3)
        {
            burgerForPlacement.GetComponent<RectTransform>().sizeDelta = new Vector2(width - 12f, height - 12f);
        }
        else if (plateNumber == 4 || plateNumber == 5)
        {
            burgerForPlacement.GetComponent<RectTransform>().sizeDelta = new Vector2(width - 15f, height - 15f);
        }
    }

    /// <summary>
    /// Meat goes to the first plate of matching type that has a bun and a cooked item inside its
    /// trigger: a patty to a burger plate, a sausage to a hot dog plate.
    /// </summary>
    public void checkTriggerAndPlaceItemOnPlatePM(GameObject dropedItem)
    {
        for (int i = 0, j = platesPlaced.Length; i < j; i++)
        {
            if (platesPlaced[i] != null)
            {
                if (platesPlaced[i].GetComponent<PlateFF>().isBurgerPlate && platesPlaced[i].GetComponent<PlateFF>().isBunPlaced
                    && platesPlaced[i].GetComponent<PlateTriggerScriptFF>().isEnterOtherItem
                    && dropedItem.GetComponent<ItemSpecificationsFF>().isPatty)
                {
                    // SetNativeSize runs before changeSizeOfItems, so the shrink starts from the
                    // native size of bunMeatImage.
                    dropedItem.GetComponent<Image>().sprite = dropedItem.GetComponent<ItemSpecificationsFF>().bunMeatImage;
                    dropedItem.GetComponent<Image>().SetNativeSize();
                    changeSizeOfItems(i, dropedItem);
                    platesPlaced[i].GetComponent<PlateFF>().placeBurgerItemOnPlate(dropedItem);
                    // The loop breaks after this, so no later 1 overwrites the 0. It stays 0 even
                    // if PlateFF then sends the patty back because slot 1 was already filled.
                    ffGameManager.setTriggerOfGameManager = 0;
                    
                    Tutorial.instance.offTutorial();
                    // On the first burger meat drop only, shows the dragging hand between tutorial
                    // locations 1 and 10, then stores the flag.
                    if (PlayerPrefs.GetInt("Tutorial4") == 0)
                    {
                        Tutorial.instance.draggingHand(ffGameManager.LocationsForTutorial[1], ffGameManager.LocationsForTutorial[10]);                      
                        PlayerPrefs.SetInt("Tutorial4", 1);
                    }
                    break;
                }
                else if(platesPlaced[i].GetComponent<PlateFF>().isHotDogPlate &&
                    platesPlaced[i].GetComponent<PlateFF>().isBunPlaced &&
                    platesPlaced[i].GetComponent<PlateTriggerScriptFF>().isEnterOtherItem &&
                    dropedItem.GetComponent<ItemSpecificationsFF>().isSausage)
                {
                    dropedItem.GetComponent<Image>().sprite = dropedItem.GetComponent<ItemSpecificationsFF>().bunMeatImage;
                    dropedItem.GetComponent<Image>().SetNativeSize();
                    changeSizeOfItems(i, dropedItem);
                    platesPlaced[i].GetComponent<PlateFF>().placeHotDogItemOnPlate(dropedItem);
                    ffGameManager.setTriggerOfGameManager = 0;
                    break;
                }
                else
                {                  
                    // Every non-matching or empty slot writes 1, so when nothing matches, the last
                    // slot leaves 1.
                    ffGameManager.setTriggerOfGameManager = 1;
                }
            }
            else
            {
                ffGameManager.setTriggerOfGameManager = 1;
            }
        }
    }

    
    /// <summary>
    /// The same scan for vegetables on burger plates and ketchup on hot dog plates; a match reports
    /// 1 and no match reports 2.
    /// </summary>
    public void checkTriggerAndPlaceVegiOrKatchupPM(GameObject dropedItem)
    {
        for (int i = 0, j = platesPlaced.Length; i < j; i++)
        {
            if (platesPlaced[i] != null)
            {
                if (platesPlaced[i].GetComponent<PlateFF>().isBurgerPlate && platesPlaced[i].GetComponent<PlateFF>().isBunPlaced
                    && platesPlaced[i].GetComponent<PlateTriggerScriptFF>().isEnterOtherItem
                    && dropedItem.GetComponent<ItemSpecificationsFF>().isVegitable)
                {
                    changeSizeOfItems(i, dropedItem);
                    platesPlaced[i].GetComponent<PlateFF>().placeVegitableItemOnPlate(dropedItem);
                    ffGameManager.setTriggerOfGameManager = 1;
                    break;
                }

                else if (platesPlaced[i].GetComponent<PlateFF>().isHotDogPlate && platesPlaced[i].GetComponent<PlateFF>().isBunPlaced
                   && platesPlaced[i].GetComponent<PlateTriggerScriptFF>().isEnterOtherItem
                   && dropedItem.GetComponent<ItemSpecificationsFF>().isKatchup)
                {
                    changeSizeOfItems(i, dropedItem);
                    platesPlaced[i].GetComponent<PlateFF>().placeKatchupItemOnPlate(dropedItem);
                    ffGameManager.setTriggerOfGameManager = 1;
                    break;
                }
                else
                {
                    ffGameManager.setTriggerOfGameManager = 2;
                }
            }
            else
            {
                ffGameManager.setTriggerOfGameManager = 2;
            }
        }        
    }  

    public void placeItemOnOriginalPlacePM(GameObject itemForPlacedOnOriginalPosition)
    {
        ffGameManager.placeItemOnOriginalPlaceGM(itemForPlacedOnOriginalPosition);
    }
   

    public void doChangesOnStovePM(GameObject itemForPlacement)
    {
        ffGameManager.doChangesOnStoveGM(itemForPlacement);
    }
    /// <summary>
    /// Frees slot plateNumber for a new plate; platesPlaced[plateNumber] keeps its value until the
    /// next plate overwrites it.
    /// </summary>
    public void doChangesOnPlatePM(int plateNumber)
    {
        plates[plateNumber].GetComponent<PlatePlacementFF>().doChangesOnPlate();
    }
    
    void Update()
    {
        
    }
}
