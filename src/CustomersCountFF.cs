/*
 * Shows the customer counter on three children: the icon on child 0, the current number on child 1
 * and the slash-prefixed total on child 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class CustomersCountFF : MonoBehaviour {

    public UiManagerFF uiManagerff;
    public int totalCutomers;

	// Use this for initialization
	void Start () {
		
	}
	
    public void setTotalCustomers(int totalCutomersGM)
    {
        totalCutomers = totalCutomersGM;
        transform.GetChild(2).GetComponent<Text>().text = "/" + totalCutomers;
    }

    public void upDateCustomer(int customerNumber)
    {
        transform.GetChild(1).GetComponent<Text>().text = customerNumber.ToString();
    }
    public void updateCutomerIcon(int numberForAppearanceOfCutomers)
    {       
        // The sprite is loaded from a Resources path made of c plus the number, for example c3.
        transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("c" + (numberForAppearanceOfCutomers));
    }
	// Update is called once per frame
	void Update () {
		
	}
}
