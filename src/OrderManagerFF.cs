/*
 * Coordinates the order bubbles and the deal captions of the fast-food round. openCaptions copies
 * the chosen deals' item names from ProductsGame and pops each caption in with its item icons.
 * itemForServeOrderOM then matches a dropped item against those captions and hands the matched
 * item to FFGameManager for refilling. It closes a caption once all its items are served and loads
 * scene 2 when no caption remains. Order bubbles are started through loadOrderOM, which cycles the
 * customer number, and their results, normal or timed out, are forwarded to FFGameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OrderManagerFF : MonoBehaviour
{
    public FFGameManager ffGameManager;
    /// <summary>
    /// Order bubbles, indexed by the order number passed to loadOrderOM; each carries an OrderFF.
    /// </summary>
    public GameObject[] orders;
    public List<List<string>> orderIngridients = new List<List<string>>();
    /// <summary>
    /// For each deal, the item names shown in its caption, in caption-child order.
    /// </summary>
    public List<List<string>> dealNames = new List<List<string>>();
    private static int identification;
    /// <summary>
    /// One caption per deal, index-aligned with dealNames. Each caption needs an OrderTriggerFF and
    /// item children carrying OrderSpecifications.
    /// </summary>
    public GameObject[] caption;
    /// <summary>
    /// Shared by all bubbles, so consecutive orders get successive customer numbers.
    /// </summary>
    private int numberForAppearanceOfCutomers;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void showOrderList()
    {
        StartCoroutine(openCaptions());
    }

    IEnumerator openCaptions()
    {
        yield return new WaitForSeconds(0.3f);
        int numberOfDeals = ProductsGame.instance.dealNumbers.Count;
        for (int i = 0; i < numberOfDeals; i++)
        {
            // dealNumbers chooses which entries of nameOfDeals are in play; for example,
            // dealNumbers [2, 0] makes caption 0 show deal 2 and caption 1 show deal 0.
            dealNames.Add(ProductsGame.instance.nameOfDeals[ProductsGame.instance.dealNumbers[i]]);
        }
        for (int i = 0; i < numberOfDeals; i++)
        {
            caption[i].SetActive(true);
            // The caption scales to 1.4 and then settles at 1.3 over half a second before its
            // items are filled in.
            LeanTween.scale(caption[i], new Vector3(1.4f, 1.4f, 1.4f), 0.3f);
            yield return new WaitForSeconds(0.3f);
            LeanTween.scale(caption[i], new Vector3(1.3f, 1.3f, 1.3f), 0.2f);
            yield return new WaitForSeconds(0.2f);
            for (int j = 0; j < dealNames[i].Count; j++)
            {
                caption[i].transform.GetChild(j).gameObject.SetActive(true);
                caption[i].transform.GetChild(j).GetComponent<OrderSpecifications>().orderItemName = dealNames[i][j];
                // listOfProduct and listOfIngridients are read at the same index x, so they must
                // be parallel lists. The matching product's ingredients fill the item's icon
                // children in order.
                for (int x = 0; x < ProductsGame.instance.listOfIngridients.Count; x++)
                {
                    if (ProductsGame.instance.listOfProduct[x].Equals(caption[i].transform.GetChild(j).GetComponent<OrderSpecifications>().orderItemName))
                    {
                        for (int y = 0; y < ProductsGame.instance.listOfIngridients[x].Count; y++)
                        {
                            Debug.Log(ProductsGame.instance.listOfIngridients[x][y] + " is Product Ingridents");
                            caption[i].transform.GetChild(j).GetChild(y).GetComponent<Image>().sprite = Resources.Load<Sprite>(ProductsGame.instance.listOfIngridients[x][y]);
                            caption[i].transform.GetChild(j).GetChild(y).GetComponent<Image>().SetNativeSize();
                            caption[i].transform.GetChild(j).GetChild(y).gameObject.SetActive(true);
                        }
                    }
                }
            }
            yield return new WaitForSeconds(0.2f);
        }
    }
    public void itemForServeOrderOM(GameObject dropedItemForServeOrder)
    {
        // The first caption found with an overlapping servable item and an item slot named as the
        // dropped item's productId is served; captions without such a slot are passed over.
        for (int i = 0; i < caption.Length; i++)
        {
            for (int j = 0; j < caption[i].transform.childCount; j++)
            {
                if (caption[i].GetComponent<OrderTriggerFF>().isEnterOtherItem && 
                    caption[i].transform.GetChild(j).GetComponent<OrderSpecifications>().orderItemName.
                    Equals(dropedItemForServeOrder.GetComponent<ItemSpecificationsFF>().productId))
                {
                    caption[i].GetComponent<OrderTriggerFF>().isEnterOtherItem = false;
                    // Renaming the slot stops a later drop of the same product from matching it
                    // again.
                    caption[i].transform.GetChild(j).GetComponent<OrderSpecifications>().orderItemName = "Garbage";
                    if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF>().isPlate)
                    {
                        ffGameManager.doChangesOnPlateGM(int.Parse(dropedItemForServeOrder.tag));
                    }
                    else if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF>().isFries)
                    {
                        ffGameManager.placeFriesForRefillGM(int.Parse(dropedItemForServeOrder.tag));
                    }
                    else if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF>().isColdDrink)
                    {
                        ffGameManager.placeGlassForRefillGM(int.Parse(dropedItemForServeOrder.tag));
                    }
                    Tutorial.instance.offTutorial();
                    // Re-enables raycasts on two of the game manager's blockable graphics after a
                    // successful serve.
                    ffGameManager.DisableClickGameObjects[1].raycastTarget = true;
                    ffGameManager.DisableClickGameObjects[3].raycastTarget = true;
                    Destroy(dropedItemForServeOrder);
                    caption[i].transform.GetChild(j).gameObject.SetActive(false);
                    for (int z = 0; z < caption[i].transform.GetChild(j).childCount; z++)
                    {
                        caption[i].transform.GetChild(j).GetChild(z).gameObject.SetActive(false);
                        
                    }
                    // The caption stays open while any of its items is still active; otherwise it
                    // is animated away.
                    for (int a = 0; a < caption[i].transform.childCount; a++)
                    {
                        if (caption[i].transform.GetChild(a).gameObject.activeSelf)
                        {
                            // Value 2 tells the game manager the serve succeeded.
                            ffGameManager.setTriggerOfGameManager = 2;
                            return;
                        }
                    }
                    StartCoroutine(doOffCaption(i));
                    ffGameManager.setTriggerOfGameManager = 2;
                    return;
                }
            }
        }
        // Value 3 marks a drop that matched nothing.
        ffGameManager.setTriggerOfGameManager = 3;
    }
    IEnumerator doOffCaption(int number)
    {
        bool isDealsCompleted = true;
        LeanTween.scale(caption[number], new Vector3(1.4f, 1.4f, 1.4f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        LeanTween.scale(caption[number], new Vector3(1.3f, 1.3f, 1.3f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        caption[number].SetActive(false);
        // Scene 2 loads only when no caption is active any more, meaning every deal has been
        // served.
        for (int i = 0; i < caption.Length; i++)
        {
            if (caption[i].activeSelf)
            {
                isDealsCompleted = false;
                break;
            }
        }
        if (isDealsCompleted)
        {
            SceneManager.LoadScene(2);
        }
    }
    IEnumerator changeScene()
    {
        yield return new WaitForSeconds(1);
    }
    public void terminateOrdersTimeOutOM()
    {
        // Forces every bubble onto the time-out path, so each plays its angry line and then
        // reports through orderHasBeenTerMinatedDueToTimeOutOM.
        var numberOfOrders = orders.Length;
        for (int i = 0; i < numberOfOrders; i++)
        {
            orders[i].GetComponent<OrderFF>().isTimeOut = true;
            orders[i].GetComponent<OrderFF>().terminateOrder();
        }
    }
    public void orderTerMinatedOM(int orderNumber, int[] reqiredInfo)
    {
        ffGameManager.orderTerMinatedGM(orderNumber, reqiredInfo);
    }

    public void orderHasBeenTerMinatedDueToTimeOutOM(int orderNumber, int[] reqiredInfo)
    {
        ffGameManager.orderTerminatedTimeOutGM(orderNumber, reqiredInfo);
    }
    public void loadOrderOM(JsonData orderArray, int orderNumber)
    {
        orders[orderNumber].GetComponent<OrderFF>().customerNumber = numberForAppearanceOfCutomers;
        // Customer numbers run from 0 to 4 and wrap: once the counter reaches 5 it is reset to 0
        // and reassigned, giving 0, 1, 2, 3, 4, 0, 1 and so on.
        if (numberForAppearanceOfCutomers > 4)
        {
            numberForAppearanceOfCutomers = 0;
            orders[orderNumber].GetComponent<OrderFF>().customerNumber = numberForAppearanceOfCutomers;
        }
        // The same number drives the game manager's icon and the bubble's portrait sprite.
        ffGameManager.updateCutomerIconGM(numberForAppearanceOfCutomers);
        // The bubble is activated before assignOrder because Unity cannot start the countdown
        // coroutine on an inactive GameObject.
        orders[orderNumber].SetActive(true);
        orders[orderNumber].GetComponent<OrderFF>().assignOrder(orderArray, numberForAppearanceOfCutomers);
        numberForAppearanceOfCutomers += 1;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
