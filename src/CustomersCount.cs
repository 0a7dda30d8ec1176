/*
 * Shows the level's customer progress on three children: child 0 holds an icon, child 1 the
 * current count and child 2 the "/total" text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomersCount : MonoBehaviour
{
    public UiManager uiManager;
    public int totalCutomers;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void setTotalCustomers(int totalCutomersGM)
    {
        totalCutomers = totalCutomersGM;
        transform.GetChild(2).GetComponent<Text>().text = "/" + totalCutomers.ToString();
        
    }
    public void upDateCustomer(int customerNumber)
    {
        transform.GetChild(1).GetComponent<Text>().text = customerNumber.ToString();
        
    }
    public void updateCutomerIcon(int numberForAppearanceOfCutomers)
    {
        // Loads a sprite from a Resources folder by name, so 3 loads "c3"; if the asset is
        // missing, the load returns null.
        transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("c" + numberForAppearanceOfCutomers.ToString());
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
