/*
 * Drives one customer's order bubble. OrderManagerFF calls assignOrder with a JSON order, which
 * sets the customer portrait, reads the timer and reward, opens the bubble and starts a countdown
 * that ticks once per second. showOrder lays each order entry (burger, hot dog, fries, cold drink)
 * into fixed child slots, and each Recieved/Removeit call hides one group, adds to the earned
 * amount and counts toward completion. The order ends through terminateOrder, either when every
 * entry has been delivered or when the countdown reaches zero. The close animation's event then
 * reports the three-value result array to the manager, taking the success or time-out path
 * according to isTimeOut.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;
using DG.Tweening;

/// <summary>
/// Children are expected in a fixed order: 0 holds the timer fill image, 1 the burger ingredient
/// slots, 2 the hot dog slots, 3 fries and 4 the cold drink. showOrder and the Recieved methods
/// address them only by these indexes.
/// </summary>
public class OrderFF : MonoBehaviour
{
    [SerializeField]
    public OrderManagerFF orderManagerFF;
    /// <summary>
    /// The order JSON kept from assignOrder; showOrder and checkIfOrderCompleted both read its
    /// "Order Array" list.
    /// </summary>
    public JsonData dataForLoad;
    /// <summary>
    /// Ingredient names of the burger entry in slot order. It must be empty when showOrder runs,
    /// because showOrder reads it back from index 0.
    /// </summary>
    public List<string> burgerDataInfo = new List<string>();
    public List<string> hotDogDataInfo = new List<string>();
    /// <summary>
    /// Set by OrderManagerFF before assignOrder; values 2 and 3 select the female voice clips, and
    /// any other value selects the male clips.
    /// </summary>
    public int customerNumber;
    public int orderLength;
    public int reward;
    [HideInInspector]
    public int timeOfOrder;
    public bool isPlateOrder;
    public int totalAmount;
    public string fries;
    public string coldDrink;
    public bool isTimeOut;
    [HideInInspector]
    public int[] requiredInfoTosendBackForCalculation;
    public AudioClip orderAppearSound;
    public AudioClip[] maleVoiceOversHappy;
    public AudioClip[] maleVoiceOversAngry;
    public AudioClip[] maleVoiceOversWait;
    public AudioClip[] femaleVoiceOversHappy;
    public AudioClip[] femaleVoiceOversAngry;
    public AudioClip[] femaleVoiceOversWait;
    public AudioClip plateDisappear;
    public AudioSource orderAppearSource;
    public bool isSoundOn;
    [HideInInspector]
    public int counterOfAmount;
    /// <summary>
    /// Handle of the running countdown, kept so that terminateOrder can stop it.
    /// </summary>
    public Coroutine orderCoroutines;
    /// <summary>
    /// Number of delivered groups; the order completes when this equals the number of entries in
    /// "Order Array".
    /// </summary>
    public int orderCompleteCount;

    // Start is called before the first frame update
    void Start()
    {
        // A missing key defaults to 1, so sound is on until a different value has been saved.
        var soundInformation = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundInformation == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
    }

    public void assignOrder(JsonData orderArray, int charaterNumber)
    {
        counterOfAmount = 0;
        // A new array for each order, so an array already handed to the manager for an earlier
        // order is not written to again.
        requiredInfoTosendBackForCalculation = new int[3];
        isTimeOut = false;
        totalAmount = 0;
        // The portrait sprite is loaded from Resources using the customer number as its name; for
        // example, 3 loads sprite "3".
        transform.GetComponent<Image>().sprite = Resources.Load<Sprite>(charaterNumber.ToString());
        transform.GetComponent<Image>().SetNativeSize();
        timeOfOrder = (int)orderArray["Timer"];
        reward = (int)orderArray["Reward"];
        // This counts entries, not items: a burger entry with four ingredients still counts as
        // one.
        orderLength = orderArray["Order Array"].Count;
        dataForLoad = orderArray;
        var animator = transform.GetComponent<Animator>();
        animator.SetBool("Open", true);
        animator.SetBool("Close", false);
        orderCoroutines = StartCoroutine(runTimerOfOrder(timeOfOrder));
        if (isSoundOn)
        {
            orderAppearSource.PlayOneShot(orderAppearSound);
        }
    }
    public void showOrder()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = true;
        for (int i = 0; i < orderLength; i++)
        {
            // For burger and hot dog entries, field 0 is skipped and field j fills slot j-1, so an
            // entry with four fields fills slots 0 to 2.
            if (dataForLoad["Order Array"][i]["Type"].ToString() == "burger")
            {
                transform.GetChild(1).gameObject.SetActive(true);
                for (int j = 1; j < dataForLoad["Order Array"][i].Count; j++)
                {
                    burgerDataInfo.Add((string)dataForLoad["Order Array"][i][j]);
                    // burgerDataInfo[j-1] is the value just added only when the list started
                    // empty.
                    transform.GetChild(1).GetChild(j - 1).GetComponent<OrderDataFF>().itemName = burgerDataInfo[j-1];
                    transform.GetChild(1).GetChild(j - 1).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(j - 1).GetComponent<Image>().enabled = true;
                    transform.GetChild(1).GetChild(j - 1).GetComponent<Image>().sprite = Resources.Load<Sprite>(burgerDataInfo[j - 1]);
                    transform.GetChild(1).GetChild(j - 1).GetComponent<Image>().SetNativeSize();
                }
            }
            if (dataForLoad["Order Array"][i]["Type"].ToString() == "hotDog")
            {
                transform.GetChild(2).gameObject.SetActive(true);
                for (int j = 1; j < dataForLoad["Order Array"][i].Count; j++)
                {
                    hotDogDataInfo.Add((string)dataForLoad["Order Array"][i][j]);
                    transform.GetChild(2).GetChild(j - 1).GetComponent<OrderDataFF>().itemName = hotDogDataInfo[j - 1];
                    transform.GetChild(2).GetChild(j - 1).gameObject.SetActive(true);
                    transform.GetChild(2).GetChild(j - 1).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(j - 1).GetComponent<Image>().sprite = Resources.Load<Sprite>(hotDogDataInfo[j - 1]);
                    transform.GetChild(2).GetChild(j - 1).GetComponent<Image>().SetNativeSize();
                }
            }
            if (dataForLoad["Order Array"][i]["Type"].ToString() == "fries")
            {
                // Fries and drink entries carry a single "Image name" that is both the item's name
                // for matching and its sprite name.
                fries = (string)dataForLoad["Order Array"][i]["Image name"];
                transform.GetChild(3).gameObject.SetActive(true);
                transform.GetChild(3).GetChild(0).GetComponent<OrderDataFF>().itemName = fries;
                transform.GetChild(3).GetChild(0).gameObject.SetActive(true);
                transform.GetChild(3).GetChild(0).GetComponent<Image>().enabled = true;
                transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(fries);
                transform.GetChild(3).GetChild(0).GetComponent<Image>().SetNativeSize();
            }
            if (dataForLoad["Order Array"][i]["Type"].ToString() == "coldDrink")
            {
                coldDrink = (string)dataForLoad["Order Array"][i]["Image name"];
                transform.GetChild(4).gameObject.SetActive(true);
                transform.GetChild(4).GetChild(0).GetComponent<OrderDataFF>().itemName = coldDrink;
                transform.GetChild(4).GetChild(0).gameObject.SetActive(true);
                transform.GetChild(4).GetChild(0).GetComponent<Image>().enabled = true;
                transform.GetChild(4).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(coldDrink);
                transform.GetChild(4).GetChild(0).GetComponent<Image>().SetNativeSize();
            }
        }
    }
    /// <summary>
    /// assignOrder makes the three entries; the timer writes 0 and 1, and index 2 receives the
    /// earned amount here.
    /// </summary>
    public void terminateOrder()
    {
        requiredInfoTosendBackForCalculation[2] = counterOfAmount;
        StopCoroutine(orderCoroutines);
        // Reset here so the next order on this bubble starts counting from zero.
        orderCompleteCount = 0;
        // Hides the bubble contents before the close animation plays.
        doOffAllThings();
        var animator = transform.GetComponent<Animator>();
        if (!isTimeOut)
        {
            runHappyVoiceOvers();
        }
        else
        {
            runAngryVoiceOvers();
        }
        // The close animation's event then calls orderTerminatedLoadOrderOrder, which reports the
        // result.
        animator.SetBool("Open", false);
        animator.SetBool("Close", true);
    }

    public void orderTerminatedLoadOrderOrder()
    {
        // The bubble's tag is parsed as its order number, so the tag must be an integer string.
        if (!isTimeOut)
        {
            orderManagerFF.orderTerMinatedOM(int.Parse(transform.tag), requiredInfoTosendBackForCalculation);
        }
        else
        {
            orderManagerFF.orderHasBeenTerMinatedDueToTimeOutOM(int.Parse(transform.tag), requiredInfoTosendBackForCalculation);
        }
    }

    /// <summary>
    /// A child is deactivated only inside the inner loop, so a child with no children of its own
    /// keeps its state. The ingredient lists are cleared so the next showOrder starts indexing at
    /// 0.
    /// </summary>
    public void doOffAllThings()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            for (int j = 0; j < transform.GetChild(i).childCount; j++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
                transform.GetChild(i).GetChild(j).gameObject.SetActive(false);
                transform.GetChild(i).GetChild(j).GetComponent<Image>().enabled = false;
            }
        }
        burgerDataInfo.Clear();
        hotDogDataInfo.Clear();
    }
    public void runWaitVoiceExpression()
    {
        // Female wait and angry lines always use the first clip, while male lines pick any clip in
        // their array.
        if (customerNumber == 2 || customerNumber ==3)
        {
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(femaleVoiceOversWait[0]);
            }
        }
        else
        {
            var numberOfVoice = maleVoiceOversWait.Length;
            var valueForVoice = Random.Range(0, numberOfVoice);
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(maleVoiceOversWait[valueForVoice]);
            }
        }
    }
    public void runHappyVoiceOvers()
    {
        if (customerNumber == 2 || customerNumber == 3)
        {
            // Random.Range with int bounds excludes the upper bound, so one of the first three
            // female happy clips (0 to 2) is chosen.
            var valueForVoice = Random.Range(0, 3);
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(femaleVoiceOversHappy[valueForVoice]);
            }
        }
        else
        {
            var numberOfVoice = maleVoiceOversHappy.Length;
            var valueForVoice = Random.Range(0, numberOfVoice);
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(maleVoiceOversHappy[valueForVoice]);
            }
        }
    }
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
            var numberOfVoice = maleVoiceOversAngry.Length;
            var valueForVoice = Random.Range(0, numberOfVoice);
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(maleVoiceOversAngry[valueForVoice]);
            }
        }
    }
     public void drinkRecievedRemoveIt()
    {
        // Each group is worth 10 whatever it contains; for example, an order with burger, fries
        // and drink yields 30 when fully served.
        counterOfAmount += 10;
        orderCompleteCount += 1;
        coldDrink = string.Empty;
        transform.GetChild(4).gameObject.SetActive(false);
        checkIfOrderCompleted();
    }
    public void friesRecievedRemoveIt()
    {
        counterOfAmount += 10;
        orderCompleteCount += 1;
        fries = string.Empty;
        transform.GetChild(3).gameObject.SetActive(false);
        checkIfOrderCompleted();
    }

    public void hotDogRecievedRemoveIt()
    {
        orderCompleteCount += 1;
        counterOfAmount += 10;
        // Clearing the list leaves it empty for the next showOrder.
        hotDogDataInfo.Clear();
        transform.GetChild(2).gameObject.SetActive(false);
        checkIfOrderCompleted();
    }
    public void burgerRecievedRemoveit()
    {
        orderCompleteCount += 1;
        counterOfAmount += 10;
        burgerDataInfo.Clear();
        transform.GetChild(1).gameObject.SetActive(false);
        checkIfOrderCompleted();
    }

    public void checkIfOrderCompleted()
    {
        // The plate sound plays on every delivery, the last one included, before the completion
        // check.
        if (isSoundOn)
        {
            orderAppearSource.PlayOneShot(plateDisappear);
        }
        // Example: an order with a burger entry and a coldDrink entry completes on the second
        // delivery, when the count reaches 2.
        if (orderCompleteCount == dataForLoad["Order Array"].Count)
        {
            this.terminateOrder();
        }
    }
    IEnumerator runTimerOfOrder(int time)
    {
        // Interval between wait voice lines, 10 to 19 seconds, fixed for the whole of this
        // countdown.
        var random = Random.Range(10, 20);
        requiredInfoTosendBackForCalculation[0] = time;
        // A float copy of the start time, so the fill ratio uses floating-point division.
        float timeForCalculation = time;
        while (true)
        {
            // Fraction of time remaining; for example, 24 of 30 seconds gives 0.8, and it reaches
            // 0 at time-out.
            float timeForFillImage = time / timeForCalculation;
            transform.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = timeForFillImage;
            // Fires on each multiple of the interval, including the first tick when the start time
            // divides evenly and the zero tick just before the time-out.
            if (time % random == 0)
            {
                runWaitVoiceExpression();
            }    
            // At zero the order ends as timed out, with index 1 of the result array left at 0.
            if (time == 0)
            {
                isTimeOut = true;
                this.terminateOrder();
                break;
            }
            yield return new WaitForSeconds(1);
            time -= 1;
            // Index 1 holds the seconds left as of the latest tick.
            requiredInfoTosendBackForCalculation[1] = time;
        }
    }
}
