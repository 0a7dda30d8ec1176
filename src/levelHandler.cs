/*
 * Drives the customer flow. Customers are seated in batches of at most five at random free tables,
 * the tables used are recorded in PlayerPrefs, and one numbered message and navigation marker is
 * shown at a time. Start hands a reference to itself to every table's EventHandler. It then either
 * restores the batch saved before the cooking scene (Mode 2) or seats a fresh batch. EventHandler
 * calls DeactivateTables when the cooked plate is picked up and CheckNextCustomer after a dish is
 * cleared; PlayerPrefs keys carry the counts between scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelHandler : MonoBehaviour
{
    [Header("GameObjects")]
    public GameObject PickButton;
    public GameObject DropButton;
    public GameObject Action;
    public GameObject FinalDestination;


    public GameObject Destinations;
    public GameObject MenuCanvas;
    public GameObject CustomerPositions;

    public GameObject player;

    public GameObject platePickLocation;
    public GameObject DefaultLocationOfcookingArea;
    public GameObject navigations;
    public GameObject PlateOnShelf, PlateOnTable,DishAfterCook,DishAfterServe;
    public GameObject Messages;

    [Header("GameObjects")]
    public int TotalDestinations;
    public int CurrentDestination;
    public int totalCustomers;

    [Header("Boolens")]
    public bool ShowMenu,ShowKitchen;

    [Header("Scripts")]
    public foodItemSelection food;

    [Header("Arrays")]
    public GameObject[] chefHandItem;
    public GameObject[] array1;

    [Header("Variables")]
    public int remainingCustomers;
    public int servedCustomers;
    public int CurrentCustomerNumber;

    [Header("Static")]
    public static int savedTables_count;
    public void AssignValues()
    {
        // Expects at least 11 entries in array1, each with two children that carry an
        // EventHandler; both zones get this handler as their level.
        for (int i = 0; i < 11; i++)
        {
            array1[i].transform.GetChild(0).GetComponent<EventHandler>().level = this;
            array1[i].transform.GetChild(1).GetComponent<EventHandler>().level = this;
        }
    }


    // Start is called before the first frame update
    private void Start()
    {
        ProductsGame.instance.resetDealNumber();

        AssignValues();
        MessageController(0);

        // The TimeOver key is consumed here: the fail dialog shows once and the key is deleted so
        // the next load does not repeat it.
        if(PlayerPrefs.GetInt("TimeOver") == 2)
        {
            Gameplay_Script_Handler.gsh.level_fail_dailoug();
            PlayerPrefs.DeleteKey("TimeOver");
        }

        // Both counts default to the full total; CheckCustomerTables or the Mode 2 restore below
        // overwrites them.
        remainingCustomers = totalCustomers;
        servedCustomers = totalCustomers;

        if (PlayerPrefs.GetInt("Mode") == 2)
        {
            MessageController(2);
            DishAfterCook.SetActive(true);

            player.transform.position = new Vector3(PlayerPrefs.GetFloat("PlayerX"), PlayerPrefs.GetFloat("PlayerY"), PlayerPrefs.GetFloat("PlayerZ"));

            remainingCustomers = PlayerPrefs.GetInt("RemainingCustomers");
            servedCustomers = PlayerPrefs.GetInt("ServedCustomers");
            CurrentCustomerNumber = PlayerPrefs.GetInt("CurrentCustomerNumber");
            // Back from the cooking scene, the cooked dish and Destinations child 1 are shown at
            // the saved position instead of seating anyone new.
            Destinations.transform.GetChild(1).transform.gameObject.SetActive(true);

        }
        else
        {
            CheckCustomerTables();
        }
    }


    public void CheckCustomerTables()
    {
        // Caps a batch at five. Example: totalCustomers 12 leaves remaining at 7 with 5 served
        // now; with a total of 4, both counts stay at 4.
        if (remainingCustomers > 5)
        {
            remainingCustomers -= 5;
            servedCustomers = 5;

        }

        for (int j = 0; j < servedCustomers; j++)
        {
            // Picks tables 0 to 9 and retries through j-- when a table is occupied, so at least
            // servedCustomers free tables must exist among the first ten for the loop to end.
            int table = Random.Range(0, 10);
            if (!CustomerPositions.transform.GetChild(table).GetComponent<tableHandler>().occupied)
            {
                CustomerPositions.transform.GetChild(table).transform.gameObject.SetActive(true);
                CustomerPositions.transform.GetChild(table).transform.GetChild(0).transform.gameObject.SetActive(true);
                CustomerPositions.transform.GetChild(table).GetComponent<tableHandler>().occupied = true;

                SavingLastTableValues(table);

                CurrentCustomerNumber++;
                PlayerPrefs.SetInt("CurrentCustomerNumber", CurrentCustomerNumber);
            }
            else
            {
                j--;
            }

        }


        PlayerPrefs.SetInt("ServedCustomers", servedCustomers);


        PlayerPrefs.SetInt("RemainingCustomers", remainingCustomers);
    }

    /// <summary>
    /// Appends the table to the keys TableNumber0, TableNumber1 and so on, with TotalValues holding
    /// the count; the static counter keeps growing across scene loads until DeactivateTables resets
    /// it.
    /// </summary>
    public void SavingLastTableValues(int table)
    {
        PlayerPrefs.SetInt("TableNumber" + savedTables_count, table);
        savedTables_count++;
        PlayerPrefs.SetInt("TotalValues", savedTables_count);
        Debug.Log("Saved Value : " + savedTables_count);
    }

    public void DeactivateTables()
    {
        // For every saved table, child 0 is hidden and child 1 is shown, the table is freed, and
        // its key is deleted.
        for (int i = 0; i < PlayerPrefs.GetInt("TotalValues"); i++)
        {
            Debug.Log("Total Values Are :" + PlayerPrefs.GetInt("TotalValues"));


            int table = PlayerPrefs.GetInt("TableNumber" + i);
            CustomerPositions.transform.GetChild(table).transform.gameObject.SetActive(true);
            CustomerPositions.transform.GetChild(table).transform.GetChild(0).transform.gameObject.SetActive(false);
            CustomerPositions.transform.GetChild(table).transform.GetChild(1).transform.gameObject.SetActive(true);
            CustomerPositions.transform.GetChild(table).GetComponent<tableHandler>().occupied = false;

            PlayerPrefs.DeleteKey("TableNumber" + i);
        }

        PlayerPrefs.DeleteKey("TotalValues");
        savedTables_count = 0;

    }

    public void CheckNextCustomer()
    {
        // Counts are read back from PlayerPrefs, which also hold the values saved before the
        // cooking scene. Example with 12 customers: remaining 7 gives a batch of 5 and leaves 2;
        // remaining 2 with 10 seated gives a batch of 2; once 12 have been seated, the final
        // branch runs.
        CurrentCustomerNumber = PlayerPrefs.GetInt("CurrentCustomerNumber");
        remainingCustomers = PlayerPrefs.GetInt("RemainingCustomers");
        servedCustomers = PlayerPrefs.GetInt("ServedCustomers");

        if (remainingCustomers > 5)
        {
            remainingCustomers -= 5;
            servedCustomers = 5;
            PlayerPrefs.SetInt("RemainingCustomers", remainingCustomers);
            PlayerPrefs.SetInt("ServedCustomers", servedCustomers);
            MessageController(0);
            Enabler();
        }
        else if (CurrentCustomerNumber == totalCustomers)
        {
            MessageController(4);
            // Deleting Mode makes the next load of this level start fresh rather than restore.
            PlayerPrefs.DeleteKey("Mode");
            FinalDestination.SetActive(true);
        }
        else
        {

            PlayerPrefs.SetInt("RemainingCustomers", remainingCustomers);
            servedCustomers = remainingCustomers;
            MessageController(0);
            PlayerPrefs.SetInt("ServedCustomers", servedCustomers);
            Enabler();
        }
    }

    /// <summary>
    /// Seats servedCustomers at random free tables the same way as CheckCustomerTables, but also
    /// turns back on the marker mesh that EventHandler hid on entry, and does not save the counts.
    /// </summary>
    public void Enabler()
    {
        for (int j = 0; j < servedCustomers; j++)
        {
            int table = Random.Range(0, 10);
            if (!CustomerPositions.transform.GetChild(table).GetComponent<tableHandler>().occupied)
            {
                CustomerPositions.transform.GetChild(table).transform.gameObject.SetActive(true);
                CustomerPositions.transform.GetChild(table).GetComponent<tableHandler>().occupied = true;

                CustomerPositions.transform.GetChild(table).transform.GetChild(0).transform.gameObject.SetActive(true);
                CustomerPositions.transform.GetChild(table).GetChild(0).GetComponent<MeshRenderer>().enabled = true;

                SavingLastTableValues(table);

                CurrentCustomerNumber++;
                PlayerPrefs.SetInt("CurrentCustomerNumber", CurrentCustomerNumber);
            }
            else
            {
                j--;
            }

        }
    }
    public void MessageController(int msgNo)
    {
        // Shows child msgNo of both Messages and navigations and hides the rest of children 0 to
        // 4, so any value outside 0 to 4 hides them all.
        for (int i = 0; i < 5; i++)
        {
            if (msgNo == i)
            {
                Messages.transform.GetChild(i).transform.gameObject.SetActive(true);
                navigations.transform.GetChild(i).transform.gameObject.SetActive(true);
            }
            else
            {
                Messages.transform.GetChild(i).transform.gameObject.SetActive(false);
                navigations.transform.GetChild(i).transform.gameObject.SetActive(false);
            }
        }
    }
}
