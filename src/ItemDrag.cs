using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Steak house drag handler: the item follows the finger and, on release, goes to the trash check,
/// which bins it or slides it back under its station.
/// </summary>
public class ItemDrag : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public Trash trash;

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = Input.mousePosition;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        trash.checkIfTriggerThenTrashItem(gameObject);
    }
}
