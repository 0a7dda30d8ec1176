/*
 * Holds the grill slots and decides which one gets new meat, frees a slot when its item is moved
 * away, and switches on auto trash for burned items. Grills are scanned in array order, so lower
 * indices fill first. Each GrillFF runs its own cooking, and this class only reads and resets the
 * flags it exposes.
 */
using UnityEngine;

public class GrillManagerFF : MonoBehaviour
{
    public FFGameManager ffGameManager;
    public GameObject[] grills;

    public bool isAutoTrash;
    // Start is called before the first frame update
    void Start()
    {

    }
    //method called from gamemanager to place patty or sausage
    public void placePattyIfPattyCanPlaceGrM(GameObject grillItem)
    {
        // Each grill is tested against both meat types. A patty goes to the first free patty grill
        // and a sausage to the first free sausage grill; meat with no free grill of its type is
        // destroyed.
        bool itemPlaceFlag = false;
        int lengthOfGrill = grills.Length;
        for (int i = 0; i < lengthOfGrill; i++)
        {
            if (!grills[i].GetComponent<GrillFF>().isFilled && grills[i].GetComponent<GrillFF>().isPattyGrill && grillItem.GetComponent<ItemSpecificationsFF>().isPatty)
            {
                changeSizeOFMeat(i, grillItem);
                grills[i].GetComponent<GrillFF>().placePattyOnGrill(grillItem);
                itemPlaceFlag = true;
                break;
            }
            if (!grills[i].GetComponent<GrillFF>().isFilled && grills[i].GetComponent<GrillFF>().isSausageGrill && grillItem.GetComponent<ItemSpecificationsFF>().isSausage)
            {
                changeSizeOFMeat(i, grillItem);
                grills[i].GetComponent<GrillFF>().placeSausageOnGrill(grillItem);
                itemPlaceFlag = true;
                break;
            }

        }
        if (!itemPlaceFlag)
        {
            Destroy(grillItem);
        }
    }
    public void changeSizeOFMeat(int grillNumber, GameObject grillItem)
    {
        // Grills 2 and 3 size meat to 107 by 72, and grills 4 and 5 to 105 by 65; other indices
        // keep the item's size.
        if (grillNumber == 2 || grillNumber == 3)
        {
            grillItem.GetComponent<RectTransform>().sizeDelta = new Vector2(107, 72);
        }
        else if (grillNumber == 4 || grillNumber == 5)
        {
            grillItem.GetComponent<RectTransform>().sizeDelta = new Vector2(105, 65);
        }

    }
    //method to listen if patty are can can_cook,called from ffGameManager
    public void doChangesOnStoveGrM(GameObject itemForPlacement)
    {
        int lengthOfGrill = grills.Length;
        for (int i = 0; i < lengthOfGrill; i++)
        {

            // Frees only the first grill whose item is flagged canDoChangesOnGrill, and clears
            // that flag so the same item is not matched again.
            if (grills[i].GetComponent<GrillFF>().itemOnGrillForCook != null && grills[i].GetComponent<GrillFF>().itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill)
            {
                grills[i].GetComponent<GrillFF>().itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill = false;
                grills[i].GetComponent<GrillFF>().isFilled = false;
                grills[i].transform.GetChild(0).gameObject.SetActive(false);
                if (grills[i].GetComponent<GrillFF>().cookFlag)
                {
                    grills[i].GetComponent<GrillFF>().StopCoroutine(grills[i].GetComponent<GrillFF>().pickCourotine);
                }
                grills[i].GetComponent<GrillFF>().cookFlag = false;
                break;

            }
        }
    }
    //method to trash the patties imediatly
    public void autoTrashOn()
    {
        int lengthOfGrill = grills.Length;
        // The flag stays on, so items that burn later are trashed from BurnItem; this loop covers
        // items already burned.
        isAutoTrash = true;
        for (int i = 0; i < lengthOfGrill; i++)
        {

            if (grills[i].GetComponent<GrillFF>().itemOnGrillForCook != null && grills[i].GetComponent<GrillFF>().itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isBurned)
            {

                grills[i].GetComponent<GrillFF>().doAutoTrashIfOn();


            }

        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
