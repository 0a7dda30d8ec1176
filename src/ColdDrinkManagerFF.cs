using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The drink glasses on the counter, one per slot; each can be dragged to a caption, and a served
/// glass's slot is filled again.
/// </summary>
public class ColdDrinkManagerFF : MonoBehaviour
{
    public FFGameManager ffGameManager;
    public GameObject[] glasses;

    void Start()
    {
        for (int i = 0; i < glasses.Length; i++)
        {
            ffGameManager.PickItemFromColdDrinkGM(glasses[i]);
        }
    }

    public void placeOtherGlassForFilledCDM(int glassNumber)
    {
        glasses[glassNumber].SetActive(true);
        glasses[glassNumber].GetComponent<Image>().sprite = glasses[glassNumber].GetComponent<ItemSpecificationsFF>().normalImage;
        ffGameManager.PickItemFromColdDrinkGM(glasses[glassNumber]);
    }
}
