/*
 * Drives a tutorial hand that moves or taps over kitchen objects until gameplay code sets the
 * matching PlayerPrefs flag to 1. Each step is a pair of methods that call each other: one moves
 * the hand to a start point, the other moves it to a target. A 0.8 s scale tween on dumy supplies
 * the delay, and its completion calls the partner method. Every callback reads its flag again, so
 * a loop stops within one step once the flag is set. The plate loop falls through to the steak
 * loop and then the vegetable loop; the other loops hide the hand when their step is done.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Totorial : MonoBehaviour
{
    public GameManager gameManager;
    public GameObject steakPosition;
    public GameObject vegiPosition;
    public GameObject trashPosition;
    public GameObject hand;
    public GameObject vegiGrill;
    public GameObject steakGrill;
    public GameObject orderPosition;
    public GameObject platePosition;
    public GameObject bowlPosition;
    public GameObject espetadaGrill;
    public Sprite handImage1;
    public Sprite handImage2;
    public GameObject dumy;
   
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void platePlaceTot()
    {
        if(PlayerPrefs.GetInt(Constants.platePlaceTotrial, 0) == 0)
        {
            hand.SetActive(true);
            // The move and the delay both take 0.8 s, so the hand arrives just as the next step
            // begins.
            LeanTween.move(hand, platePosition.transform.position, 0.8f);
            // After the first run, scaling dumy to Vector3.one changes nothing, so the tween
            // serves only as a timer for the callback.
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(moveToPlateOrder);
        }
        else
        {
            // The plate step is already done, so the chain moves on to the steak step.
            steakGrillTot();
        }
    }
    public void moveToPlateOrder()
    {
        if (PlayerPrefs.GetInt(Constants.platePlaceTotrial, 0) == 0)
        {
            LeanTween.move(hand, orderPosition.transform.position, 0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(platePlaceTot);
        }
        else
        {
            steakGrillTot();
        }
    }
    public void steakGrillTot()
    {
        if(PlayerPrefs.GetInt(Constants.steakTotrial, 0) == 0)
        {
            hand.SetActive(true);
            LeanTween.move(hand, steakGrill.transform.position, 0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(moveToSteakGrill);
        }
        else
        {
            // The steak step is done, so the chain moves on to the vegetable step.
            vegiGrillTot();
        }
    }
    public void moveToSteakGrill()
    {
        if (PlayerPrefs.GetInt(Constants.steakTotrial, 0) == 0)
        {
            LeanTween.move(hand, steakPosition.transform.position, 0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(steakGrillTot);
        }
        else
        {
            vegiGrillTot();
        }
    }
    public void vegiGrillTot()
    {
        if (PlayerPrefs.GetInt(Constants.vegiTotrial, 0) == 0)
        {
            hand.SetActive(true);
            LeanTween.move(hand, vegiGrill.transform.position, 0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(moveToVegiGrill);
        }
        else
        {
            // This ends the plate, steak and vegetable chain.
            hand.SetActive(false);
        }
    }
    public void moveToVegiGrill()
    {
        if (PlayerPrefs.GetInt(Constants.vegiTotrial, 0) == 0)
        {
            LeanTween.move(hand, vegiPosition.transform.position, 0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(vegiGrillTot);
        }
        else
        {
            hand.SetActive(false);
        }
    }
    /// <summary>
    /// Loops between the vegetable grill and the order until vegiCookTotrial is set; unlike the
    /// grill chain, it does not hand on to another step.
    /// </summary>
    public void startCookVegiTot()
    {
        if(PlayerPrefs.GetInt(Constants.vegiCookTotrial,0) == 0)
        {
            hand.SetActive(true);
            LeanTween.move(hand, vegiGrill.transform.position, 0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(moveToOrder);    
        }
        else
        {
            hand.SetActive(false);
        }
    }
    public void moveToOrder()
    {
        if (PlayerPrefs.GetInt(Constants.vegiCookTotrial, 0) == 0)
        {
            LeanTween.move(hand, orderPosition.transform.position, 0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(startCookVegiTot);
        }
        else
        {
            hand.SetActive(false);
        }
    }
    public void startCookSteakTot()
    {
        if (PlayerPrefs.GetInt(Constants.steakCookTotrial, 0) == 0)
        {
            hand.SetActive(true);
            LeanTween.move(hand, steakGrill.transform.position, 0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(moveSteakToOrder);
        }
        else
        {
            hand.SetActive(false);
        }
    }
    public void moveSteakToOrder()
    {
        if (PlayerPrefs.GetInt(Constants.steakCookTotrial, 0) == 0)
        {
            LeanTween.move(hand, orderPosition.transform.position, 0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(startCookSteakTot);
        }
        else
        {
            hand.SetActive(false);
        }
    }
    /// <summary>
    /// Loops from the steak grill to the trash; Trash sets steakBurnTotrial when a steak is thrown
    /// away, which ends this loop.
    /// </summary>
    public void startTrashSteakTot()
    {
        if (PlayerPrefs.GetInt(Constants.steakBurnTotrial, 0) == 0)
        {
            hand.SetActive(true);
            LeanTween.move(hand,steakGrill.transform.position,0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(moveSteakToTrash);
        }
        else
        {
            hand.SetActive(false);
        }
    }
    public void moveSteakToTrash()
    {
        if (PlayerPrefs.GetInt(Constants.steakBurnTotrial, 0) == 0)
        {
            LeanTween.move(hand,trashPosition.transform.position,0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(startTrashSteakTot);
        }
        else
        {
            hand.SetActive(false);
        }
    }
    /// <summary>
    /// Loops from the vegetable grill to the trash until Trash sets vegiBurnTotrial on throwing a
    /// vegetable away.
    /// </summary>
    public void startTrashVegiTot()
    {
        if (PlayerPrefs.GetInt(Constants.vegiBurnTotrial, 0) == 0)
        {
            hand.SetActive(true);
            LeanTween.move(hand,vegiGrill.transform.position,0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(moveVegiToTrash);
        }
        else
        {
            hand.SetActive(false);
        }
    }
   public void moveVegiToTrash()
    {
        if (PlayerPrefs.GetInt(Constants.vegiBurnTotrial, 0) == 0)
        {
            LeanTween.move(hand,trashPosition.transform.position,0.8f);
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(startTrashVegiTot);
        }
        else
        {
            hand.SetActive(false);
        }
    }
    public void startTotorialOfBowl()
    {
        // The hand moves to the bowl before the flag check, so it travels there even when the step
        // is done, and is then hidden.
        LeanTween.move(hand, bowlPosition.transform.position, 0.8f);
        if (PlayerPrefs.GetInt(Constants.riceFillTotrial, 0) == 0)
        {
            hand.SetActive(true);
               hand.GetComponent<Image>().sprite = handImage1;
            // Switching between handImage1 and handImage2 every 0.8 s on the same spot makes the
            // hand look like it is tapping.
            LeanTween.scale(dumy, Vector3.one,0.8f).setOnComplete(TotorialOfBowlHandImageChange);
        }
        else
        {
            hand.SetActive(false);
        }
    }
    public void TotorialOfBowlHandImageChange()
    {
        if (PlayerPrefs.GetInt(Constants.riceFillTotrial, 0) == 0)
        {
            hand.SetActive(true);
            hand.GetComponent<Image>().sprite = handImage2;
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(startTotorialOfBowl);
        }
        else
        {
            hand.SetActive(false);
        }
    }

    public void tapOnEspitadeGrill()
    {
        // Uses the same tap pattern as the bowl, on the espetada grill, and stops once
        // tapOnEspetadaTotrial is set.
        LeanTween.move(hand, espetadaGrill.transform.position, 0.8f);
        if (PlayerPrefs.GetInt(Constants.tapOnEspetadaTotrial, 0) == 0)
        {
            hand.SetActive(true);
            hand.GetComponent<Image>().sprite = handImage1;
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(tapOnEspitadeGrill2);
        }
        else
        {
            hand.SetActive(false);
        }
        Debug.Log(PlayerPrefs.GetInt(Constants.tapOnEspetadaTotrial, 0));
    }
    

    public void tapOnEspitadeGrill2()
    {
        if (PlayerPrefs.GetInt(Constants.tapOnEspetadaTotrial, 0) == 0)
        {
            hand.SetActive(true);
            hand.GetComponent<Image>().sprite = handImage2;
            LeanTween.scale(dumy, Vector3.one, 0.8f).setOnComplete(tapOnEspitadeGrill);
        }
        else
        {
            hand.SetActive(false);
        }

    }
}
