/*
 * Handles a trash bin that items are dropped on. Trigger enter and exit swap the lid sprite and
 * set isTrashTrigger for cooked, burned or plate items. checkIfTrashItemThenTrash trashes the item
 * only while that flag is set, charging a coin penalty and telling ffGameManager to clear the
 * item, plate or grill, and reports the outcome through setTriggerOfGameManager as 3 or 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
public class TrashFF : MonoBehaviour
{
    public FFGameManager ffGameManager;
    public GameObject trashedItemDelete;
    public Sprite[] trashLids;
    public bool isTrashTrigger;

    #region SOUND
    public AudioClip itemPlaceSound;
    public AudioSource itemPlaceSource;
    public bool isSoundOn;
    #endregion SOUND

    // Use this for initialization
    void Start()
    {
        int isSounOnOrNot = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (isSounOnOrNot == 1)
        {
            isSoundOn = true;

        }
        else
        {
            isSoundOn = false;


        }
    }

    /// <summary>
    /// Every collider reaching this trigger must carry ItemSpecificationsFF, since the check reads
    /// it directly.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        // Plates open and close the lid as well as cooked or burned items.
        if (other.GetComponent<ItemSpecificationsFF>().isCooked || other.GetComponent<ItemSpecificationsFF>().isBurned || other.GetComponent<ItemSpecificationsFF>().isPlate)
        {
            // trashLids[0] is shown while a matching item is over the bin, and trashLids[1] once
            // it leaves or is trashed.
            transform.GetComponent<Image>().sprite = trashLids[0];
            isTrashTrigger = true;


        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<ItemSpecificationsFF>().isCooked || other.GetComponent<ItemSpecificationsFF>().isBurned || other.GetComponent<ItemSpecificationsFF>().isPlate)
        {
            transform.GetComponent<Image>().sprite = trashLids[1];
            isTrashTrigger = false;
        }
    }

    public void checkIfTrashItemThenTrash(GameObject trashedItem)
    {
        if (isTrashTrigger)
        {
            // The flag is cleared first, so a second call before another trigger enter only sets
            // the result to 4.
            isTrashTrigger = false;
            trashedItemDelete = trashedItem;

            if (isSoundOn)
            {
                itemPlaceSource.PlayOneShot(itemPlaceSound, 1f);
            }
            int coins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
            // The penalty is subtracted from the saved total with no lower limit, so the total can
            // become negative.
            coins -= Constants.trashedCoins;
            PlayerPrefs.SetInt(Constants.totalCoinsFF, coins);

            ffGameManager.showCoinsGm();
            ffGameManager.trashItemGM(trashedItem);
            StartCoroutine(closeTrashCover(0.5f));
            ffGameManager.setTriggerOfGameManager = 3;

            if (trashedItem.GetComponent<ItemSpecificationsFF>().isPlate)
            {
                // A plate's tag must be an integer string, as int.Parse throws otherwise.
                ffGameManager.doChangesOnPlateGM(int.Parse(trashedItem.tag));
            }

            if (trashedItem.GetComponent<ItemSpecificationsFF>().isPatty || trashedItem.GetComponent<ItemSpecificationsFF>().isSausage)
            {
                trashedItem.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill = true;
                ffGameManager.doChangesOnStoveGM(trashedItem);
            }
        }
        else
        {
            ffGameManager.setTriggerOfGameManager = 4;

        }
    }

    IEnumerator closeTrashCover(float time)
    {
        yield return new WaitForSeconds(time);
        transform.GetComponent<Image>().sprite = trashLids[1];
       
    }

    void Update()
    {

    }
}
