using UnityEngine;

/// <summary>
/// Flags whether a customer table is taken; levelHandler sets and clears it.
/// </summary>
public class tableHandler : MonoBehaviour
{
    [Header("Booleans")]
    public bool occupied;
}
