using UnityEngine;

/// <summary>
/// A thin relay from the steak house power-up buttons to the game manager.
/// </summary>
public class PowerUpManager : MonoBehaviour
{
    public GameManager gameManager;

    public void doAutoTrashOnPuM()
    {
        gameManager.doAutoTrashOnGM();
    }

    public void doTimeStopPuM()
    {
        gameManager.dotimeStopOnGM();
    }

    public void doTimeIncreasePuM()
    {
        gameManager.dotimeIncreaseOnGM();
    }

    public void showCoinsPuM()
    {
        gameManager.showCoinsGm();
    }
}
