using UnityEngine;

public class CoinsAnimationManager : MonoBehaviour
{
    public GameManager gameManager;
    public GameObject[] coins;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// coinNumber must be a valid index into the coins array.
    /// </summary>
    public void runCoinAnimationCaM(int coinNumber)
    {
        coins[coinNumber].GetComponent<CoinsAnimationScript>().runAnimationOfCoins();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
