/*
 * Counts down an order's time limit as minutes and seconds on two child Text labels, where child 0
 * shows the minutes and child 1 the seconds. startTimer sets the minutes and starts a coroutine
 * that counts seconds from 59 down to 00. At 00, decreaseTime takes a minute off and starts a new
 * run, or tells uiManager the level has ended once no minutes are left. The shared stopTime flag
 * breaks the coroutine, and a PlayerPrefs setting decides whether the last-minute tick sound
 * plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Clock : MonoBehaviour
{
    public UiManager uiManager;
    public int orderTime;
    public Coroutine timerCoroutine;

    public AudioClip clockSound;
    public AudioSource clockSource;
    public bool isSoundOn;

    public int seconds;
    public bool stopTime;
    // Start is called before the first frame update
    void Start()
    {
        // Sound defaults to on (1) when the key has never been saved.
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundSource == 1)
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
        // A minute is taken off at once because the coroutine counts that first minute's seconds
        // itself, so levelTime 3 shows "2:" and runs about three minutes in all.
        orderTime--;
        transform.GetChild(0).GetComponent<Text>().text = orderTime.ToString() + ":";
        timerCoroutine = StartCoroutine(runTimer(60));
    }
    public void decreaseTime()
    {
        if (orderTime > 0)
        {
            orderTime--;
            timerCoroutine = StartCoroutine(runTimer(60));
            transform.GetChild(0).GetComponent<Text>().text = orderTime.ToString() + ":";
        }
        else
        {
            uiManager.levelEndDueToTimeUpUM();
        }
    }
    public void stopTimeOfOrder()
    {
        stopTime = true;
        StopCoroutine(timerCoroutine);
    }
    public void increaseTimeOfOrder()
    {
        orderTime++;
        transform.GetChild(0).GetComponent<Text>().text = orderTime.ToString() + ":";
    }
    public int getMinutes()
    {
        // Reading the minutes also sets stopTime, so a running countdown breaks on its next loop
        // and the seconds stop changing.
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
            // seconds keeps the value from before the decrement, so on the first pass it is 60
            // while 59 is shown; getSeconds is always one above the label.
            seconds = (int)time--;
            // Ticks only in the final minute, while the shown value is 3, 2, 1 or 0.
            if(isSoundOn && time<4 && orderTime==0)
            {
                clockSource.PlayOneShot(clockSound,1.0f);
            }
            if (time > 9)
            {
                
                transform.GetChild(1).GetComponent<Text>().text = time.ToString();
            }
            else
            {
                
                // Pads single digits, so 9 shows as "09".
                transform.GetChild(1).GetComponent<Text>().text = "0" + time.ToString();
            }
            if (stopTime)
            {
                break;
            }
            if (time == 0)
            {
                // This runs at 00 with no wait, so the next minute's 59 appears at once.
                decreaseTime();
                break;
            }
            yield return new WaitForSeconds(1);
        }
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
