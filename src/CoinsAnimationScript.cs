/*
 * Plays legacy Animation clips for one coin icon and for the coin bar.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CoinsAnimationScript : MonoBehaviour
{
    public CoinsAnimationManager coinsAnimationManager;
    public GameObject coinsBar;
    // Start is called before the first frame update
    void Start()
    {
      
       
    }
    public void runAnimationOfCoins()
    {
        transform.gameObject.SetActive(true);
        Animation _animation = transform.GetComponent<Animation>();
        // The clip must have the same name as this GameObject; if it does not, the lookup finds no
        // state and the call fails.
        string _stateName = _animation[transform.name].name;
        _animation.Play(_stateName);
    }
    public void runCoinsBarAnimation()
    {
        Animation _animation = coinsBar.GetComponent<Animation>();
      
        // coinsBar must carry a clip named "Coin Bar".
        string _stateName = _animation["Coin Bar"].name;
        _animation.Play(_stateName);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
