/*
 * Central hub of the food-stall level. It holds every station manager and passes taps, drops,
 * cooking and refill events to the manager that owns that station, while tracking the level's
 * customer, timeout and coin state itself. Start restores the saved order list, sound and purchase
 * settings, level progress and first-run coins, and may then begin the first tutorial step.
 * levelSelectedGM stores the chosen level's customer count and time. playGame staggers further
 * customers and loops the ad button animation. Each finished order passes through
 * orderTerMinatedGM or orderTerminatedTimeOutGM until the level ends, and levelCompleted then
 * saves stars and progress and shows the result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
public class FFGameManager : MonoBehaviour
{

    /// <summary>
    /// Station managers and UI pieces this class forwards calls to, assigned in the Inspector; an
    /// unassigned one throws at the first call that uses it.
    /// </summary>
    public TableManagerFF tableManagerFF;
    public PlateManagerFF plateManagerFF;
    public GrillManagerFF grillManagerFF;
    public ColdDrinkManagerFF coldDrinkManagerFF;
    public TrashFF trashFF;
    public FriesFF friesFF;
    public OrderManagerFF orderManagerFF;
    public UiManagerFF uiManagerFF;
    public CoinsAnimationManagerFF coinsAnimationManagerFF;
    public LevelManagerFF levelManagerFF;
    public UnlockThingsManagerFF unlockThingsManagerFF;
    public TotrialFF totorialFF;
    public Animation adButton;
    public Camera camera;
    /// <summary>
    /// Chooses the handler in itemHasBeenDropedGM: 0 is the plate, 1 vegetables or ketchup, 2
    /// serving, 3 trash and 4 return to the original place.
    /// </summary>
    public int setTriggerOfGameManager;
    /// <summary>
    /// Order names restored from PlayerPrefs in Start, before the order manager is asked to show
    /// its list.
    /// </summary>
    public List<string> ordersFrom3D = new List<string>();

    public AudioSource gamePlayMusic;
    public bool isMusicOn;
    /// <summary>
    /// Camera culling mask saved by setCullingMaskOutOfParticles so that setBAckCullingMask can
    /// restore it.
    /// </summary>
    public int oldCullingMask;
    /// <summary>
    /// Counts customers let in; both the staggered coroutines from playGame and each finished
    /// order, while customers remain, raise it.
    /// </summary>
    public int customerCounter;
    public bool isTimeOut;
    public int currentLevelForsetInfo;
    public int totalCustomers;
    public int timeOfLevel;
    public int randomNumberForSelectOrder;
    public int currentLevel;
    /// <summary>
    /// Raised by every finished order, timed out or not; once it reaches totalCustomers the level's
    /// order flow ends.
    /// </summary>
    public int servedCustomers;
    public int levelNumberForAcievement;
    /// <summary>
    /// Counts only orders finished in time through orderTerMinatedGM; it feeds the customer
    /// display, the level result and getCustomerCounterGM.
    /// </summary>
    int updateCutomerCounter;
    public GameObject[] LocationsForTutorial;
    public Image[] DisableClickGameObjects;

    // Start is called before the first frame update
    void Start()
    {

        // Orders are stored as a count plus one string per index. For example, orderLength 2 reads
        // the keys Constants.orderNames followed by "0" and by "1", and a missing name becomes
        // "Garbage".
        int orderLength = PlayerPrefs.GetInt(Constants.orderLength, 0);
        for (int i = 0; i < orderLength; i++)
        {
            ordersFrom3D.Add(PlayerPrefs.GetString(Constants.orderNames + i, "Garbage"));

        }
        orderManagerFF.showOrderList();

        // Music defaults to on (1) when the key was never saved; any other stored value turns it
        // off.
        int musicSourceValue = PlayerPrefs.GetInt(Constants.musicSource, 1);
        int everythingPurchased = PlayerPrefs.GetInt(Constants.purchaseEverything, 0);
        if (musicSourceValue == 1)
        {
            isMusicOn = true;
        }
        else
        {
            isMusicOn = false;
        }
        // A stored 1 for the purchase key unlocks every item at start.
        if (everythingPurchased == 1)
        {
            purchasedEverythingGM();
        }

        uiManagerFF.startTimeOfLevel(timeOfLevel);


        checkIfThingsUnlock();
        currentLevelForsetInfo = PlayerPrefs.GetInt(Constants.currentLevelFF, 0);
        levelManagerFF.activeLevels(currentLevelForsetInfo);
        // First launch only: the flag is saved along with a 50-coin balance, so later starts leave
        // the saved balance untouched.
        if (PlayerPrefs.GetInt("isItStartOfGame", 0) == 0)
        {
            PlayerPrefs.SetInt("isItStartOfGame", 1);
            PlayerPrefs.SetInt(Constants.totalCoinsFF, 50);
            showCoinsGm();
        }

        playMusic();
        // The first tutorial step runs once. It points the hand at the first tutorial location and
        // blocks clicks on the listed images, then saves the key so later starts skip it.
        // LocationsForTutorial needs at least one entry.
        if (PlayerPrefs.GetInt("Tutorial0") == 0)
        {
            Tutorial.instance.MoveHandOnPositionAndClick(LocationsForTutorial[0]);
            DisableClickOnItems();
            PlayerPrefs.SetInt("Tutorial0", 1);
        }
    }
    public void DisableClickOnItems()
    {
        // Turning off raycastTarget makes these images ignore pointer clicks; nothing in this
        // class turns them back on.
        for (int i = 0; i < DisableClickGameObjects.Length; i++)
        {
            DisableClickGameObjects[i].raycastTarget = false;
        }
    }
    public void playMusic()
    {
        // Plays only if the music setting read in Start was on.
        if (isMusicOn == true)
        {
            gamePlayMusic.Play();
        }
    }
    /// <summary>
    /// levelInfo holds the customer count at index 0 and the level time at index 1; the selected
    /// level number is kept both as the current level and for achievements.
    /// </summary>
    public void levelSelectedGM(int selectedLevel, int[] levelInfo)
    {
        totalCustomers = levelInfo[0];
        uiManagerFF.setTotalCutomersUM(totalCustomers);
        uiManagerFF.setTotalCustomersCoinsUM(totalCustomers);
        timeOfLevel = levelInfo[1];
        currentLevel = selectedLevel;
        levelNumberForAcievement = selectedLevel;
        levelManagerFF.DoDeActiveLevelSelctionDialogue();
        levelManagerFF.onTargetScreen(totalCustomers, currentLevel);
    }
    public void playGame()
    {
        levelManagerFF.unlockItems(currentLevelForsetInfo);
        unlockThingsManagerFF.assignRandomnumberToGameManager();

        int randomNumber = UnityEngine.Random.Range(0, randomNumberForSelectOrder);
        // Customers beyond the first arrive on timers at 12, 18 and 23 seconds, only as many as
        // totalCustomers allows. With 3 customers, the 12 and 18 second timers run, and levels
        // with more than four get no further timers from here.
        if (totalCustomers > 1)
        {
            StartCoroutine(loadSecondCutomer(12));
        }
        if (totalCustomers > 2)
        {
            StartCoroutine(loadThirdCutomer(18));
        }
        if (totalCustomers > 3)
        {
            StartCoroutine(loadForthCutomer(23));
        }

        // Starts the ad-button loop, which reschedules itself with no end condition.
        StartCoroutine(playAnimationOfAdButton(10));
    }
    public void checkIfThingsUnlock()
    {
        unlockThingsManagerFF.checkIfThingsAreUnlocked();
    }
    public void tappedOnItemGM(GameObject cloneOfItem)
    {

        // Checks run in order and the first matching flag wins; an item with none of the plate,
        // isBuger, isHotDog, isPatty or isSausage flags is left as it is.
        if (cloneOfItem.GetComponent<ItemSpecificationsFF>().isPlate)
        {
            plateManagerFF.placePlateIfPlateCanPlacePM(cloneOfItem);
        }
        else if (cloneOfItem.GetComponent<ItemSpecificationsFF>().isBuger || cloneOfItem.GetComponent<ItemSpecificationsFF>().isHotDog)
        {
            plateManagerFF.placeBurgerIfBurgerCanPlacePM(cloneOfItem);

        }
        else if (cloneOfItem.GetComponent<ItemSpecificationsFF>().isPatty || cloneOfItem.GetComponent<ItemSpecificationsFF>().isSausage)
        {
            grillManagerFF.placePattyIfPattyCanPlaceGrM(cloneOfItem);
        }

    }
    public void itemHasBeenDropedGM(GameObject dropedItem)
    {
        // The trigger is set to 0 just before the checks, so the plate handler receives the drop
        // on each call. The other values route to vegetables or ketchup, serving, trash and
        // returning the item.
        setTriggerOfGameManager = 0;
        if (setTriggerOfGameManager == 0)
        {
            plateManagerFF.checkTriggerAndPlaceItemOnPlatePM(dropedItem);
        }
        if (setTriggerOfGameManager == 1)
        {
            plateManagerFF.checkTriggerAndPlaceVegiOrKatchupPM(dropedItem);
        }
        if (setTriggerOfGameManager == 2)
        {
            orderManagerFF.itemForServeOrderOM(dropedItem);

        }
        if (setTriggerOfGameManager == 3)
        {
            trashFF.checkIfTrashItemThenTrash(dropedItem);
        }
        if (setTriggerOfGameManager == 4)
        {
            placeItemOnOriginalPlaceGM(dropedItem);
        }
    }
    public void orderTerMinatedGM(int orderNumber, int[] requiredInfo)
    {


        // Counted before the timeout check, so an order finished after time ran out still moves
        // the level toward its end.
        servedCustomers++;
        // Coins, 10 score points and the customer display are only awarded while the level timer
        // has not run out.
        if (isTimeOut == false)
        {
            coinsAnimationManagerFF.runCoinAnimationCaM(orderNumber);
            updateCutomerCounter++;
            uiManagerFF.addCoinsUM(requiredInfo);
            uiManagerFF.addScoreUM(10);
            uiManagerFF.upDateCustomerUM(updateCutomerCounter);
        }


        // The level wraps up once every customer is served or time is out. Otherwise, if fewer
        // customers have been let in than the level holds, one more is counted in.
        if (totalCustomers <= servedCustomers || isTimeOut == true)
        {
            uiManagerFF.updateThingsUM();
        }
        else if (totalCustomers > customerCounter)
        {
            customerCounter++;
            int randomNumber = UnityEngine.Random.Range(0, randomNumberForSelectOrder);
        }



    }
    public void orderTerminatedTimeOutGM(int orderNumber, int[] requiredInfo)
    {
        // requiredInfo[2] decides whether this order still pays; 0 or less gives no coins or
        // score. Unlike orderTerMinatedGM, the customer display counter is not raised here.
        if (requiredInfo[2] > 0)
        {
            coinsAnimationManagerFF.runCoinAnimationCaM(orderNumber);
            uiManagerFF.addCoinsUM(requiredInfo);
            uiManagerFF.addScoreUM(10);
        }

        servedCustomers++;
        if (totalCustomers <= servedCustomers || isTimeOut == true)
        {
            uiManagerFF.updateThingsUM();
        }
        else if (totalCustomers > customerCounter)
        {
            customerCounter++;
            int randomNumber = UnityEngine.Random.Range(0, randomNumberForSelectOrder);
        }
    }
    public void levelCompleted()
    {
        // Stars are saved per level under a key built from the level number, for example
        // "levelFF3AchievedStars" for level 3; a replay with fewer stars keeps the best.
        if (uiManagerFF.getAchievedStars() > PlayerPrefs.GetInt("levelFF" + currentLevel + "AchievedStars", 0))
        {
            PlayerPrefs.SetInt("levelFF" + currentLevel + "AchievedStars", uiManagerFF.getAchievedStars());
            levelManagerFF.levels[currentLevel].GetComponent<LevelFF>().achievedStars = uiManagerFF.getAchievedStars();
        }
        // Result summary for the level manager: [0] total customers, [1] customers served in time,
        // [2] minutes and [3] seconds from the UI timer, [4] stars.
        int[] arrayOfInfo = new int[5];
        arrayOfInfo[0] = totalCustomers;
        arrayOfInfo[1] = updateCutomerCounter;
        arrayOfInfo[2] = uiManagerFF.getTimeMinutes();
        arrayOfInfo[3] = uiManagerFF.getTimeSeconds();
        arrayOfInfo[4] = uiManagerFF.getAchievedStars();

        //only pass level if its not been played befor
        if (levelManagerFF.levels[currentLevel].GetComponent<LevelFF>().levelIsPlayed == false && !isTimeOut)
        {
            // The saved level index moves up by one, and the next Start passes the new value to
            // the level manager; the stars above were already saved under the old index.
            currentLevel++;
            PlayerPrefs.SetInt(Constants.currentLevelFF, currentLevel);
        }



        // Limits the camera to the UI layer before the result dialog appears; setBAckCullingMask
        // puts the saved mask back.
        setCullingMaskOutOfParticles();


        // A timeout, or an end with no served customers, goes to the fail screen; anything else
        // counts as complete.
        if (isTimeOut || servedCustomers == 0)
        {


            levelManagerFF.levelFailLM(arrayOfInfo);
        }
        else
        {


            levelManagerFF.levelCompleteLM(arrayOfInfo);
        }
    }
    public void updateCutomerIconGM(int numberForAppearanceOfCutomers)
    {
        uiManagerFF.updateCutomerIconUiM(numberForAppearanceOfCutomers);
    }
    public void levelEndDueToTimeUpGM()
    {
        isTimeOut = true;
    }
    public int getCustomerCounterGM()
    {
        // Returns orders finished in time, not customerCounter.
        return updateCutomerCounter;
    }
    public void placeGlassForRefillGM(int glassNumber)
    {
        coldDrinkManagerFF.placeOtherGlassForFilledCDM(glassNumber);
    }
    public void placeFriesForRefillGM(int friesNumber)
    {
        tableManagerFF.placeFriesForRefillTM(friesNumber);
    }
    public void placeItemOnOriginalPlaceGM(GameObject dropedItem)
    {
        tableManagerFF.placeItemOnOriginalPlaceTM(dropedItem);
    }
    public void PickItemFromColdDrinkGM(GameObject glass)
    {
        tableManagerFF.PickItemFromColdDrinkTM(glass);
    }
    public void doChangesOnStoveGM(GameObject itemForPlacement)
    {
        grillManagerFF.doChangesOnStoveGrM(itemForPlacement);
    }
    public void trashItemGM(GameObject trashedItem)
    {
        tableManagerFF.trashItemTM(trashedItem);
    }
    public void doChangesOnPlateGM(int plateNumber)
    {
        plateManagerFF.doChangesOnPlatePM(plateNumber);
    }
    public void friesCookedGM()
    {
        tableManagerFF.friesCookedTM();
    }
    public void friesPlacedGM()
    {
        friesFF.friesPlaced();
    }
    public bool canCookFriesGM()
    {
        return tableManagerFF.canCookFriesTM();
    }
    public void setCullingMaskOutOfParticles()
    {
        // 1 << layer builds a mask holding only the UI layer; for example, layer 5 gives 32. The
        // previous mask is kept first.
        oldCullingMask = camera.cullingMask;
        camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
        Debug.Log(camera.cullingMask + "back called");


    }
    public void setBAckCullingMask()
    {
        Debug.Log(oldCullingMask + "back called");
        // Must follow setCullingMaskOutOfParticles; if called first, it applies the field's
        // initial value instead of a saved mask.
        camera.cullingMask = oldCullingMask;
        Debug.Log(camera.cullingMask + "back called");
    }
    public void showCoinsGm()
    {
        uiManagerFF.showCoinsUiM();
    }
    public void doAutoTrashOnGM()
    {
        grillManagerFF.autoTrashOn();
    }
    public void dotimeStopOnGM()
    {
        uiManagerFF.stopTimeOfOrderUM();
    }
    public void dotimeIncreaseOnGM()
    {
        uiManagerFF.increaseTimeOfOrderUM();
    }
    public void purchasedEverythingGM()
    {
        unlockThingsManagerFF.unlockEveryThing();
    }
    public void tappedOnPlateStartTotOfBurger()
    {
        totorialFF.tappedOnPlateStartTotOfBurger();
    }
    IEnumerator loadSecondCutomer(int time)
    {
        // Waits the given seconds, then counts one more customer in.
        yield return new WaitForSeconds(time);
        int randomNumber = UnityEngine.Random.Range(0, randomNumberForSelectOrder);
        customerCounter++;
    }
    IEnumerator loadThirdCutomer(int time)
    {
        yield return new WaitForSeconds(time);
        int randomNumber = UnityEngine.Random.Range(0, randomNumberForSelectOrder);
        customerCounter++;
    }
    IEnumerator loadForthCutomer(int time)
    {
        yield return new WaitForSeconds(time);
        int randomNumber = UnityEngine.Random.Range(0, randomNumberForSelectOrder);
        customerCounter++;
    }
    IEnumerator playAnimationOfAdButton(int time)
    {
        // Stop then Play restarts the clip from its beginning. The next run comes after 8 to 14
        // seconds, because the integer Random.Range excludes its upper bound.
        yield return new WaitForSeconds(time);
        adButton.Stop();
        adButton.Play();
        int timeToPlay = UnityEngine.Random.Range(8, 15);
        StartCoroutine(playAnimationOfAdButton(timeToPlay));

    }
    // Update is called once per frame
    void Update()
    {

    }
}
