using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A thin relay from power-up buttons to the game manager.
/// </summary>
public class PowerUpManagerFF : MonoBehaviour
{
    public FFGameManager ffGameManager;
    public GameObject[] powerUps;

    public void doAutoTrashOnPuM()
    {
        ffGameManager.doAutoTrashOnGM();
    }

    public void doTimeStopPuM()
    {
        ffGameManager.dotimeStopOnGM();
    }

    public void doTimeIncreasePuM()
    {
        ffGameManager.dotimeIncreaseOnGM();
    }

    public void showCoinsPuM()
    {
        ffGameManager.showCoinsGm();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
