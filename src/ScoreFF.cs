/*
 * Keeps a running score that starts from the value saved in PlayerPrefs, adds each order's score,
 * saves the sum back under the same key and plays a text animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreFF : MonoBehaviour {

    public UiManagerFF uiManagerff;

    public Animation scoreAnims;
    public int score;
    public string textAnim;

    #region SOUND
    public AudioClip addScoreSound;
    public AudioSource addScoreSource;
    public bool isSoundOn;
    #endregion SOUND
    // Use this for initialization
    void Start () {
       // The clip name is read once at start, so scoreAnims needs a clip called Coin Bar.
       textAnim = scoreAnims["Coin Bar"].name;

        score = PlayerPrefs.GetInt(Constants.highScoreFF, 0);
        transform.GetChild(0).GetComponent<Text>().text = score.ToString();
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

    public void addScore(int scoreOfOrder)
    {
        if (isSoundOn)
        {
            addScoreSource.PlayOneShot(addScoreSound, 1f);
        }
        score += scoreOfOrder;
        // Saving after each order keeps the stored value equal to the current sum.
        PlayerPrefs.SetInt(Constants.highScoreFF, score);
        scoreAnims.Play(textAnim);
        showScore();
    }

    public void showScore()
    {
        transform.GetChild(0).GetComponent<Text>().text = score.ToString();
    }

   
}
