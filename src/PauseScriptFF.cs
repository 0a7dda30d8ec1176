/*
 * Handles the pause dialogue's buttons. Pausing plays a sound, logs, requests an ad, changes the
 * camera culling mask through uiManagerff and plays the pop-up clip. Resume, home and restart each
 * set Time.timeScale to 1 and restore the mask; resume then plays the pop-down clip, while home
 * and restart load build index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScriptFF : MonoBehaviour {

    public UiManagerFF uiManagerff;
    public GameObject pauseDialogue;

    #region SOUND
    public AudioClip pausePopUpSound;
    public AudioClip pausePopDownSound;
    public AudioClip buttonClick;
    public AudioSource pauseSource;
    public bool isSoundOn;
    #endregion

    #region ANimations
    public Animation pauseAnimation;
    public string animType;
   #endregion


   // Use this for initialization
    void Start () {
        int isSounOnOrNot = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (isSounOnOrNot == 1)
        {
            isSoundOn = true;

        }
        else
        {
            isSoundOn = false;


        }
        // The pause and resume handlers play clips on this Animation, so they depend on Start
        // having run.
        pauseAnimation = pauseDialogue.GetComponent<Animation>();
    }

    public void pauseButtonClicked()
    {
        if (isSoundOn)
        {
            pauseSource.PlayOneShot(pausePopUpSound, 1f);
        }

        ConsoliGSSUtills.logScreen("Pause button Pressed");
        ConsoliGSSUtills.showAd(3);
        uiManagerff.setCullingMaskOutOfParticles();

        animType = pauseAnimation["Pause Dialogue pop up"].name;
        // The dialogue's parent is activated before the clip plays so the pop-up is visible.
        pauseDialogue.transform.parent.gameObject.SetActive(true);
        pauseAnimation.Play(animType);

        ConsoliGSSUtills.logScreen("clicked on Pause button");

    }

    public void resumeButtonClicked()
    {
        // Each leaving handler resets Time.timeScale to 1 so gameplay and the coroutines that wait
        // in scaled time run again.
        Time.timeScale = 1;
        ConsoliGSSUtills.logScreen("Resume button Pressed From Pause Dialogue");
        if (isSoundOn)
        {
            pauseSource.PlayOneShot(buttonClick, 1f);
        }
        uiManagerff.setOldCullingMask();

        animType = pauseAnimation["Pause Dialogue pop down"].name;

        pauseAnimation.Play(animType);
        if (isSoundOn)
        {
            pauseSource.PlayOneShot(pausePopDownSound, 1f);
        }
    }

    public void homeButtonClicked()
    {
        Time.timeScale = 1;

        if (isSoundOn)
        {
            pauseSource.PlayOneShot(buttonClick, 1f);
        }
        
        ConsoliGSSUtills.showAd(1);
        uiManagerff.setOldCullingMask();
        ConsoliGSSUtills.logScreen("clicked on home button from Pause dialogue");
        // Load Home Panel
        SceneManager.LoadScene(1);
    }

    public void reStartButtonClicked()
    {
        Time.timeScale = 1;
        ConsoliGSSUtills.logScreen("Restart button Pressed From Pause Dialogue");
        uiManagerff.setOldCullingMask();
        if (isSoundOn)
        {
            pauseSource.PlayOneShot(buttonClick, 1f);
        }

        // This loads build index 1, the same index the home button loads through SceneManager.
        Application.LoadLevel(1);

    }
  



	// Update is called once per frame
	void Update () {
		
	}
}
