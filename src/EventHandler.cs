/*
 * Turns a trigger zone into one step of the serving loop, chosen by the flags set on each
 * instance. When a collider whose name contains "3rdPerson" enters, the zone may show the menu
 * card, save progress and load the cooking scene, or reveal the pick button. PickButton then picks
 * up the cooked plate, sets it on a customer's table, or clears a served dish and asks
 * levelHandler for the next batch, depending on CrouchAction, enableLocations and
 * stopCrouchAction. The static counters orderNumber and servedOrderNumber are shared by every
 * instance, so all tables count toward one batch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EventHandler : MonoBehaviour
{
    [Header("GameObjects")]
    public GameObject pickPlateBtn;
    public GameObject Action, PlateOnTable;

    [Header("Booleans")]
    public bool pickMenu;
    public bool dropMenu;
    public bool PickPlate,DropPlate, CrouchAction, enableLocations, stopCrouchAction;
    public bool PickCookedFoodPlate;
    public bool ShowMenu,ShowCookingArea;

    [Header("Scripts")]
    public levelHandler level;

    [Header("Static Values")]
    static int handItemNumber = 0,orderNumber,servedOrderNumber;

    void Start()
    {
        // A restarted or reloaded level counts its batch afresh.
        orderNumber = 0;
        servedOrderNumber = 0;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.name.Contains("3rdPerson"))
        {

            GetComponent<MeshRenderer>().enabled = false;

            if (ShowMenu)
            {
                ShowMenu = true;
                level.MenuCanvas.SetActive(true);
                level.food.ShowMenuCard();
                DisableCollider();
                // Example: with servedCustomers at 5, the fifth menu shown switches to message 1,
                // enables Destinations child 0 and restarts the count.
                orderNumber++;

                if(orderNumber == level.servedCustomers)
                {
                    level.MessageController(1);
                    CookFoodEnabler();
                    orderNumber = 0;
                }


            }

            if (ShowCookingArea)
            {
                // Mode 2 makes levelHandler.Start restore these counts and the player position
                // instead of seating a new batch.
                PlayerPrefs.SetInt("Mode", 2);
             
                PlayerPrefs.SetInt("ServedCustomers",level.servedCustomers);
                PlayerPrefs.SetInt("RemainingCustomers", level.remainingCustomers);

                PlayerPrefs.SetFloat("PlayerX", level.player.transform.position.x);
                PlayerPrefs.SetFloat("PlayerY", level.player.transform.position.y);
                PlayerPrefs.SetFloat("PlayerZ", level.player.transform.position.z);
                SceneManager.LoadScene(3);
            }

            if (DropPlate)
            {
                pickPlateBtn.SetActive(true);
                DisableCollider();
            }

            if (enableLocations)
            {
                pickPlateBtn.SetActive(true);
            }

            if (stopCrouchAction)
            {
                pickPlateBtn.SetActive(true);
            }

        }
    }

    public void DisableCollider()
    {
        // Deactivates this whole zone, so its trigger cannot fire again until something turns it
        // back on.
        this.transform.gameObject.SetActive(false);
    }


    public void CookFoodEnabler()
    {
        level.Destinations.transform.GetChild(0).transform.gameObject.SetActive(true);
    }

    public void PickButton()
    {
        if (CrouchAction)
        {
            pickPlateBtn.SetActive(false);

            // At the pickup point, the tables saved for this batch are freed, and the plate
            // appears in the chef's hand 0.1 s later.
            if (enableLocations)
            {
                level.DeactivateTables();
                StartCoroutine(ShowItemAfterPickPlate());
            }
            else
            {
                Debug.Log("Enter");
                PlateOnTable.SetActive(true);

                if (SoundManager_Script._instance != null)
                {
                    SoundManager_Script._instance.PlateDropping();
                }

                if (SoundManager_Script._instance != null)
                {
                    SoundManager_Script._instance.Customer();
                }
                // Counts plates set down; when the count reaches servedCustomers, message 3 shows
                // and Destinations child 2 is enabled.
                servedOrderNumber++;

                if(servedOrderNumber == level.servedCustomers)
                {
                    level.MessageController(3);
                    level.Destinations.transform.GetChild(2).transform.gameObject.SetActive(true);
                    servedOrderNumber = 0;
                }
            }
        }
        else if (stopCrouchAction)
        {
            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.PlateDropping();
            }

            pickPlateBtn.SetActive(false);
            level.chefHandItem[0].SetActive(false);
            level.DishAfterServe.SetActive(true);

            // Seats the next batch or, once every customer has been seated, shows the final
            // destination.
            level.CheckNextCustomer();
        }
        else
        {
            StartCoroutine(PickItem());
            pickPlateBtn.SetActive(false);
        }
    }

    IEnumerator PickItem()
    {
        yield return new WaitForSeconds(0.1f);
        Action.GetComponent<vTriggerAction>().autoAction = true;
        StartCoroutine(ShowItem());

    }

    IEnumerator ShowItemAfterPickPlate()
    {
        yield return new WaitForSeconds(0.1f);

        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.PlateDropping();
        }

        // The hand item is shown first, and Action is switched off another 0.1 s later.
        level.chefHandItem[0].SetActive(true);
        StartCoroutine(DisableBox());
    }
  
    IEnumerator ShowItem()
    {
        yield return new WaitForSeconds(0.1f);
        Action.GetComponent<vTriggerAction>().autoAction = false;
    }

    IEnumerator DisableBox()
    {
        yield return new WaitForSeconds(0.1f);
        Action.SetActive(false);
    }

IEnumerator ChangeScene()
	{
		yield return new WaitForSeconds(1f);
		

	}
    public void ChefHandItem()
    {

    }


}
