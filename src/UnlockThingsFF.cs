using UnityEngine;

/// <summary>
/// A kitchen item or an extra counter spot that a level unlocks. It stays hidden until then, and the
/// unlock is saved so it stays unlocked.
/// </summary>
public class UnlockThingsFF : MonoBehaviour
{
    public bool plates;

    public void unlockItem()
    {
        gameObject.SetActive(true);
        PlayerPrefs.SetInt(Constants.unlockedThingFF + name, 1);
    }

    /// <summary>
    /// A locked spot is kept marked as taken, so no plate goes there until it is unlocked.
    /// </summary>
    public void unlockPlates()
    {
        if (!gameObject.activeSelf)
        {
            GetComponent<PlatePlacementFF>().isPlatePlaced = false;
        }
        unlockItem();
    }
}
