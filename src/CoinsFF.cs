/*
 * Tracks the coin total, a progress bar and a star rating for a level. addCoins turns an order's
 * result into a coin reward, grows the bar, recomputes stars from the customer count fetched
 * through uiManagerFF, and saves the new total in PlayerPrefs before showing it. setTotalCustomers
 * must run before rewards are added, since the bar and star maths divide by levelTotalCustomers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class CoinsFF : MonoBehaviour {

    public UiManagerFF uiManagerFF;

    public int totalcoins;
    public float levelTotalCustomers;
    public float percentageOfBar;
    public int customerCount;
    public Sprite star;
    public int numberOfStarsAchieved;


    #region SOUND
    public AudioClip addCoinsSound;
    public AudioSource addCoinsSource;
    public bool isSoundOn;
    #endregion SOUND

    // Use this for initialization
    void Start () {
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoinsFF,1);
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = totalcoins.ToString();
        // Unlike the other components here, a missing sound setting counts as off.
        int isSounOnOrNot = PlayerPrefs.GetInt(Constants.soundSource, 0);
        if (isSounOnOrNot == 1)
        {
            isSoundOn = true;

        }
        else
        {
            isSoundOn = false;

        }
	}

    public void addCoins(int[] information)
    {
        // information holds total plates, delivered plates and the order's coin value, in that
        // order.
        float totalPlatesInOrder = information[0];
        float platesCounterInOrder = information[1];
        int coinsOfOrder = information[2];
        int halfOfCoins = coinsOfOrder / 2;
        int numberOfCoinsAdd = 0;
        // condition of coins
        float orderCompletionPercentage = (platesCounterInOrder / totalPlatesInOrder) * 100;
        // Half or more of the plates earns the full coins, and less earns half rounded down: 1 of
        // 3 plates with 15 coins gives 7.
        if (orderCompletionPercentage >= 50)
        {
            numberOfCoinsAdd = coinsOfOrder;
        }
        else
        {
            numberOfCoinsAdd = halfOfCoins;
        }
        if (isSoundOn)
        {
            addCoinsSource.PlayOneShot(addCoinsSound, 1f);
        }
        barFillCalculation(numberOfCoinsAdd);
        customerCount = uiManagerFF.getCustomerCounterUM();
        calculateStars(customerCount);
        // The total is reread from PlayerPrefs because other code, such as trashing an item,
        // changes the saved value.
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoinsFF,0);
     
            totalcoins += numberOfCoinsAdd;
            PlayerPrefs.SetInt(Constants.totalCoinsFF, totalcoins);
        

        showCoins();

    }

    public void setTotalCustomers(int totalCustomers)
    {
        levelTotalCustomers = totalCustomers;
    }
    public void calculateStars(int customerCounter)
    {
        // With 5 customers the one-star limit is 2: 0 to 2 served gives one star, 3 or 4 gives
        // two, and all 5 gives three.
        int counterForOneStar = (int)(levelTotalCustomers / 2);
        if (customerCounter <= counterForOneStar)
        {
            transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = star;
            numberOfStarsAchieved = 1;
        }
        if (customerCounter > counterForOneStar)
        {
            transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = star;
            transform.GetChild(0).GetChild(2).GetComponent<Image>().sprite  = star;
            numberOfStarsAchieved = 2;
        }
        if (customerCounter == levelTotalCustomers)
        {
            transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = star;
            numberOfStarsAchieved = 3;
        }
    }

    public int returnAchievedStars()
    {
        return numberOfStarsAchieved;
    }
    public void barFillCalculation(int coins)
    {

        // Each order adds coins/10 divided by the customer total to the fill: 20 coins over 4
        // customers adds 0.5.
        float convertedcoins = coins / 10f;
        float barFill = convertedcoins / levelTotalCustomers;

        percentageOfBar += barFill;
        transform.GetChild(0).GetComponent<Image>().fillAmount = percentageOfBar;

    }

    public void showCoins()
    {
        Animation coinAnim = transform.GetChild(1).GetComponent<Animation>();
        string clipName = coinAnim["Coin Bar"].name;
        coinAnim.Play(clipName);
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = totalcoins.ToString();
    }

    public void updateThings()
    {
        // The level-completed call is delayed two seconds of scaled time.
        StartCoroutine(waitForUpdateCoins(2));
    }
    IEnumerator waitForUpdateCoins(float time)
    {
        yield return new WaitForSeconds(time);
        uiManagerFF.levelCompletedUM();
    }

    // Update is called once per frame
	void Update () {
		
	}
}
