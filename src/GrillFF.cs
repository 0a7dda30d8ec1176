/*
 * One grill slot. It receives a patty or sausage from GrillManagerFF and cooks it on a per-second
 * coroutine that fades in a cooked-looking copy of the item. It then makes the cooked item
 * draggable and starts a pick timer. If the item is still on the grill when that timer ends, it
 * burns, and with auto trash on a burned item is moved into the trash and destroyed. isFilled and
 * cookFlag are shared with GrillManagerFF, which reads them to pick a free grill and clears them
 * when an item is taken off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GrillFF : MonoBehaviour
{
    public GrillManagerFF grillManagerFF;
    public TableManagerFF tableManagerFF;
    public GameObject cloneChild;
    public GameObject smokeClone;
    public GameObject parentForDragItem;
    public GameObject trash;
    public GameObject itemOnGrillForCook;
    public Camera grillCamera;
    public float opacityRatioTochangeImage;
    /// <summary>
    /// True from the end of cooking until the item is taken or burns; pickCourotine runs only in
    /// that span, so this flag guards each StopCoroutine on it.
    /// </summary>
    public bool cookFlag;
    public bool isSausageGrill;
    public bool isPattyGrill;
    /// <summary>
    /// Marks the grill as occupied; GrillManagerFF skips filled grills when placing meat.
    /// </summary>
    public bool isFilled;
    public Coroutine pickCourotine;
    public Coroutine cookCoroutine;
    public AudioClip grillSound;
    public AudioClip cookSound;
    public AudioClip burnSound;
    public AudioSource grillSource;
    public bool isSoundOn;
    // Start is called before the first frame update
    void Start()
    {
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundSource == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
    }
    //method called from grill manager to place patty
    public void placePattyOnGrill(GameObject patty)
    {
        itemOnGrillForCook = patty;
        furtherWorkingforCook();

    }
    public void placeSausageOnGrill(GameObject sausage)
    {
        itemOnGrillForCook = sausage;
        furtherWorkingforCook();
    }
    public void furtherWorkingforCook()
    {
        // Removing the tap component stops the item from being sent to a grill again while it sits
        // here.
        Destroy(itemOnGrillForCook.GetComponent<TappingOnItemFF>());
        isFilled = true;
        cookFlag = false;

        opacityRatioTochangeImage = 0;
        transform.GetChild(0).gameObject.SetActive(true);
        if (isSoundOn == true)
        {
            grillSource.PlayOneShot(grillSound, 1f);
        }
        itemOnGrillForCook.transform.position = transform.position;


        itemOnGrillForCook.transform.SetParent(transform);
        // The copy is made after parenting and becomes the item's child, holding the cooked sprite
        // at alpha 0 so that changeOpacityOfImage can fade the item's first child in over the raw
        // sprite.
        cloneChild = Instantiate(itemOnGrillForCook, itemOnGrillForCook.transform.position, Quaternion.identity);
        cloneChild.transform.SetParent(itemOnGrillForCook.transform);
        cloneChild.transform.localScale = Vector3.one;
        cloneChild.GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().cookImage;
        cloneChild.GetComponent<Image>().color = new Color(255, 255, 255, 0);
        // Child 4 is switched on only while it is copied, so the smoke clone starts active while
        // the template stays hidden.
        transform.GetChild(4).gameObject.SetActive(true);
        smokeClone = Instantiate(transform.GetChild(4).gameObject, transform.GetChild(4).transform.position, Quaternion.identity);
        transform.GetChild(4).gameObject.SetActive(false);
        smokeClone.transform.SetParent(itemOnGrillForCook.transform);
        cloneChild.GetComponent<Image>().SetNativeSize();

        itemOnGrillForCook.transform.localScale = Vector3.one;
        cookCoroutine = StartCoroutine(cookItem(Constants.cookingTimeOfSteak));
    }
    public void itemIsCooked()
    {

        itemOnGrillForCook.GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().cookImage;
        itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().enabled = false;
        itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isCooked = true;
        addItemDrageScript();
        Animation anim = itemOnGrillForCook.GetComponent<Animation>();
        // The clip is looked up by this grill's object name, so the item needs a clip named after
        // each grill it can land on.
        string animName = anim[this.transform.name].name;
        anim.Play(animName);
        cookFlag = true;
        if (isSoundOn == true)
        {
            grillSource.PlayOneShot(cookSound, 1f);
        }
        // Shows the drop-on-plate hint only the first time any patty finishes, and hides it after
        // 2 seconds.
        if (PlayerPrefs.GetInt(Constants.pattyCookedDropOnPlate, 0) == 0)
        {
            PlayerPrefs.SetInt(Constants.pattyCookedDropOnPlate, 1);
            transform.GetChild(1).gameObject.SetActive(true);
            StartCoroutine(doOffDialogue(2f));
        }
        // Opens the pick window; BurnItem follows if the item is still here when it ends.
        pickCourotine = StartCoroutine(waitForPick(Constants.pickTimeOfSteak));

    }
    public void BurnItem()
    {
        // The cooking smoke is replaced by a copy of the burn smoke from child 5, made the same
        // way as in furtherWorkingforCook.
        Destroy(smokeClone);
        itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isCooked = false;
        itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isBurned = true;
        itemOnGrillForCook.GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().burnImage;
        transform.GetChild(5).gameObject.SetActive(true);
        smokeClone = Instantiate(transform.GetChild(5).gameObject, transform.GetChild(5).transform.position, Quaternion.identity);
        transform.GetChild(5).gameObject.SetActive(false);
        smokeClone.transform.SetParent(itemOnGrillForCook.transform);
        doAutoTrashIfOn();
        if (isSoundOn == true)
        {
            grillSource.PlayOneShot(burnSound, 1f);
        }
    }
    public void changeOpacityOfImage(float time)
    {
        float ratioOfEachExitLength = 75 / time;
        opacityRatioTochangeImage += ratioOfEachExitLength; //because we run this method one at a time the leocical is 1 sec meanse time go down by 1, so we  suppose 75 is the opacity need to be blacked in time of cooking that temperaly depend upon time, and we calulate how much opacity increased in each sec with respect to the seconds
        Color colorTochange = itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().color;
        // Worked example: with time 3, the steps add 25, 37.5 and 75, so after the 1-second step
        // the total is 137.5 and alpha is 137.5/255, about 0.54.
        ratioOfEachExitLength = opacityRatioTochangeImage / 255;
        colorTochange.a = ratioOfEachExitLength;
        itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().color = colorTochange;
    }
    public void addItemDrageScript()
    {
        itemOnGrillForCook.AddComponent<ItemDragFF>();
        itemOnGrillForCook.GetComponent<ItemDragFF>().isMoveable = true;
        itemOnGrillForCook.GetComponent<ItemDragFF>().cloneObject = itemOnGrillForCook;
        itemOnGrillForCook.GetComponent<ItemDragFF>().parent = parentForDragItem;
        itemOnGrillForCook.transform.SetParent(parentForDragItem.transform);
        itemOnGrillForCook.GetComponent<ItemDragFF>().camera = grillCamera;
        itemOnGrillForCook.GetComponent<ItemDragFF>().positionObject = this.gameObject;
        itemOnGrillForCook.GetComponent<ItemDragFF>().tableManagerFF = tableManagerFF;
    }
    public void doAutoTrashIfOn()
    {
        // Acts only on burned items, and only once auto trash is on; autoTrashOn handles items
        // that were already burned when it was switched on.
        if (grillManagerFF.isAutoTrash && itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isBurned)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            LeanTween.move(itemOnGrillForCook, trash.transform.position, .3f);
            trash.GetComponent<Image>().sprite = trash.GetComponent<TrashFF>().trashLids[0];
            // Stops the coroutines only while cookFlag is set, since pickCourotine exists only
            // after cooking ends.
            if (cookFlag)
            {
                StopCoroutine(pickCourotine);
                StopCoroutine(cookCoroutine);
            }
            cookFlag = false;
            isFilled = false;
            StartCoroutine(waitForAutoTrashItemDelete(.5f));

        }

    }
    IEnumerator cookItem(float time)
    {

        while (true)
        {
            changeOpacityOfImage(time);
            if (time == 0)
            {
                itemIsCooked();
                break;
            }

            yield return new WaitForSeconds(1f);
            time -= 1;

        }
    }
    IEnumerator waitForPick(float time)
    {
        yield return new WaitForSeconds(time);
        // Skips the burn when the item was already destroyed, or when taking it off the grill
        // cleared cookFlag.
        if (cookFlag == true && itemOnGrillForCook != null)
        {
            BurnItem();
            cookFlag = false;
        }

    }
    IEnumerator waitForAutoTrashItemDelete(float time)
    {
        // Captures the item before the wait, so a new item placed on the freed grill during the
        // half second is not the one destroyed.
        GameObject trashedItem = itemOnGrillForCook;
        yield return new WaitForSeconds(time);

        Destroy(trashedItem);
        trash.GetComponent<Image>().sprite = trash.GetComponent<TrashFF>().trashLids[1];
    }

    IEnumerator doOffDialogue(float time)
    {
        yield return new WaitForSeconds(time);
        transform.GetChild(1).gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
