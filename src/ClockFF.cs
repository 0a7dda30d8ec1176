/*
 * Counts down a level timer on two child Text labels, minutes on child 0 and two-digit seconds on
 * child 1. startTimer starts the runTimer coroutine, which ticks once a second and at zero calls
 * decreaseTime to start the next minute or end the level; stopTime ends the loop.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class ClockFF : MonoBehaviour
{

    public UiManagerFF uiManagerFF;

    public int orderTime;
    public Coroutine timerCoroutine;
    public AudioClip clockSound;
    public AudioSource clockSource;

    public bool isSoundOn;

    public int seconds;

    public bool stopTime;


    // Use this for initialization
    void Start()
    {
        // A missing sound setting counts as on.
        int isSounOnOrNot = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (isSounOnOrNot == 1)
        {
            isSoundOn = true;

        }
        else
        {
            isSoundOn = false;


        }
    }

    public void startTimer(int levelTime)
    {

        orderTime = levelTime;
        // One minute is taken off because the first runTimer pass counts it: levelTime 3 shows 2:
        // with 59 seconds.
        orderTime--;
        transform.GetChild(0).GetComponent<Text>().text = orderTime + ":";

        timerCoroutine = StartCoroutine(runTimer(60f));
    }

    public void decreaseTime()
    {

        if (orderTime > 0)
        {
            orderTime--;
            timerCoroutine = StartCoroutine(runTimer(60f));

            transform.GetChild(0).GetComponent<Text>().text = orderTime + ":";
        }

        else
        {
            // With no minutes left, a time-out value is saved and build index 2 is loaded.
            PlayerPrefs.SetInt("TimeOver",2);
           
            SceneManager.LoadScene(2);
        }
    }

    public void stopTimeOfOrder()
    {
        stopTime = true;
        StopCoroutine(timerCoroutine);
        
    }
    public void increaseTimeOfOrder()
    {
        orderTime ++;
        transform.GetChild(0).GetComponent<Text>().text = orderTime + ":";
    }

    public int getMinutes()
    {
        // Reading the minutes also sets stopTime, so the seconds loop exits at its next pass.
        stopTime = true;
        return orderTime;
        
    }
    public int getSeconds()
    {
        return seconds;
    }
    IEnumerator runTimer(float time)
    {

        while (true)
        {

            // The post-decrement stores the old value: from 60, seconds gets 60 while the label
            // shows 59.
            seconds = (int)time--;
            if (isSoundOn)
            {
                // The tick plays on the last four passes of the final minute, time 3 down to 0.
                if (time < 4 && orderTime == 0)
                    clockSource.PlayOneShot(clockSound, 1f);
            }
            if (time > 9)
            {
                transform.GetChild(1).GetComponent<Text>().text = time.ToString();
            }
            else
            {
                transform.GetChild(1).GetComponent<Text>().text = "0" + time.ToString();
            }

            if (stopTime)
            {
                break;
            }
            if (time == 0)
            {

                // The pass that shows 00 calls decreaseTime, which starts a new coroutine, and
                // then leaves this one without waiting.
                decreaseTime();
                break;
            }
            yield return new WaitForSeconds(1f);

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
