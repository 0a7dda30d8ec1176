/*
 * Plays coin animations: runAnimationOfCoins shows this object and plays its clip, and
 * runCoinsBarAnimation plays the Coin Bar clip on the assigned bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CoinsAnimationScriptFF : MonoBehaviour {

    public CoinsAnimationManagerFF coinsAnimationManagerff;

    public GameObject coinsBar;

	// Use this for initialization
	void Start () {

	}

    public void runAnimationOfCoins()
    {
        transform.gameObject.SetActive(true);
        Animation coinAnim = transform.GetComponent<Animation>();
        // The clip is looked up by the GameObject's own name, so each coin object needs a clip
        // with that same name.
        string clipName = coinAnim[transform.name].name;
        coinAnim.Play(clipName);
    }

    public void runCoinsBarAnimation()
    {
        Animation coinAnim = coinsBar.GetComponent<Animation>();
        string clipName = coinAnim["Coin Bar"].name;
        coinAnim.Play(clipName);
    }
    // Update is called once per frame
    void Update () {

	}
}
