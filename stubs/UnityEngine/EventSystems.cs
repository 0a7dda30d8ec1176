// Stand-in for UnityEngine.EventSystems: the pointer handler interfaces, and Pointer, a stand-in-only
// helper through which the host taps and drags as a player's finger would.
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// PointerEventData here is empty with a parameterless constructor, unlike Unity's, whose
    /// constructor takes an EventSystem and which carries position, button and drag state.
    /// </summary>
    public class PointerEventData { }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    public static class Pointer
    {
        /// <summary>Whether a tap lands on the object: it is active and its Image takes raycasts.</summary>
        public static bool Reaches(GameObject go)
        {
            Image image = go ? go.GetComponent<Image>() : null;
            return go && go.activeInHierarchy && image != null && image.enabled && image.raycastTarget;
        }

        static void Each<T>(GameObject go, System.Action<T> call)
        {
            foreach (Component c in go.components.ToList())
            {
                if (!(c is T handler) || c.destroyed || !go.activeInHierarchy) continue;
                if (c is Behaviour b && !b.enabled) continue;
                try { call(handler); }
                catch (System.Exception e) { Engine.LogException(e); }
            }
        }

        public static bool Click(GameObject go)
        {
            if (!Reaches(go)) return false;
            var data = new PointerEventData();
            Each<Button>(go, b => b.onClick.Invoke());
            Each<IPointerClickHandler>(go, h => h.OnPointerClick(data));
            return true;
        }

        public static bool Drag(GameObject go, GameObject target)
        {
            if (!Reaches(go) || !target) return false;
            var data = new PointerEventData();
            Each<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            Each<IBeginDragHandler>(go, h => h.OnBeginDrag(data));
            Input.mousePosition = target.transform.position;
            Each<IDragHandler>(go, h => h.OnDrag(data));
            Engine.Frame();
            Each<IEndDragHandler>(go, h => h.OnEndDrag(data));
            return true;
        }
    }
}
