/*
 * Tracks the saved coin total, the level's progress bar and the level's stars on child UI
 * elements. addCoins turns one served order into a reward, fills the bar, recounts stars from
 * uiManager's customer counter and adds the reward to the total stored in PlayerPrefs.
 * setTotalCustomers must run first, since both the bar and the star maths divide by that total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{
    public UiManager uiManager;
    public int totalcoins;
    public float levelTotalCustomers;
    public float percentageOfBar;
    public int customerCount;
    public Sprite star;
    public int numberOfStarsAchieved;

    public AudioClip addCoinsSound;
    public AudioSource addCoinsSource;
    public bool isSoundOn;

    // Start is called before the first frame update
    void Start()
    {
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = totalcoins.ToString();
        // The default here is 0, so sound stays off until the key has been saved.
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 0);
        if (soundSource == 1)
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
        float totalItems = information[0];
        float correctItem = information[1];
        int numberOfCoins = information[2];
        int halfOfCoins = numberOfCoins / 2;
        int coinsToAdd = 0;
        // For example, 3 correct of 4 items gives 75 and the full reward is paid; 1 of 4 gives 25
        // and only half is paid, and integer halving turns 15 coins into 7.
        float barPercentage = (correctItem / totalItems) * 100;
        if (barPercentage >= 50)
        {
            coinsToAdd = numberOfCoins;
        }
        else
        {
            coinsToAdd = halfOfCoins;
        }
        if(isSoundOn)
        {
            addCoinsSource.PlayOneShot(addCoinsSound,1.0f);
        }
        barFillCalculation(coinsToAdd);
        customerCount = uiManager.getCustomerCounterUM();
        calculateStars(customerCount);
        // The total is read again from PlayerPrefs rather than taken from the field, because the
        // power-ups and the trash also change the stored value.
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
        totalcoins = totalcoins + coinsToAdd;

        PlayerPrefs.SetInt(Constants.totalCoins, totalcoins);
        showCoins();
    }
    public void setTotalCustomers(int totalCustomers)
    {
        levelTotalCustomers = totalCustomers;
    }

    /// <summary>
    /// Sprites are only ever set and never reset, so stars shown by earlier calls stay visible,
    /// while numberOfStarsAchieved holds only the latest count.
    /// </summary>
    public void calculateStars(int customerCounter)
    {
        // With 5 customers this is 2: counts up to 2 earn one star, 3 or 4 earn two, and 5 earns
        // three.
        int counterForOneStar = (int)(levelTotalCustomers / 2);
        if (customerCounter<=counterForOneStar)
        {
            
            transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = star;
            numberOfStarsAchieved = 1;
        }
        if (customerCounter > counterForOneStar)
        {
            transform.GetChild(0).GetChild(2).GetComponent<Image>().sprite = star;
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
        float tPercentOfCoins = ((float)coins/10);
        // Each order adds coins/10 spread over the level's customers; for example, 10 coins with 5
        // customers adds 0.2. The Image clamps fillAmount to 0..1, while the field keeps adding.
        float barPercentage = tPercentOfCoins / levelTotalCustomers;
        percentageOfBar = percentageOfBar + barPercentage;
        transform.GetChild(0).GetComponent<Image>().fillAmount = percentageOfBar;
    }
    public void showCoins()
    {
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text=totalcoins.ToString();
    }
    public void updateThings()
    {
        // WaitForSeconds runs on scaled time, so the level-complete call is held back while
        // Time.timeScale is 0.
        StartCoroutine(waitForUpdateCoins(2));
    }
    IEnumerator waitForUpdateCoins(float time)
    {
        yield return new WaitForSeconds(time);
        uiManager.levelCompletedUM();
    }
        // Update is called once per frame
        void Update()
    {

    }
}
