/*
 * Three power-up buttons that spend coins stored in PlayerPrefs: auto trash costs 130, stopping
 * order time 90 and extending it 50. Each checks the balance, plays sound and animation, disables
 * its own Button and forwards the effect through PowerUpManagerFF. Coins are charged only on the
 * first use of each power-up on this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUpsFF : MonoBehaviour
{
    public PowerUpManagerFF powerUpManagerFF;
    public bool isPauseTimeUsed;
    public bool isIncreaseTimeUsed;
    public bool isAutonTrashUsed;
    public AudioClip powerUpSound;
    public AudioSource powerUpSource;
    public bool isSoundOn;

    void Start()
    {
        int soundChecker = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (soundChecker == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
    }


    public void doAutoTrashOn()
    {
        int totalSoftCoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);

        // Below 130 coins nothing happens. Example: with 200 coins, 70 are saved and the coin
        // display is refreshed.
        if (totalSoftCoins >= 130)
        {
            if (isSoundOn)
            {
                powerUpSource.PlayOneShot(powerUpSound, 1.0f);
            }
            Animation anim = GetComponent<Animation>();
            anim.Play();
            transform.GetComponent<Button>().enabled = false;
            powerUpManagerFF.doAutoTrashOnPuM();

            // Later calls still need the balance above, but only the first use is charged; the
            // used flag is not cleared in this class.
            if (!isAutonTrashUsed)
            {
                totalSoftCoins = totalSoftCoins - 130;
                isAutonTrashUsed = true;
                PlayerPrefs.SetInt(Constants.totalCoinsFF, totalSoftCoins);

                powerUpManagerFF.showCoinsPuM();
            }
        }

    }

    public void stopTimeOfOrder()
    {
        int totalSoftCoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);

        // Same pattern as doAutoTrashOn with a cost of 90.
        if (totalSoftCoins >= 90)
        {
            if (isSoundOn)
            {
                powerUpSource.PlayOneShot(powerUpSound, 1.0f);
            }
            Animation anim = GetComponent<Animation>();
            anim.Play();
            transform.GetComponent<Button>().enabled = false;

            powerUpManagerFF.doTimeStopPuM();
            if (!isPauseTimeUsed)
            {
                totalSoftCoins = totalSoftCoins - 90;
                isPauseTimeUsed = true;
                PlayerPrefs.SetInt(Constants.totalCoinsFF, totalSoftCoins);

                powerUpManagerFF.showCoinsPuM();
            }
        }
    }

    public void increaseTimeOfOrder()
    {
        int totalSoftCoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
        // Same pattern with a cost of 50.
        if (totalSoftCoins >= 50)
        {
            if (isSoundOn)
            {
                powerUpSource.PlayOneShot(powerUpSound, 1.0f);
            }
            Animation anim = GetComponent<Animation>();
            anim.Play();
            transform.GetComponent<Button>().enabled = false;

            powerUpManagerFF.doTimeIncreasePuM();
            
            if (!isIncreaseTimeUsed)
            {
                totalSoftCoins = totalSoftCoins - 50;
                isIncreaseTimeUsed = true;
                PlayerPrefs.SetInt(Constants.totalCoinsFF, totalSoftCoins);

                powerUpManagerFF.showCoinsPuM();
            }
        }
    }

    void Update()
    {
        
    }
}
