using UnityEngine;

/// <summary>
/// Steak house hub: order results reach the coins, the served count and the stars through the UI
/// manager, the power-ups reach the clock, and the stations (plate spots, trays, grills, the rice
/// bowl) are plain objects it frees or shows.
/// </summary>
public class GameManager : MonoBehaviour
{
    public UiManager uiManager;
    public CoinsAnimationManager coinsAnimationManager;
    public Totorial totorial;

    public GameObject[] plates;
    public bool[] isPlateFilled;
    public GameObject[] trays;
    public GameObject[] grills;
    public bool[] isGrillFilled;
    public GameObject riceBowl;

    public int setTriggerFlag;
    public bool isAutoTrash;
    public bool isTimeOut;
    public int totalCustomers;
    public int timeOfLevel;
    public int servedCustomers;
    int updateCutomerCounter;

    void Start()
    {
        uiManager.setTotalCutomersUM(totalCustomers);
        uiManager.setTotalCustomersCoinsUM(totalCustomers);
        uiManager.startTimeOfLevel(timeOfLevel);
        // The tutorial hand starts at its first unfinished step.
        totorial.platePlaceTot();
    }

    /// <summary>
    /// As in the kitchen: coins and the served count only before time-out; the level ends once every
    /// customer has been seen to.
    /// </summary>
    public void orderTerMinatedGM(int orderNumber, int[] requiredInfo)
    {
        servedCustomers++;
        if (isTimeOut == false)
        {
            coinsAnimationManager.runCoinAnimationCaM(orderNumber);
            updateCutomerCounter++;
            uiManager.addCoinsUM(requiredInfo);
            uiManager.upDateCustomerUM(updateCutomerCounter);
        }
        if (totalCustomers <= servedCustomers || isTimeOut == true)
        {
            uiManager.updateThingsUM();
        }
    }

    public void orderTerminatedTimeOutGM(int orderNumber, int[] requiredInfo)
    {
        if (requiredInfo[2] > 0)
        {
            coinsAnimationManager.runCoinAnimationCaM(orderNumber);
            uiManager.addCoinsUM(requiredInfo);
        }
        servedCustomers++;
        if (totalCustomers <= servedCustomers || isTimeOut == true)
        {
            uiManager.updateThingsUM();
        }
    }

    public int getCustomerCounterGM()
    {
        return updateCutomerCounter;
    }

    public void levelEndDueToTimeUpGM()
    {
        isTimeOut = true;
        uiManager.updateThingsUM();
    }

    /// <summary>
    /// The level ends: a time-out or no customer served is a fail. As in the kitchen, reading the
    /// minutes stops the clock, so time up does not end the level again.
    /// </summary>
    public void levelCompleted()
    {
        int minutes = uiManager.getTimeMinutes();
        int seconds = uiManager.getTimeSeconds();
        if (isTimeOut || servedCustomers == 0)
        {
            ConsoliGSSUtills.logScreen("level fail");
        }
        else
        {
            ConsoliGSSUtills.logScreen("Level completed with " + uiManager.getAchievedStars() + " stars, " + minutes + ":" + seconds.ToString("00") + " left");
        }
    }

    #region STATIONS
    public void placeItemOnOriginalPlaceGM(GameObject dropedItem)
    {
        // Each item sits under the station it belongs to.
        LeanTween.move(dropedItem, dropedItem.transform.parent.position, 0.3f);
    }

    public void trashItemGM(GameObject trashedItem)
    {
        Destroy(trashedItem);
    }

    public void doChangesOnPlateGM(int plateNumber)
    {
        isPlateFilled[plateNumber] = false;
    }

    public void doOffTrayGM(int trayNumber)
    {
        trays[trayNumber].SetActive(false);
    }

    public void doChangesOnGrillGM(GameObject itemForPlacement)
    {
        for (int i = 0; i < grills.Length; i++)
        {
            if (itemForPlacement.GetComponent<ItemSpecifications>().canDoChangesOnStove && itemForPlacement.transform.parent == grills[i].transform)
            {
                itemForPlacement.GetComponent<ItemSpecifications>().canDoChangesOnStove = false;
                isGrillFilled[i] = false;
                break;
            }
        }
    }

    public void ricePlacedShowRiceBowlGM()
    {
        riceBowl.SetActive(true);
    }
    #endregion

    #region POWERUPS
    public void showCoinsGm()
    {
        uiManager.showCoinsUiM();
    }

    /// <summary>
    /// As the kitchen's GrillManagerFF.autoTrashOn: what is burned on the grills now is swept, the
    /// item goes and its grill is freed.
    /// </summary>
    public void doAutoTrashOnGM()
    {
        isAutoTrash = true;
        for (int i = 0; i < grills.Length; i++)
        {
            foreach (Transform item in grills[i].transform)
            {
                if (item.GetComponent<ItemSpecifications>().isBurned)
                {
                    trashItemGM(item.gameObject);
                    isGrillFilled[i] = false;
                }
            }
        }
    }

    public void dotimeStopOnGM()
    {
        uiManager.stopTimeOfOrderUM();
    }

    public void dotimeIncreaseOnGM()
    {
        uiManager.increaseTimeOfOrderUM();
    }
    #endregion
}
