using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Product table shared by the restaurant and the kitchen, and the deals ordered in the current batch.
/// The first instance lives across scene loads; later copies remove themselves.
/// </summary>
public class ProductsGame : MonoBehaviour
{
    public static ProductsGame instance;

    // listOfIngridients[i] holds the item names that make listOfProduct[i], in the order the plate
    // lists them (the top bun copy first); the same names are the pictures of the captions.
    public List<string> listOfProduct = new List<string> { "Burger", "Cheese Burger", "Veggie Burger", "Hot Dog", "Ketchup Hot Dog", "Fries", "Cold Drink" };
    public List<List<string>> listOfIngridients = new List<List<string>>
    {
        new List<string> { "B-U", "B-D", "P-0" },
        new List<string> { "B-U", "B-D", "P-0", "V-4" },
        new List<string> { "B-U", "B-D", "P-0", "V-2", "V-3" },
        new List<string> { "B-F", "H-D", "S-0" },
        new List<string> { "B-F", "H-D", "S-0", "K-0" },
        new List<string> { "Fries" },
        new List<string> { "Cold Drink" },
    };
    // One entry per item of the restaurant's menu card.
    public List<List<string>> nameOfDeals = new List<List<string>>
    {
        new List<string> { "Burger" },
        new List<string> { "Burger", "Fries" },
        new List<string> { "Hot Dog", "Cold Drink" },
        new List<string> { "Cheese Burger", "Fries", "Cold Drink" },
        new List<string> { "Ketchup Hot Dog", "Fries" },
        new List<string> { "Veggie Burger", "Cold Drink" },
    };
    public List<int> dealNumbers = new List<int>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void addDealInFinalOrder(int dealNumber)
    {
        dealNumbers.Add(dealNumber);
        PlayerPrefs.SetInt(Constants.orderLength, dealNumbers.Count);
        for (int i = 0; i < dealNumbers.Count; i++)
        {
            PlayerPrefs.SetString(Constants.orderNames + i, dealNumbers[i].ToString());
        }
    }

    public void resetDealNumber()
    {
        dealNumbers.Clear();
        PlayerPrefs.SetInt(Constants.orderLength, 0);
    }

    public string pattyBurgerId(List<string> itemNames)
    {
        return productIdOf(itemNames);
    }

    public string hotDogId(List<string> itemNames)
    {
        return productIdOf(itemNames);
    }

    /// <summary>
    /// The product whose ingredients equal the names in order; otherwise the names joined, which no
    /// caption line asks for.
    /// </summary>
    string productIdOf(List<string> itemNames)
    {
        for (int i = 0; i < listOfIngridients.Count; i++)
        {
            if (string.Join("+", listOfIngridients[i]) == string.Join("+", itemNames))
            {
                return listOfProduct[i];
            }
        }
        return string.Join("+", itemNames);
    }
}
