/*
 * Builds a burger or hot dog on one served plate, one dropped item at a time. PlateManagerFF picks
 * the plate and first calls placeBurgerOnPlate or placeHotDogOnPlate, which allocate placedItems
 * and the slot flags. The meat, vegetable and ketchup methods index those arrays, so they depend
 * on that first call. Each accepted item's name is appended to burgerInformations or
 * hotDogInformations, and the plate's ItemSpecificationsFF.productId is recomputed from that list
 * through ProductsGame. A clone of the dropped bun serves as the top bun and moves up one
 * adjustment slot per layer. Rejected items are handed back through plateManagerFF.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlateFF : MonoBehaviour
{
    public PlateManagerFF plateManagerFF;
    public TableManagerFF tableManagerFF;
    public GameObject bunCloseClone;
    public GameObject parentForDragItem;
    public GameObject positionObject;
    public GameObject bunForPlaceOnPlate;
    public Camera cameraForItemDrag;
    /// <summary>
    /// Position markers for burger layers, assigned by PlatePlacementFF. Index 0 holds the bottom
    /// bun, and the top bun clone moves from index 1 up to 5 as layers are added, so six entries
    /// are needed.
    /// </summary>
    public GameObject[] burgerItemAdjustment;    
    public GameObject[] hotDogItemAdjustment;
    /// <summary>
    /// Layers in stacking order. Sized 6 for a burger and 4 for a hot dog when the bun is placed.
    /// </summary>
    public GameObject[] placedItems;
    /// <summary>
    /// Burger slot flags: 0 is the bottom bun, 1 the patty, 2 to 4 one per vegetable tag "2" to
    /// "4", and 5 the top bun.
    /// </summary>
    public bool[] isBurgerItemPlaced;
    /// <summary>
    /// Hot dog slot flags: 0 is the bun, 1 the sausage, 2 is set together with the bun, and 3 is
    /// the ketchup.
    /// </summary>
    public bool[] isHotDogItemPlaced;
    public List<string> burgerInformations = new List<string>();
    public List<string> hotDogInformations;
    public bool isBunPlaced;
    public bool isBurgerPlate;
    public bool isHotDogPlate;
    /// <summary>
    /// Index of the last filled entry in placedItems; the next meat or vegetable layer goes to
    /// itemCounter + 1.
    /// </summary>
    public int itemCounter;
    public AudioClip itemPlaceSound;
    public AudioClip saucePlaceSound;
    public AudioSource itemPlaceSource;
    public bool isSoundOn;

    void Start()
    {
        // A stored value of 1, or no stored value, turns sound on; any other value turns it off.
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
    /// Places the burger bun: the dropped bun at slot 0 and its clone, as top bun, at slot 1.
    /// commonFunctionForPlaceBunOnPlate adds "B-U" to burgerInformations first, so the bun's own
    /// name is appended after it. The productId computed there is replaced by "Just Bun" at the
    /// end.
    /// </summary>
    public void placeBurgerOnPlate(GameObject burgerForPlacement)
    {
        isBunPlaced = true;

        // Must happen before commonFunctionForPlaceBunOnPlate, which writes placedItems[0] and
        // [1].
        placedItems = new GameObject[6];
        isBurgerItemPlaced = new bool[6];

        burgerForPlacement.transform.position = burgerItemAdjustment[0].transform.position;
        commonFunctionForPlaceBunOnPlate(burgerForPlacement);

        // bunCloseClone is the clone created inside the call just above, so this line must follow
        // it.
        bunCloseClone.transform.position = burgerItemAdjustment[1].transform.position;

        burgerInformations.Add(burgerForPlacement.GetComponent<ItemSpecificationsFF>().name);
        isBurgerItemPlaced[0] = true;
        isBurgerItemPlaced[5] = true;

        addDragScript();
        gameObject.GetComponent<ItemSpecificationsFF>().productId = "Just Bun";

    }

    /// <summary>
    /// Same steps as the burger bun with a four-entry array. "B-F" comes before the bun's own name
    /// in hotDogInformations, and the top bun clone sits at hotDogItemAdjustment[1].
    /// </summary>
    public void placeHotDogOnPlate(GameObject hotDogForPlacement)
    {
        isBunPlaced = true;  

        placedItems = new GameObject[4];
        isHotDogItemPlaced = new bool[4];

        hotDogForPlacement.transform.position = hotDogItemAdjustment[0].transform.position;
        commonFunctionForPlaceBunOnPlate(hotDogForPlacement);

        bunCloseClone.transform.position = hotDogItemAdjustment[1].transform.position;

        placedItems[0] = hotDogForPlacement;
        placedItems[1] = bunCloseClone;
        itemCounter = 1;

        hotDogInformations.Add(hotDogForPlacement.GetComponent<ItemSpecificationsFF>().name);
        isHotDogItemPlaced[0] = true;
        isHotDogItemPlaced[2] = true;

        gameObject.GetComponent<ItemSpecificationsFF>().productId = "Just Bun";

        addDragScript();
    }

    /// <summary>
    /// after dropping items on plate this script will be added to it . way to remove item from plate .
    /// </summary>
    public void addDragScript()
    {
        // The plate itself becomes draggable. The ItemDragFF fields are filled from references
        // that PlatePlacementFF gave this plate when it put it on the table.
        transform.gameObject.AddComponent<ItemDragFF>();
        transform.GetComponent<ItemDragFF>().isMoveable = true;    
        transform.GetComponent<ItemDragFF>().cloneObject = transform.gameObject;
        transform.GetComponent<ItemDragFF>().parent = parentForDragItem;
        // The plate leaves its table slot parent and moves under parentForDragItem, while
        // positionObject still points at the slot.
        transform.transform.SetParent(parentForDragItem.transform);
        transform.GetComponent<ItemDragFF>().positionObject = positionObject;
        transform.GetComponent<ItemDragFF>().camera = cameraForItemDrag;
        transform.GetComponent<ItemDragFF>().tableManagerFF = tableManagerFF;
    }

    /// <summary>
    /// Accepts a patty only while slot 1 is empty; a second patty is sent back. An accepted patty
    /// goes to adjustment 1 and the top bun rises to adjustment 2.
    /// </summary>
    public void placeBurgerItemOnPlate(GameObject itemForPlacement)
    {
        if (!isBurgerItemPlaced[1])
        {
            burgerInformations.Add(itemForPlacement.GetComponent<ItemSpecificationsFF>().name);

            isBurgerItemPlaced[1] = true;
            // Increments itemCounter from 1 to 2, stores the patty at placedItems[2] and notifies
            // the stove through plateManagerFF.
            commonChangesOnMeatPlacing(itemForPlacement);

            itemForPlacement.transform.position = burgerItemAdjustment[1].transform.position;     
            bunCloseClone.transform.position = burgerItemAdjustment[2].transform.position;

            // Sibling order sets UI draw order, and later siblings draw on top, so the top bun at
            // index 2 covers the patty at index 1.
            itemForPlacement.transform.SetSiblingIndex(1);
            bunCloseClone.transform.SetSiblingIndex(2);

            gameObject.GetComponent<ItemSpecificationsFF>().productId = ProductsGame.instance.pattyBurgerId(burgerInformations);
        }
        else
        {
            sendBackItemToOriginalPosition(itemForPlacement);          
            
        }

      
    }

    /// <summary>
    /// Sausage counterpart of placeBurgerItemOnPlate, using hotDogItemAdjustment and the hot dog
    /// product id.
    /// </summary>
    public void placeHotDogItemOnPlate(GameObject itemForPlacement)
    {
        if (!isHotDogItemPlaced[1])
        {
            hotDogInformations.Add(itemForPlacement.GetComponent<ItemSpecificationsFF>().name);

            isHotDogItemPlaced[1] = true;
            commonChangesOnMeatPlacing(itemForPlacement);

            itemForPlacement.transform.position = hotDogItemAdjustment[1].transform.position;
            bunCloseClone.transform.position = hotDogItemAdjustment[2].transform.position;

            itemForPlacement.transform.SetSiblingIndex(1);
            bunCloseClone.transform.SetSiblingIndex(2);
            gameObject.GetComponent<ItemSpecificationsFF>().productId = ProductsGame.instance.hotDogId(hotDogInformations);
        }
        else
        {
            sendBackItemToOriginalPosition(itemForPlacement);
           
        }
    }
    
    /// <summary>
    /// Restores cookImage, which PlateManagerFF swapped to bunMeatImage before calling, and returns
    /// the item through the game manager.
    /// </summary>
    public void sendBackItemToOriginalPosition(GameObject itemForPlacement)
    {
        itemForPlacement.GetComponent<Image>().sprite = itemForPlacement.GetComponent<ItemSpecificationsFF>().cookImage;
        itemForPlacement.GetComponent<Image>().SetNativeSize();
        plateManagerFF.placeItemOnOriginalPlacePM(itemForPlacement);
    }
   
    /// <summary>
    /// Shared steps once a patty or sausage is accepted: sound, the one-time tutorial flag, moving
    /// the item under the plate, and recording it in placedItems.
    /// </summary>
    public void commonChangesOnMeatPlacing(GameObject itemForPlacement)
    {
        if (isSoundOn)
        {
            itemPlaceSource.PlayOneShot(itemPlaceSound, 1.0f);
        }
        // On the first meat placement the flag becomes 1, so this branch runs once per saved
        // player data.
        int tutorialtest = PlayerPrefs.GetInt(Constants.dragAndDropPlateOnOrder, 0);

        if (tutorialtest == 0)
        {
            PlayerPrefs.SetInt(Constants.dragAndDropPlateOnOrder, 1);
            StartCoroutine(doOffDialogue(5f));
        }

        // Clears the flag set by PlateTriggerScriptFF, so another drop needs a cooked item to
        // enter the trigger again.
        transform.GetComponent<PlateTriggerScriptFF>().isEnterOtherItem = false;
        itemForPlacement.transform.SetParent(transform);
        itemForPlacement.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill = true;
        Destroy(itemForPlacement.GetComponent<ItemDragFF>());
        
        // Destroy is deferred to the end of the frame, so GetChild(1) still refers to the original
        // second child rather than to a child shifted down to index 0.
        Destroy(itemForPlacement.transform.GetChild(0).gameObject);
        Destroy(itemForPlacement.transform.GetChild(1).gameObject);

        transform.GetComponent<PlateTriggerScriptFF>().isEnterOtherItem = false;
        plateManagerFF.doChangesOnStovePM(itemForPlacement);


        // After the bun, itemCounter is 1, so the meat lands at placedItems[2] for both the
        // 6-entry and the 4-entry array.
        itemCounter++;
        placedItems[itemCounter] = itemForPlacement;
    }  

    /// <summary>
    /// The dropped object stays as the bottom bun. A clone made at its position gets cookImage as
    /// sprite and becomes the top bun.
    /// </summary>
    public void commonFunctionForPlaceBunOnPlate(GameObject burgerForPlacement)
    {
        isBunPlaced = true;      
        bunForPlaceOnPlate = burgerForPlacement;
        if (isSoundOn)
        {
            itemPlaceSource.PlayOneShot(itemPlaceSound, 1.0f);
        }
        transform.GetComponent<PlateTriggerScriptFF>().isEnterOtherItem = false;
        // Instantiate without a parent puts the clone at the scene root; setParentOfPlate moves
        // both halves under the plate 0.2 seconds later.
        bunCloseClone = Instantiate(bunForPlaceOnPlate.gameObject, bunForPlaceOnPlate.transform.position, Quaternion.identity);
        bunCloseClone.GetComponent<Image>().sprite = bunForPlaceOnPlate.GetComponent<ItemSpecificationsFF>().cookImage;

        if (bunForPlaceOnPlate.GetComponent<ItemSpecificationsFF>().isHotDog)
        {
            bunCloseClone.GetComponent<ItemSpecificationsFF>().name = "B-F";

            hotDogInformations.Add(bunCloseClone.GetComponent<ItemSpecificationsFF>().name);
            gameObject.GetComponent<ItemSpecificationsFF>().productId = ProductsGame.instance.hotDogId(hotDogInformations);
        }

        if(bunForPlaceOnPlate.GetComponent<ItemSpecificationsFF>().isBuger)
        {
            bunCloseClone.GetComponent<ItemSpecificationsFF>().name = "B-U";

            burgerInformations.Add(bunCloseClone.GetComponent<ItemSpecificationsFF>().name);
             gameObject.GetComponent<ItemSpecificationsFF>().productId = ProductsGame.instance.pattyBurgerId(burgerInformations);
        }

        // These writes assume placedItems was already sized by the caller; calling this before
        // placeBurgerOnPlate or placeHotDogOnPlate would throw.
        placedItems[0] = bunForPlaceOnPlate;
        placedItems[1] = bunCloseClone;
        itemCounter = 1;

        StartCoroutine(setParentOfPlate(0.2f));
    }

    /// <summary>
    /// Ketchup needs a sausage in slot 1 and no earlier ketchup in slot 3; otherwise it goes back
    /// to its original place.
    /// </summary>
    public void placeKatchupItemOnPlate(GameObject Katchup)
    {
        transform.GetComponent<PlateTriggerScriptFF>().isEnterOtherItem = false;

        if (!isHotDogItemPlaced[3] && isHotDogItemPlaced[1])
        {
            if (isSoundOn)
            {
                itemPlaceSource.PlayOneShot(saucePlaceSound, 1.0f);
            }
            Animation anim = Katchup.GetComponent<Animation>();
            // The clip is looked up by the plate's name, which PlatePlacementFF set to its table
            // slot's name, so the ketchup's Animation must have a state with exactly that name.
            string clipName = anim[transform.name].name;
            anim.Play(clipName);
            hotDogInformations.Add(Katchup.GetComponent<ItemSpecificationsFF>().name);
            isHotDogItemPlaced[3] = true;

            // The dropped ketchup is only animated. A copy without collider or drag component is
            // what stays on the plate, at hotDogItemAdjustment[3].
            GameObject saucedOnPlate = Instantiate(Katchup.gameObject, hotDogItemAdjustment[3].transform.position, Quaternion.identity);
            saucedOnPlate.GetComponent<Image>().sprite = saucedOnPlate.GetComponent<ItemSpecificationsFF>().cookImage;
            saucedOnPlate.transform.SetParent(transform);
            Destroy(saucedOnPlate.GetComponent<BoxCollider2D>());
            Destroy(saucedOnPlate.GetComponent<ItemDragFF>());
            // Written at the fixed index 3; itemCounter is not changed here.
            placedItems[3] = saucedOnPlate;
            saucedOnPlate.transform.localScale = Vector3.one;
            
            gameObject.GetComponent<ItemSpecificationsFF>().productId = ProductsGame.instance.hotDogId(hotDogInformations);
        }
        else
        {
            plateManagerFF.placeItemOnOriginalPlacePM(Katchup);
        }
    }


    /// <summary>
    /// Vegetables need a patty in slot 1. The item's tag "2", "3" or "4" picks which flag is used,
    /// but its position comes from the first empty entry of placedItems, so layers stack in drop
    /// order.
    /// </summary>
    public void placeVegitableItemOnPlate(GameObject vegiItem)
    {
        transform.GetComponent<PlateTriggerScriptFF>().isEnterOtherItem = false;

        if (isBurgerItemPlaced[1])
        {
            bool isItemplaced = false;

            for (int i = 2; i < 5; i++)
            {
                if (vegiItem.tag == i.ToString() && isBurgerItemPlaced[i] == false)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        // Same condition as the placement below, so the sound plays once, for the
                        // entry that is used.
                        if (isSoundOn && placedItems[j] == null)
                        {
                            itemPlaceSource.PlayOneShot(itemPlaceSound, 1.0f);
                        }
                        if (placedItems[j] == null)
                        {
                            isItemplaced = true;
                            isBurgerItemPlaced[i] = true;
                            // Worked example: after the bun and patty, entries 0 to 2 are filled,
                            // so j = 3. The vegetable goes to adjustment 2 and placedItems[3], and
                            // the top bun to adjustment 3. The next vegetable gets j = 4 and the
                            // last gets j = 5.
                            int location = j-1;
                            itemCounter++;

                            burgerInformations.Add(vegiItem.GetComponent<ItemSpecificationsFF>().name);

                            Destroy(vegiItem.GetComponent<ItemDragFF>());      
                         
                            // In this sequence, itemCounter after the increment equals j.
                            placedItems[itemCounter] = vegiItem;
                            vegiItem.transform.SetParent(transform);
                            vegiItem.transform.position = burgerItemAdjustment[location].transform.position;

                            vegiItem.transform.SetSiblingIndex(location);

                            bunCloseClone.transform.position = burgerItemAdjustment[j].transform.position;

                            bunCloseClone.transform.SetSiblingIndex(j);
                           
                            break;
                        }
                    }
                }
            }
            if (!isItemplaced)
            {
                plateManagerFF.placeItemOnOriginalPlacePM(vegiItem);
            }          
        }
        else
        {
            plateManagerFF.placeItemOnOriginalPlacePM(vegiItem);
        }
        // Runs on every path; after a rejection the list is unchanged, so the id is recomputed
        // from the same names.
        gameObject.GetComponent<ItemSpecificationsFF>().productId = ProductsGame.instance.pattyBurgerId(burgerInformations);

    }


    IEnumerator doOffDialogue(float time)
    {
        yield return new WaitForSeconds(time);
    }

    /// <summary>
    /// Waits, then parents both bun halves to the plate and resets their scale to one.
    /// </summary>
    IEnumerator setParentOfPlate(float time)
    {
        yield return new WaitForSeconds(time);

        bunForPlaceOnPlate.transform.SetParent(transform);
        bunCloseClone.transform.SetParent(transform);
        bunForPlaceOnPlate.transform.localScale = Vector3.one;
        bunCloseClone.transform.localScale = Vector3.one;

    }

    void Update()
    {
        
    }
}
