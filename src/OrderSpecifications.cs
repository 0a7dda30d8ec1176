using UnityEngine;

/// <summary>
/// One line of an order or caption: the name of the item it asks for and its picture.
/// </summary>
public class OrderSpecifications : MonoBehaviour
{
    public string orderItemName;
    public Sprite orderImage;
}
