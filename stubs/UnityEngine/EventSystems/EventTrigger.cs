// Stand-in of Unity's EventTrigger: Unity can't run here and there is no pointer; the host registers
// the pointer-up callbacks and OnPointerUp runs them.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public class EventTrigger : MonoBehaviour
    {
        public List<System.Action<PointerEventData>> pointerUp = new List<System.Action<PointerEventData>>();

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            foreach (System.Action<PointerEventData> callback in pointerUp)
            {
                callback(eventData);
            }
        }
    }
}
