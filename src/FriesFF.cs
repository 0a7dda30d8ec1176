/*
 * Fryer button. A tap starts a timed cook when the game manager reports the fryer can be used,
 * fading in a cooking overlay each second, then switching the basket to its cooked sprite and
 * telling the game manager. isCooking keeps the fryer locked until friesPlaced, reached through
 * the game manager, resets the children and sprite for the next batch. Child positions carry
 * meaning: child 0 is the basket image with its overlay as its own first child, children 1 to 3
 * switch between idle and cooking, and child 4 is a first-tap hint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class FriesFF : MonoBehaviour, IPointerClickHandler
{
    public FFGameManager ffGameManager;

    /// <summary>
    /// Overlay alpha, reset to 0 on each tap and raised by 0.1 per cooking step.
    /// </summary>
    public float opacityOfImageChange;

    public Sprite[] fries;

    public bool isCooking;

    public AudioClip itemPlaceSound;
    public AudioClip cookedFries;
    public AudioSource itemPlaceSource;
    public bool isSoundOn;
    // Start is called before the first frame update
    void Start()
    {
        transform.GetChild(1).GetComponent<Image>().enabled = true;
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundSource == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
        // Once the fryer has been tapped in any run, the hint stays hidden.
        if (PlayerPrefs.GetInt(Constants.tappedOnFryer, 0) == 1)
        {
            transform.GetChild(4).gameObject.SetActive(false);
        }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        Tutorial.instance.offTutorial();
        // Taps are ignored while a batch cooks or when canCookFriesGM returns false.
        if (isCooking == false)
        {
            if (ffGameManager.canCookFriesGM() == true)
            {
                if (isSoundOn == true)
                {
                    itemPlaceSource.PlayOneShot(itemPlaceSound, 1f);
                }
                isCooking = true;
                opacityOfImageChange = 0;
                transform.GetChild(1).GetComponent<Image>().enabled = false;
                transform.GetChild(2).GetComponent<Image>().enabled = true;
                transform.GetChild(3).gameObject.SetActive(true);
                tappedOnItems();
                StartCoroutine(startFriesCooking(Constants.cookingTimeOfFries));
            }
        }
    }
    public void friesCooked()
    {
        if (isSoundOn == true)
        {
            itemPlaceSource.PlayOneShot(cookedFries, 1f);
        }
        // Alpha 0 hides the overlay until the next cook.
        transform.GetChild(0).GetChild(0).GetComponent<Image>().color = new Color(255, 255, 255, 0);
        transform.GetChild(0).GetComponent<Image>().sprite = fries[1];
        ffGameManager.friesCookedGM();
    }
    public void friesPlaced()
    {
        transform.GetChild(1).GetComponent<Image>().enabled = true;
        transform.GetChild(2).GetComponent<Image>().enabled = false;
        transform.GetChild(3).gameObject.SetActive(false);

        transform.GetChild(0).GetComponent<Image>().sprite = fries[0];
        isCooking = false;

    }
    public void changeOpcityOfCookImage()
    {
        opacityOfImageChange += .1f;
        Color colorTochange = transform.GetChild(0).GetChild(0).GetComponent<Image>().color;
        colorTochange.a = opacityOfImageChange;
        transform.GetChild(0).GetChild(0).GetComponent<Image>().color = colorTochange;

    }
    public void tappedOnItems()
    {
        if (PlayerPrefs.GetInt(Constants.tappedOnFryer, 0) == 0)
        {
            PlayerPrefs.SetInt(Constants.tappedOnFryer, 1);
            transform.GetChild(4).gameObject.SetActive(false);
        }
    }
    IEnumerator startFriesCooking(float time)
    {
        while (true)
        {
            changeOpcityOfCookImage();
            // The check comes after the fade step, so a start of 3 gives steps at 3, 2, 1 and 0,
            // reaching alpha 0.4 before friesCooked. The loop stops only when time reaches exactly
            // 0.
            if (time == 0)
            {
                friesCooked();
                break;
            }

            yield return new WaitForSeconds(1f);
            time -= 1;

        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
