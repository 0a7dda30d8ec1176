/*
 * Each thing's saved flag is keyed by Constants.unlockedThingFF plus its GameObject name, so two
 * things with the same name share one flag.
 */
using UnityEngine;

/// <summary>
/// Re-applies saved unlocks at start, unlocks everything for the unlock-all purchase, and tells the
/// game manager how many things are unlocked.
/// </summary>
public class UnlockThingsManagerFF : MonoBehaviour
{
    public FFGameManager ffGameManager;
    public UnlockThingsFF[] things;

    public void checkIfThingsAreUnlocked()
    {
        for (int i = 0; i < things.Length; i++)
        {
            if (PlayerPrefs.GetInt(Constants.unlockedThingFF + things[i].name, 0) == 1)
            {
                unlockThing(things[i]);
            }
        }
    }

    public void unlockEveryThing()
    {
        for (int i = 0; i < things.Length; i++)
        {
            unlockThing(things[i]);
        }
    }

    /// <summary>
    /// This counts saved flags, not active objects. For example, with three things of which two are
    /// saved, randomNumberForSelectOrder becomes 2, and after unlockEveryThing it equals
    /// things.Length.
    /// </summary>
    public void assignRandomnumberToGameManager()
    {
        int unlockedThings = 0;
        for (int i = 0; i < things.Length; i++)
        {
            if (PlayerPrefs.GetInt(Constants.unlockedThingFF + things[i].name, 0) == 1)
            {
                unlockedThings++;
            }
        }
        ffGameManager.randomNumberForSelectOrder = unlockedThings;
    }

    /// <summary>
    /// Plate spots take the unlockPlates path, which clears isPlatePlaced before showing the spot.
    /// </summary>
    void unlockThing(UnlockThingsFF thing)
    {
        if (thing.plates)
        {
            thing.unlockPlates();
        }
        else
        {
            thing.unlockItem();
        }
    }
}
