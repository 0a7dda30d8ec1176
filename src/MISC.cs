/*
 * Small handlers that pause the game or hide UI objects.
 */
using UnityEngine;

public class MISC : MonoBehaviour
{
   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void pauseGame()
    {
        // Nothing here sets timeScale back, so scaled-time waits and animations stay frozen until
        // other code restores it.
        Time.timeScale = 0;
    }
    public void doOffBlackImage()
    {
        transform.parent.gameObject.SetActive(false);
    }
    public void doOffTrashTextImage()
    {
        transform.gameObject.SetActive(false);
    }
    public void hidITeself()
    {
        transform.gameObject.SetActive(false);
    }
    public void doOffBlackImageOfPurchaseDialogue()
    {
        transform.parent.gameObject.SetActive(false);
        // These children become active but stay hidden until their hidden parent is shown again.
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
