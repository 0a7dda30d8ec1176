/*
 * Routes calls between the game manager and the HUD components. Each method either looks up the
 * CoinsFF, ScoreFF, ClockFF or CustomersCountFF component on its assigned GameObject and forwards
 * the call, or passes the call on to ffGameManager; it holds no state beyond these references.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UiManagerFF : MonoBehaviour {

    public FFGameManager ffGameManager;

    public GameObject score;
    public GameObject coins;
    public GameObject timer;
    public GameObject customerCount;

    // Use this for initialization
    void Start () {
		
	}

    #region COINS

    /// <summary>
    /// The array goes unchanged to CoinsFF.addCoins, which reads total plates, delivered plates and
    /// coin value from indexes 0 to 2.
    /// </summary>
    public void addCoinsUM(int[] coinsOfOrders)
    {
        coins.GetComponent<CoinsFF>().addCoins(coinsOfOrders);
    }

    public void startTimeOfLevel(int levelTime)
    {
       
        timer.GetComponent<ClockFF>().startTimer(levelTime);
    }
    #endregion

    #region SCORE

    public void addScoreUM(int scoreOfOrder)
    {
        score.GetComponent<ScoreFF>().addScore(scoreOfOrder);
    }
    public void levelEndDueToTimeUpUM()
    {
        ffGameManager.levelEndDueToTimeUpGM();
    }
    
    #endregion

    #region CUSTOMER
    public void setTotalCutomersUM(int totalCustomers)
    {
        customerCount.GetComponent<CustomersCountFF>().setTotalCustomers(totalCustomers);
    }

    public void upDateCustomerUM(int customerNumber)
    {
        customerCount.GetComponent<CustomersCountFF>().upDateCustomer(customerNumber);
    }

    /// <summary>
    /// This must be called before any coins are added, since CoinsFF divides by the total it
    /// stores.
    /// </summary>
    public void setTotalCustomersCoinsUM(int totalCustomers)
    {
        coins.GetComponent<CoinsFF>().setTotalCustomers(totalCustomers);
    }

    /// <summary>
    /// CoinsFF calls this during addCoins to get the served count for its star rating.
    /// </summary>
    public int getCustomerCounterUM()
    {
        return ffGameManager.getCustomerCounterGM();
    }

    #endregion

    #region LEVELCOMPLETED

    public int getAchievedStars()
    {
        return coins.GetComponent<CoinsFF>().returnAchievedStars();
    }

    /// <summary>
    /// Level completion reaches the game manager two seconds later, when CoinsFF's coroutine calls
    /// levelCompletedUM.
    /// </summary>
    public void updateThingsUM()
    {
        coins.GetComponent<CoinsFF>().updateThings();
    }
    public void levelCompletedUM()
    {
        ffGameManager.levelCompleted();
    }

    #endregion

    #region TIMECALCULATION
    public void stopTimeOfOrderUM()
    {
        timer.GetComponent<ClockFF>().stopTimeOfOrder();
    }

    public void increaseTimeOfOrderUM ()
    {
        timer.GetComponent<ClockFF>().increaseTimeOfOrder();
    }

    /// <summary>
    /// This read also stops the seconds countdown, because ClockFF.getMinutes sets its stopTime
    /// flag.
    /// </summary>
    public int getTimeMinutes()
    {
      return  timer.GetComponent<ClockFF>().getMinutes();
    }
    public int getTimeSeconds()
    {
        return timer.GetComponent<ClockFF>().getSeconds();
    }
    #endregion
    public void setCullingMaskOutOfParticles()
    {
        ffGameManager.setCullingMaskOutOfParticles();
    }
    public void setOldCullingMask()
    {
        ffGameManager.setBAckCullingMask();
    }
    public void showCoinsUiM()
    {
        coins.GetComponent<CoinsFF>().showCoins();
    }

    public void updateCutomerIconUiM(int numberForAppearanceOfCutomers)
    {
        customerCount.GetComponent<CustomersCountFF>().updateCutomerIcon(numberForAppearanceOfCutomers);
    }

    // On ad button click
    public void clickOnAdButton()
    {
        ConsoliGSSUtills.logScreen("Ad button  pressed from GamePlay");
        ConsoliGSSUtills.showAd(5);
    }


	// Update is called once per frame
	void Update () {
		
	}
}
