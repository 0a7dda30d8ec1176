/*
 * Forwards calls to the Coins, CustomersCount and Clock components on three widget objects, and a
 * few calls back to GameManager, keeping no state of its own. Each component is found with
 * GetComponent on every call, so each widget must carry its component or the call throws.
 */
using UnityEngine;

/// <summary>
/// Steak house hub between the game manager and the coins, clock and customer widgets.
/// </summary>
public class UiManager : MonoBehaviour
{
    public GameManager gameManager;

    public GameObject coins;
    public GameObject timer;
    public GameObject customerCount;

    #region COINS
    public void addCoinsUM(int[] coinsOfOrders)
    {
        coins.GetComponent<Coins>().addCoins(coinsOfOrders);
    }

    public void setTotalCustomersCoinsUM(int totalCustomers)
    {
        coins.GetComponent<Coins>().setTotalCustomers(totalCustomers);
    }

    public void showCoinsUiM()
    {
        coins.GetComponent<Coins>().showCoins();
    }

    public int getAchievedStars()
    {
        return coins.GetComponent<Coins>().returnAchievedStars();
    }

    public void updateThingsUM()
    {
        coins.GetComponent<Coins>().updateThings();
    }
    #endregion

    #region CUSTOMER
    public void setTotalCutomersUM(int totalCustomers)
    {
        customerCount.GetComponent<CustomersCount>().setTotalCustomers(totalCustomers);
    }

    public void upDateCustomerUM(int customerNumber)
    {
        customerCount.GetComponent<CustomersCount>().upDateCustomer(customerNumber);
    }

    public int getCustomerCounterUM()
    {
        // This is GameManager's count of orders finished before time-out, not a value read from
        // the CustomersCount widget.
        return gameManager.getCustomerCounterGM();
    }
    #endregion

    #region TIME
    public void startTimeOfLevel(int levelTime)
    {
        timer.GetComponent<Clock>().startTimer(levelTime);
    }

    public void stopTimeOfOrderUM()
    {
        timer.GetComponent<Clock>().stopTimeOfOrder();
    }

    public void increaseTimeOfOrderUM()
    {
        timer.GetComponent<Clock>().increaseTimeOfOrder();
    }

    /// <summary>
    /// This also stops the clock, since Clock.getMinutes sets stopTime.
    /// </summary>
    public int getTimeMinutes()
    {
        return timer.GetComponent<Clock>().getMinutes();
    }

    public int getTimeSeconds()
    {
        // GameManager reads the minutes first, so the clock is already stopped when the seconds
        // are read.
        return timer.GetComponent<Clock>().getSeconds();
    }

    public void levelEndDueToTimeUpUM()
    {
        // GameManager sets isTimeOut and then calls updateThingsUM back on this class.
        gameManager.levelEndDueToTimeUpGM();
    }

    public void levelCompletedUM()
    {
        gameManager.levelCompleted();
    }
    #endregion
}
