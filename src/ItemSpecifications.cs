using UnityEngine;

/// <summary>
/// Steak house item flags that the trash reads to decide what a dropped item is and what it frees.
/// </summary>
public class ItemSpecifications : MonoBehaviour
{
    public bool isCooked = false;
    public bool isBurned = false;
    public bool isPlate = false;
    public bool isEspetadaPlate = false;
    public bool isSteak = false;
    public bool isVegetable = false;
    public bool isBowl = false;
    public bool canDoChangesOnStove = false;
}
