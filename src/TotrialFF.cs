/*
 * Shows tutorial hints on early play. On start, the first child of plate, patty, sausage and fryer
 * is active only while that item's PlayerPrefs tap flag is still 0.
 */
using UnityEngine;

public class TotrialFF : MonoBehaviour
{
    public GameObject plate;
    public GameObject burger;
    public GameObject hotDog;
    public GameObject patty;
    public GameObject sausage;
    public GameObject fryer;
    // Start is called before the first frame update
    void Start()
    {
        int tappedOnPlate = PlayerPrefs.GetInt(Constants.tappedOnPlate, 0);
        int tappedOnPatty = PlayerPrefs.GetInt(Constants.tappedOnPatty, 0);
        int tappedOnSausage = PlayerPrefs.GetInt(Constants.tappedOnSausage, 0);
        int tappedOnFryer = PlayerPrefs.GetInt(Constants.tappedOnFryer, 0);

        // Flag 0 means the item has not been tapped yet, so its hint stays visible.
        if (tappedOnPlate == 0)
        {
            plate.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            plate.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (tappedOnPatty == 0)
        {
            patty.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            patty.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (tappedOnSausage == 0)
        {
            sausage.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            sausage.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (tappedOnFryer == 0)
        {
            fryer.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            fryer.transform.GetChild(0).gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Shows the burger's first-child hint once the plate is tapped; no PlayerPrefs flag is checked
    /// here.
    /// </summary>
    public void tappedOnPlateStartTotOfBurger()
    {
        burger.transform.GetChild(0).gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
