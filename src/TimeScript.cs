using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The truck countdown: while active, TimerVal goes down once a second on its text, and the level
/// fails when it reaches zero.
/// </summary>
public class TimeScript : MonoBehaviour
{
    public Text timerText;
    public int TimerVal;
    float secondTimer;

    void Update()
    {
        if (TimerVal <= 0)
        {
            return;
        }
        secondTimer += Time.deltaTime;
        if (secondTimer >= 1f)
        {
            secondTimer -= 1f;
            TimerVal--;
            timerText.text = TimerVal.ToString();
            if (TimerVal == 0)
            {
                Gameplay_Script_Handler.gsh.level_fail_dailoug();
            }
        }
    }
}
