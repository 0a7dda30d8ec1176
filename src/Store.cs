/*
 * Runs the store's two in-app purchases through the purchase library: one unlocks everything and
 * one removes ads. The buttons are kept in step with purchase flags saved in PlayerPrefs. Start
 * picks each button's sprite from saved state, the click handlers start a purchase with this
 * object as the listener, and PurchaseSuccessful saves the flag and locks the button.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using ConsoliSDK;

public class Store : MonoBehaviour,IGSSInAppPurchases
{
    public GameObject unlockEverything;
    public GameObject removeAds;
    public Sprite[] purchasedSprite;
    public AudioClip buttonClick;
    public AudioSource pauseSource;
    public bool isSoundOn;

 
    // Start is called before the first frame update
    void Start()
    {
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundSource == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
        Debug.Log(transform.name);
        // This only acts when the object is named "Bar": purchasedSprite 0 shows the item as
        // buyable, and 1 shows it as bought with its button disabled.
        if (PlayerPrefs.GetInt(Constants.purchaseEverything, 0) == 0 && unlockEverything.name.Equals("Bar"))
        {
            unlockEverything.GetComponent<Image>().sprite = purchasedSprite[0];
        }
        else if (unlockEverything.name.Equals("Bar"))
        {
            unlockEverything.GetComponent<Button>().enabled = false;
            unlockEverything.GetComponent<Image>().sprite = purchasedSprite[1];
        }
        // The same check for ad removal applies only to an object named "Remove ads", using
        // sprites 2 and 3.
        if (PlayerPrefs.GetInt("RemoveAdsSuccessFully", 0) == 0 && removeAds.name.Equals("Remove ads"))
        {
            removeAds.GetComponent<Image>().sprite = purchasedSprite[2];
        }
        else if (removeAds.name.Equals("Remove ads"))
        {
            removeAds.GetComponent<Button>().enabled = false;
            removeAds.GetComponent<Image>().sprite = purchasedSprite[3];
            
        }
    }

    public void clickedOnPurchaseEverything()
    {
        // Passing this as the listener lets the purchase result reach the callbacks below.
        GSSInAppPurchases.PurchaseItem("com.melrovik.highschool.girl.cooking.story.unlockall",this);
    }
    public void clickedOnRemoveAds()
    {
        GSSInAppPurchases.PurchaseItem("com.melrovik.highschool.girl.cooking.story.removeads",this);
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void PurchaseSuccessful(string sku)
    {
        // The id compared here must match the one requested in the click handler, or the purchase
        // is not recorded.
        if (sku.Equals("com.melrovik.highschool.girl.cooking.story.unlockall"))
        {
            PlayerPrefs.SetInt(Constants.purchaseEverything,1);
            unlockEverything.GetComponent<Button>().enabled = false;
            unlockEverything.GetComponent<Image>().sprite = purchasedSprite[1];
            ConsoliGSSUtills.logScreen("clicked on inApp, purchased successfully");
        }
        else if (sku.Equals("com.melrovik.highschool.girl.cooking.story.removeads"))
        {
            // Ads are switched off in the library, and the flag is saved so that Start shows the
            // button as bought on later loads.
            ConsoliGSSUtills.removeAds();
            PlayerPrefs.SetInt("RemoveAdsSuccessFully",1);
            removeAds.GetComponent<Button>().enabled = false;
            removeAds.GetComponent<Image>().sprite = purchasedSprite[3];
            ConsoliGSSUtills.logScreen("clicked on inApp, Ads remove successfully");
        }
    }

    /// <summary>
    /// Nothing changes on failure or cancel, so the button stays enabled for another try.
    /// </summary>
    public void PurchaseFailed(string sku)
    {
    }
    public void PurchaseCanceled(string sku)
    {
    }



}
