/*
 * Runs the menu-card roulette. SelectColor flashes one randomly chosen item image every 0.2 s, as
 * many times as there are images. It then marks the last one as picked and submits its index as a
 * deal through ProductsGame, which also closes the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class foodItemSelection : MonoBehaviour
{
    [Header("GameObjects")]
    public GameObject menuCanvas;

    [Header("Image")]
    public Image[] arrayOfItems;

    [Header("Color")]
    public Color newColor;
    public Color DefaultColor, SelectedItem;

    [Header("Variables")]
    int dealsOrdered;
    int itemIndex;

    public void ItemSelected1(int index)
    {
        // Caps this instance at five submitted deals; the menu closes and the sound plays whether
        // or not the deal is added.
        if (dealsOrdered < 5)
        {
            ProductsGame.instance.addDealInFinalOrder(index);
            dealsOrdered++;
        }
        menuCanvas.SetActive(false);

        if(SoundManager_Script._instance != null) 
        { 
        SoundManager_Script._instance.FastService();
        }
    }

    public void ShowMenuCard()
    {
        SelectItem();
    }

    public void SelectItem()
    {
        StartCoroutine(SelectColor());
    }
    IEnumerator SelectColor()
    {
        for (int i = 0; i < arrayOfItems.Length; i++)
        {
            // The integer Random.Range excludes its maximum, so the index is always valid, and the
            // same image can flash more than once.
            itemIndex = Random.Range(0, arrayOfItems.Length);
            StartCoroutine(oldColor(arrayOfItems[itemIndex]));
            yield return new WaitForSeconds(0.2f);
        }
        StartCoroutine(SelectedItemImage(arrayOfItems[itemIndex]));
    }

    IEnumerator oldColor(Image img)
    {
        img.color = newColor;
        yield return new WaitForSeconds(0.2f);
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.itemSelectionSound();
        }
        img.color = DefaultColor;
    }

    IEnumerator SelectedItemImage(Image img)
    {
        img.color = SelectedItem;

        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.ItemSelectedPicked();
        }
        yield return new WaitForSeconds(0.2f);
        img.color = DefaultColor;

        int hasPlayed = PlayerPrefs.GetInt("HasPlayed");
        // GetInt returns 0 when the key is absent, so the first play always submits item 0 and
        // then sets the flag.
        if (hasPlayed == 0)
        {
            itemIndex = 0;
            PlayerPrefs.SetInt("HasPlayed", 1);
        }
        ItemSelected1(itemIndex);
    }
}
