using UnityEngine;

/// <summary>
/// Show and hide are meant as targets for animation events or UI callbacks.
/// </summary>
public class TextAnimationScript : MonoBehaviour
{
    public GameObject textForAnim;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void hideText()
    {
        textForAnim.SetActive(false);
    }
    public void showText()
    {
        textForAnim.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
