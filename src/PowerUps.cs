/*
 * Sells three power-ups for coins stored in PlayerPrefs and passes each effect on to
 * powerUpManager. Each handler checks the balance against its price, then plays a sound and the
 * button's animation and disables the button. It then triggers the effect and charges the price
 * once per used flag. Whether or not it bought anything, it saves the balance and refreshes the
 * shown coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUps : MonoBehaviour
{
    public PowerUpManager powerUpManager;
    public bool isPauseTimeUsed;
    public bool isIncreaseTimeUsed;
    public bool isAutonTrashUsed;

    public AudioClip powerUpSound;
    public AudioSource powerUpSource;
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
    }

    public void doAutoTrashOn()
    {
        int coinsPower = PlayerPrefs.GetInt(Constants.totalCoins, 0);
        // The price is 130: with 100 coins nothing runs and the unchanged 100 is written back;
        // with 200 the effect runs and 70 remain.
        if (coinsPower >= 130)
        {
            if (isSoundOn)
            {
                powerUpSource.PlayOneShot(powerUpSound,1.0f);
            }
            Animation powerUpAnimation = GetComponent<Animation>();
            powerUpAnimation.Play();
            
            // Disabling the Button blocks further clicks on this power-up for as long as this
            // object lives.
            transform.GetComponent<Button>().enabled = false;
            powerUpManager.doAutoTrashOnPuM();
            // The used flag lives only on this instance and limits the charge to one per power-up
            // for as long as the instance lives.
            if (!isAutonTrashUsed)
            {
                coinsPower -= 130;
                isAutonTrashUsed = true;
            }
        }
        PlayerPrefs.SetInt(Constants.totalCoins, coinsPower);
        powerUpManager.showCoinsPuM();
    }
    public void stopTimeOfOrder()
    {
        int coinsPower = PlayerPrefs.GetInt(Constants.totalCoins, 0);
        // The price is 90, so 100 coins leaves 10.
        if (coinsPower >= 90)
        {
            if (isSoundOn)
            {
                powerUpSource.PlayOneShot(powerUpSound, 1.0f);
            }
            Animation powerUpAnimation = GetComponent<Animation>();
            powerUpAnimation.Play();
            transform.GetComponent<Button>().enabled = false;
            powerUpManager.doTimeStopPuM();
            if (!isPauseTimeUsed)
            {
                coinsPower -= 90;
                isPauseTimeUsed = true;
            }
        }
        PlayerPrefs.SetInt(Constants.totalCoins, coinsPower);
        powerUpManager.showCoinsPuM();
    }
    public void increaseTimeOfOrder()
    {
        int coinsPower = PlayerPrefs.GetInt(Constants.totalCoins, 0);
        // The price is 50, the lowest of the three.
        if (coinsPower >= 50)
        {
            if (isSoundOn)
            {
                powerUpSource.PlayOneShot(powerUpSound, 1.0f);
            }
            Animation powerUpAnimation = GetComponent<Animation>();
            powerUpAnimation.Play();
            transform.GetComponent<Button>().enabled = false;
            powerUpManager.doTimeIncreasePuM();
            if (!isIncreaseTimeUsed)
            {
                coinsPower -= 50;
                isIncreaseTimeUsed = true;
            }
        }
        PlayerPrefs.SetInt(Constants.totalCoins, coinsPower);
        powerUpManager.showCoinsPuM();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
