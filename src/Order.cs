/*
 * Shows one customer's order bubble and runs its countdown. assignOrder takes a JSON order: it
 * resets the state, loads the customer sprite, copies the item image names and starts the
 * Animator's open transition. An animation event then calls showOrder, which fills fixed item
 * slots and starts a countdown that ticks once per second. removeItemFromList clears slots as
 * items are dropped. The order ends when terminateOrder is called from outside or the countdown
 * reaches zero. The close animation's event then calls orderHasBeenTerminated, which reports the
 * tag number and a three-int result to OrderManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// Expects three children. Child 0 holds the timer, whose first child's Image is filled. Child 1
/// holds four plate slots and child 2 holds five espetada slots. Each slot carries an Image and an
/// OrderSpecifications.
/// </summary>
public class Order : MonoBehaviour
{
    // refs.
    public OrderManager orderManager;

    //Order information..
    public int customerNumber;
    /// <summary>
    /// Number of entries in the JSON Order Array. It bounds the loops in showOrder over whichever
    /// data array was filled.
    /// </summary>
    public int orderLength;
    /// <summary>
    /// The full reward. On success it is reported unchanged; on time-out it is halved or set to
    /// zero.
    /// </summary>
    public int reward;
    /// <summary>
    /// Countdown length in seconds, taken from the JSON Timer. runTimerOfOrder lowers it by one
    /// each second.
    /// </summary>
    public int timeOfOrder;

    //Order type information.
    public bool isPlateOrder;

    //its current amount, this variable is used to calculate the final total of the dishs(Espetada,Plate) served.
    public int totalAmount;

    /// <summary>
    /// Image names of a plate order. Each order fills only one of this array and espetadaDataInfo,
    /// and both are emptied when the order ends.
    /// </summary>
    public string[] plateDataInfo;
    public string[] espetadaDataInfo;

    /// <summary>
    /// Set only when the countdown reaches zero, and reset by assignOrder. It selects the angry
    /// voice and the time-out report.
    /// </summary>
    public bool isTimeOut;

    public Sprite character;

    /// <summary>
    /// Result for OrderManager: [0] is the starting seconds, [1] the seconds left and [2] the coins
    /// earned.
    /// </summary>
    public int[] requiredInfoTosendBackForCalculation;

    public AudioClip orderAppearSound;
    public AudioClip orderDisappearSound;

    public AudioClip[] maleVoiceOversHappy;
    public AudioClip[] maleVoiceOversAngry;
    public AudioClip[] maleVoiceOversWait;

    public AudioClip[] femaleVoiceOversHappy;
    public AudioClip[] femaleVoiceOversAngry;
    public AudioClip[] femaleVoiceOversWait;

    public AudioSource orderAppearSource;

    public bool isSoundOn;

    /// <summary>
    /// Set when any item is dropped on the order, whether it matched or not. On time-out it turns a
    /// zero reward into half the reward.
    /// </summary>
    public bool itemRecievedByPlate;

    /// <summary>
    /// One slot that holds the running countdown, so terminateOrder can stop it.
    /// </summary>
    public Coroutine[] orderCoroutines;

    // Use this for initialization
    void Start()
    {
        requiredInfoTosendBackForCalculation = new int[3];
        // The sound preference is read only here, so toggling sound later does not reach an order
        // that has already started.
        int soundPref = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundPref == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
        orderCoroutines = new Coroutine[1];
    }

    //externally called method... responsible for creating a new order each time its called.
    public void assignOrder(JsonData orderArray, int charaterNumber)
    {
        itemRecievedByPlate = false;
        isTimeOut = false;
        totalAmount = 0;
        // The sprite name is the character number as text; for example, 4 loads the Resources
        // asset named 4. SetNativeSize then resizes the Image to that sprite.
        GetComponent<Image>().sprite = Resources.Load<Sprite>("" + charaterNumber);
        GetComponent<Image>().SetNativeSize();

        // Order Type, Timer, Reward and Order Array are required keys. Timer and Reward pass
        // through int casts, so they must be JSON integers.
        string orderType = (string)orderArray["Order Type"];
        timeOfOrder = (int)orderArray["Timer"];
        reward = (int)orderArray["Reward"];
        orderLength = orderArray["Order Array"].Count;

        //used to specify from which source the request is from.. i.e either Espetada or Plate..
        if (orderType == "3-0")
        {
            // Type 3-0 marks a plate order. Any other type string is treated as an espetada order.
            isPlateOrder = true;
            plateDataInfo = new string[orderLength];
            for (int i = 0; i < orderLength; i++)
            {
                // Each Image name serves both as the slot key and as the Resources sprite name
                // used in showOrder.
                plateDataInfo[i] = (string)orderArray["Order Array"][i]["Image name"];
            }
        }
        else
        {
            isPlateOrder = false;
            espetadaDataInfo = new string[orderLength];
            for (int i = 0; i < orderLength; i++)
            {
                espetadaDataInfo[i] = (string)orderArray["Order Array"][i]["Image name"];
            }
        }
        //controlling the animation ... of the gameobject...
        Animator orderAnimator = GetComponent<Animator>();
        if (isSoundOn)
        {
            orderAppearSource.PlayOneShot(orderAppearSound);
        }

        // Open true with Close false starts the opening transition. Its animation event calls
        // showOrder, which starts the timer, so the countdown begins only after the bubble has
        // opened.
        orderAnimator.SetBool("Open", true);
        orderAnimator.SetBool("Close", false);
    }

    //called as an animation event.
    public void showOrder()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        if (isPlateOrder)
        {
            for (int i = 0; i < orderLength; i++)
            {
                // The container is activated inside the loop, so an order with no items leaves it
                // hidden while the timer still runs.
                transform.GetChild(1).gameObject.SetActive(true);

                // Each name goes to a fixed slot: 0-0 or 0-1 to slot 0, 1-2 or 1-1 to slot 1, 1-3
                // or 1-0 to slot 2, 5-0 or 5-1 to slot 3. A name that matches none stays hidden.
                // Two names for the same slot leave only the later one, so 0-0 then 0-1 shows 0-1.
                if (plateDataInfo[i] == "0-0" || plateDataInfo[i] == "0-1")
                {
                    transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
                    // orderItemName is the key that removeItemFromList matches dropped items
                    // against.
                    transform.GetChild(1).GetChild(0).GetComponent<OrderSpecifications>().orderItemName = plateDataInfo[i];
                    transform.GetChild(1).GetChild(0).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(plateDataInfo[i]);
                    transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = transform.GetChild(1).GetChild(0).GetComponent<OrderSpecifications>().orderImage;
                }
                if (plateDataInfo[i] == "1-2" || plateDataInfo[i] == "1-1")
                {
                    transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = true;
                    transform.GetChild(1).GetChild(1).GetComponent<OrderSpecifications>().orderItemName = plateDataInfo[i];
                    transform.GetChild(1).GetChild(1).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(plateDataInfo[i]);
                    transform.GetChild(1).GetChild(1).GetComponent<Image>().sprite = transform.GetChild(1).GetChild(1).GetComponent<OrderSpecifications>().orderImage;
                }
                if (plateDataInfo[i] == "1-3" || plateDataInfo[i] == "1-0")
                {
                    transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(1).GetChild(2).GetComponent<OrderSpecifications>().orderItemName = plateDataInfo[i];
                    transform.GetChild(1).GetChild(2).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(plateDataInfo[i]);
                    transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = transform.GetChild(1).GetChild(2).GetComponent<OrderSpecifications>().orderImage;
                }
                if (plateDataInfo[i] == "5-0" || plateDataInfo[i] == "5-1")
                {
                    transform.GetChild(1).GetChild(3).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(3).GetComponent<Image>().enabled = true;
                    transform.GetChild(1).GetChild(3).GetComponent<OrderSpecifications>().orderItemName = plateDataInfo[i];
                    transform.GetChild(1).GetChild(3).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(plateDataInfo[i]);
                    transform.GetChild(1).GetChild(3).GetComponent<Image>().sprite = transform.GetChild(1).GetChild(3).GetComponent<OrderSpecifications>().orderImage;
                }
            }
        }
        else
        {
            for (int i = 0; i < orderLength; i++)
            {
                transform.GetChild(2).gameObject.SetActive(true);
                // Espetada names map 2-0 to slot 0, 1-2 or 1-1 to slot 1, 1-3 or 1-0 to slot 2,
                // 4-0 to slot 3, and 5-0 or 5-1 to slot 4. The branches for slots 0 to 3 also
                // enable child 2's own Image.
                if (espetadaDataInfo[i] == "2-0")
                {
                    transform.GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(2).GetChild(0).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(0).GetComponent<OrderSpecifications>().orderItemName = espetadaDataInfo[i];
                    transform.GetChild(2).GetChild(0).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(espetadaDataInfo[i]);
                    transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite = transform.GetChild(2).GetChild(0).GetComponent<OrderSpecifications>().orderImage;

                }
                if (espetadaDataInfo[i] == "1-2" || espetadaDataInfo[i] == "1-1")
                {
                    transform.GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(2).GetChild(1).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(1).GetComponent<OrderSpecifications>().orderItemName = espetadaDataInfo[i];
                    transform.GetChild(2).GetChild(1).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(espetadaDataInfo[i]);
                    transform.GetChild(2).GetChild(1).GetComponent<Image>().sprite = transform.GetChild(2).GetChild(1).GetComponent<OrderSpecifications>().orderImage;
                }
                if (espetadaDataInfo[i] == "1-3" || espetadaDataInfo[i] == "1-0")
                {
                    transform.GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(2).gameObject.SetActive(true);
                    transform.GetChild(2).GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(2).GetComponent<OrderSpecifications>().orderItemName = espetadaDataInfo[i];
                    transform.GetChild(2).GetChild(2).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(espetadaDataInfo[i]);
                    transform.GetChild(2).GetChild(2).GetComponent<Image>().sprite = transform.GetChild(2).GetChild(2).GetComponent<OrderSpecifications>().orderImage;
                }
                if (espetadaDataInfo[i] == "4-0")
                {
                    transform.GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(3).gameObject.SetActive(true);
                    transform.GetChild(2).GetChild(3).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(3).GetComponent<OrderSpecifications>().orderItemName = espetadaDataInfo[i];
                    transform.GetChild(2).GetChild(3).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(espetadaDataInfo[i]);
                    transform.GetChild(2).GetChild(3).GetComponent<Image>().sprite = transform.GetChild(2).GetChild(3).GetComponent<OrderSpecifications>().orderImage;
                }
                if (espetadaDataInfo[i] == "5-0" || espetadaDataInfo[i] == "5-1")
                {
                    transform.GetChild(2).GetChild(4).gameObject.SetActive(true);
                    transform.GetChild(2).GetChild(4).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(4).GetComponent<OrderSpecifications>().orderItemName = espetadaDataInfo[i];
                    transform.GetChild(2).GetChild(4).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(espetadaDataInfo[i]);
                    transform.GetChild(2).GetChild(4).GetComponent<Image>().sprite = transform.GetChild(2).GetChild(4).GetComponent<OrderSpecifications>().orderImage;
                }
            }
        }
        // triggers the order timer..
        orderCoroutines[0] = StartCoroutine(runTimerOfOrder(timeOfOrder));
    }

    //called when the task is accomplished or fails.
    public void terminateOrder()
    {
        // The full reward is stored first, and orderHasBeenTerminated may lower it on the time-out
        // path.
        requiredInfoTosendBackForCalculation[2] = reward; // attached to the array
        // Stops the countdown, so after an outside call it can neither tick nor end the order a
        // second time.
        StopCoroutine(orderCoroutines[0]);

        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);

        // Slots and item lists are cleared at once, before the close animation plays.
        doChangesAfterOrderTerminate();
        Animator orderAnimator = GetComponent<Animator>();
        if (isSoundOn)
        {
            orderAppearSource.PlayOneShot(orderDisappearSound);
        }

        // After an outside call isTimeOut is still false, because assignOrder reset it. Only the
        // countdown sets it before calling in.
        if (!isTimeOut)
        {
            runHappyVoiceOvers();
        }
        else
        {
            runAngryVoiceOvers();
        }

        //controlling the animation ... of the gameobject...
        orderAnimator.SetBool("Open", false);
        orderAnimator.SetBool("Close", true);
    }

    //called as an animation event when the terminate animation is finished playing.
    public void orderHasBeenTerminated()
    {
        if (!isTimeOut)
        {
            // The GameObject's tag must be an integer string, or int.Parse throws FormatException.
            // The parsed number goes to OrderManager along with the result array.
            orderManager.orderHasBeenTerMinatedOM(int.Parse(transform.tag), requiredInfoTosendBackForCalculation);
        }
        else
        {
            if (itemRecievedByPlate)
            {
                // On time-out with an item received, the reward is half by integer division; a
                // reward of 25 sends 12.
                requiredInfoTosendBackForCalculation[2] = reward / 2;
                orderManager.orderHasBeenTerMinatedDueToTimeOutOM(int.Parse(transform.tag), requiredInfoTosendBackForCalculation);
            }
            else
            {
                // A time-out with nothing received earns 0.
                requiredInfoTosendBackForCalculation[2] = 0;
                orderManager.orderHasBeenTerMinatedDueToTimeOutOM(int.Parse(transform.tag), requiredInfoTosendBackForCalculation);
            }
        }
    }

    //method that does the necessary things after the terminating the task...
    public void doChangesAfterOrderTerminate()
    {
        // showOrder enables child 2's own Image for espetada items, so it is switched off here
        // along with the slots.
        transform.GetChild(2).GetComponent<Image>().enabled = false; // special case..
        // Fixed counts: child 1 must hold at least 4 slots and child 2 at least 5, or GetChild
        // fails.
        for (int i = 0; i < 4; i++)
        {
            transform.GetChild(1).GetChild(i).GetComponent<Image>().sprite = null;
            transform.GetChild(1).GetChild(i).GetComponent<OrderSpecifications>().orderItemName = string.Empty;
            transform.GetChild(1).GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < 5; i++)
        {
            transform.GetChild(2).GetChild(i).GetComponent<Image>().sprite = null;
            transform.GetChild(2).GetChild(i).GetComponent<OrderSpecifications>().orderItemName = string.Empty;
            transform.GetChild(2).GetChild(i).gameObject.SetActive(false);
        }

        // Both lists are emptied, and assignOrder allocates fresh ones for the next order.
        plateDataInfo = new string[0];
        espetadaDataInfo = new string[0];
    }

    // called whenever the item is removed ... i.e by drag and drop...
    public void removeItemFromList(string itemName)
    {
        // Searches only the container for this order's type and clears the first slot whose
        // orderItemName equals the dropped name. The slot stays active with its Image disabled.
        if (isPlateOrder)
        {
            for (int i = 0; i < transform.GetChild(1).childCount; i++)
            {
                if (itemName == transform.GetChild(1).GetChild(i).GetComponent<OrderSpecifications>().orderItemName)
                {
                    transform.GetChild(1).GetChild(i).GetComponent<OrderSpecifications>().orderItemName = string.Empty;
                    transform.GetChild(1).GetChild(i).GetComponent<OrderSpecifications>().orderImage = null;
                    transform.GetChild(1).GetChild(i).GetComponent<Image>().enabled = false;
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < transform.GetChild(2).childCount; i++)
            {
                if (itemName == transform.GetChild(2).GetChild(i).GetComponent<OrderSpecifications>().orderItemName)
                {
                    transform.GetChild(2).GetChild(i).GetComponent<OrderSpecifications>().orderItemName = string.Empty;
                    transform.GetChild(2).GetChild(i).GetComponent<OrderSpecifications>().orderImage = null;
                    transform.GetChild(2).GetChild(i).GetComponent<Image>().enabled = false;
                    break;
                }
            }
        }
        // Set after the search, whether or not a slot matched.
        itemRecievedByPlate = true;
    }

    //method that will be called when the order is waiting for means... to be accomplished....
    public void runWaitVoiceExpression()
    {
        // Customer numbers 2 and 3 use the female clips; any other number uses the male clips.
        if (customerNumber == 2 || customerNumber == 3)
        {
            if (isSoundOn)
            {
                // The female wait clip is index 0 only. The male clip comes from the int
                // Random.Range(0, 4), which excludes 4, so maleVoiceOversWait needs at least four
                // clips.
                orderAppearSource.PlayOneShot(femaleVoiceOversWait[0]);
            }
        }
        else
        {
            int randomIndex = Random.Range(0, 4);
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(maleVoiceOversWait[randomIndex]);
            }
        }
    }

    //method that will be called when the order has been fufilled...
    public void runHappyVoiceOvers()
    {
        //receiving the money..
        if (customerNumber == 2 || customerNumber == 3)
        {
            // The int Random.Range excludes its maximum, so female happy picks 0 to 2 and male
            // happy picks 0 to 9. Those arrays need at least 3 and 10 clips.
            int randomIndex = Random.Range(0, 3);
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(femaleVoiceOversHappy[randomIndex]);
            }
        }
        else
        {
            int randomIndex = Random.Range(0, 10);
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(maleVoiceOversHappy[randomIndex]);
            }
        }
    }

    //method that will be called when the order has not been fufilled and there is a time Out..
    public void runAngryVoiceOvers()
    {
        if (customerNumber == 2 || customerNumber == 3)
        {
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(femaleVoiceOversAngry[0]);
            }
        }
        else
        {
            // Male angry picks 0 or 1, so maleVoiceOversAngry needs two clips. Female angry uses
            // clip 0.
            int randomIndex = Random.Range(0, 2);
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(maleVoiceOversAngry[randomIndex]);
            }
        }
    }

    //controls the amount of time the order stays..
    IEnumerator runTimerOfOrder(int time)
    {
        // [0] keeps the starting seconds, and [1] starts at the same value.
        requiredInfoTosendBackForCalculation[0] = time; // attached to the array
        requiredInfoTosendBackForCalculation[1] = time;
        // Kept as a float so that time / timeForCalculation is a float division; a 30-second order
        // at 15 seconds gives 0.5. With integer division the fill would jump from 1 straight to 0.
        float timeForCalculation = time;

        while (true)
        {
            float timeForFillImage = time / timeForCalculation;

            transform.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = timeForFillImage;

            // The wait voice plays whenever the remaining seconds are a multiple of ten, including
            // the final 0. A 30-second order plays it at 30, 20, 10 and 0.
            if (time % 10 == 0)
            {
                runWaitVoiceExpression();
            }

            // isTimeOut is set before terminateOrder so that the angry voice and the time-out
            // report are chosen, and then the loop ends.
            if (time == 0)
            {
                isTimeOut = true;
                terminateOrder();
                break;
            }

            // One tick per second of scaled game time, because WaitForSeconds follows
            // Time.timeScale.
            yield return new WaitForSeconds(1);
            time--;
            // Updated after each tick, so [1] holds the seconds left.
            requiredInfoTosendBackForCalculation[1] = time; // attached to the array.
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
