/*
 * Handles the trash bin: it opens its lid while a cooked, burned or plate item overlaps it, and on
 * drop either throws the item away or sends it back. Throwing an item away charges a coin penalty,
 * plays a sound and an animation, and resets plate, grill or bowl state through gameManager. It
 * also marks the steak or vegetable trash tutorial as done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Trash : MonoBehaviour
{
    public GameManager gameManager;
    public bool isTrigger;
    public Sprite openTrashLid;
    public Sprite closeTrashLid;
    public Sprite trashText;

    public AudioClip trashSound;
    public AudioSource trashSource;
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
    public void OnTriggerEnter2D(Collider2D other)
    {
        // Every collider that enters must carry ItemSpecifications, or GetComponent returns null
        // and the check throws; raw items leave the lid closed and isTrigger false.
        if (other.GetComponent<ItemSpecifications>().isCooked||other.GetComponent<ItemSpecifications>().isBurned || other.GetComponent<ItemSpecifications>().isPlate ||other.GetComponent<ItemSpecifications>().isEspetadaPlate)
        {
            transform.GetComponent<Image>().sprite = openTrashLid;
            isTrigger = true;
        }
    }
    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<ItemSpecifications>().isCooked || other.GetComponent<ItemSpecifications>().isBurned ||other.GetComponent<ItemSpecifications>().isPlate||other.GetComponent<ItemSpecifications>().isEspetadaPlate)
        {
            transform.GetComponent<Image>().sprite = closeTrashLid;
            isTrigger = false;
        }
    }
    public void checkIfTriggerThenTrashItem(GameObject dropedItem)
    {
        if (isTrigger)
        {
            // Tells gameManager which branch ran: 3 here, and 4 for a drop that is returned to its
            // place.
            gameManager.setTriggerFlag = 3;
            trashItem(dropedItem);
        }
        else
        {
            gameManager.setTriggerFlag = 4;
            gameManager.placeItemOnOriginalPlaceGM(dropedItem);
        }
    }
    public void trashItem(GameObject trashedItem)
    {
        // Cleared first, so a later drop is not trashed unless an item enters the bin again.
        isTrigger = false;
        if (trashedItem.GetComponent<ItemSpecifications>().isPlate || trashedItem.GetComponent<ItemSpecifications>().isEspetadaPlate)
        {
            // The plate's tag must hold a whole number, such as "2", or int.Parse throws before
            // any reset.
            gameManager.doChangesOnPlateGM(int.Parse(trashedItem.tag));
            gameManager.doOffTrayGM(int.Parse(trashedItem.tag));
        }
            if(isSoundOn)
        {
            trashSource.PlayOneShot(trashSound,1.0f);
        }
        if (trashedItem.GetComponent<ItemSpecifications>().isSteak)
        {
            // These flags end the matching trash loops in Totorial at their next step.
            PlayerPrefs.SetInt(Constants.steakBurnTotrial, 1);
        }
        if (trashedItem.GetComponent<ItemSpecifications>().isVegetable)
        {
            PlayerPrefs.SetInt(Constants.vegiBurnTotrial, 1);
        }
        cutCoinsAndRunAnimation();
        gameManager.trashItemGM(trashedItem);

        // Set before doChangesOnGrillGM, so that call sees the item as free to change the stove.
        trashedItem.GetComponent<ItemSpecifications>().canDoChangesOnStove = true;
        gameManager.doChangesOnGrillGM(trashedItem);
        if (trashedItem.GetComponent<ItemSpecifications>().isBowl)
        {
            gameManager.ricePlacedShowRiceBowlGM();
        }
        // The lid closes after 0.3 s whether or not an exit event arrives.
        StartCoroutine(closeTrashCover(0.3f));
    }
    public void cutCoinsAndRunAnimation()
    {
        int totalpresentCoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
        // The penalty Constants.trashedCoins is subtracted whatever the balance is, and
        // gameManager then refreshes the shown total.
        totalpresentCoins -= Constants.trashedCoins;
        PlayerPrefs.SetInt(Constants.totalCoins, totalpresentCoins);
        gameManager.showCoinsGm();
        transform.GetChild(0).gameObject.SetActive(true);
        Animation _animation = transform.GetChild(0).gameObject.GetComponent<Animation>();
        // The child's clip must have the same name as the child.
        string _stateName = _animation[transform.GetChild(0).name].name;
        _animation.Play(_stateName);
    }

    public void doOffAnimText()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }

    IEnumerator closeTrashCover(float time)
    {
        yield return new WaitForSeconds(time);
        transform.GetComponent<Image>().sprite = closeTrashLid;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
