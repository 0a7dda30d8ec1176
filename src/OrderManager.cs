using UnityEngine;

/// <summary>
/// Steak house relay from the order slots to the game manager.
/// </summary>
public class OrderManager : MonoBehaviour
{
    public GameManager gameManager;

    public void orderHasBeenTerMinatedOM(int orderNumber, int[] reqiredInfo)
    {
        gameManager.orderTerMinatedGM(orderNumber, reqiredInfo);
    }

    public void orderHasBeenTerMinatedDueToTimeOutOM(int orderNumber, int[] reqiredInfo)
    {
        gameManager.orderTerminatedTimeOutGM(orderNumber, reqiredInfo);
    }
}
