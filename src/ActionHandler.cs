/*
 * Button handler that hides the button, then pulses the autoAction flag of the vTriggerAction on
 * Action: it is set true after 0.1 s and back to false 0.1 s later, so the trigger fires once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionHandler : MonoBehaviour
{
    [Header("GameObjects")]
    public GameObject Btn;
    public GameObject Action;
  
    public void PickButton()
    {
        StartCoroutine(PickItem());
        Btn.SetActive(false);
    }

    IEnumerator PickItem()
    {
        yield return new WaitForSeconds(0.1f);
        Action.GetComponent<vTriggerAction>().autoAction = true;
        StartCoroutine(ShowItem());
        
    }

    IEnumerator ShowItem()
    {
        yield return new WaitForSeconds(0.1f);
        Action.GetComponent<vTriggerAction>().autoAction = false;
    }

}
