/*
 * Turns pointer events on a GameObject into plain callbacks. Get returns the object's listener,
 * adding one if it is absent. Each pointer handler calls its matching delegate when one is set,
 * and a click also invokes OnClickEvent after onClick.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Delegates.VoidCallback onClick;
    public Delegates.VoidCallback onDown;
    public Delegates.VoidCallback onEnter;
    public Delegates.VoidCallback onExit;
    public Delegates.VoidCallback onUp;
    public UnityEvent OnClickEvent;


    static public EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();

        // Reuse means repeated Get calls share one component, so assigning a delegate replaces the
        // earlier one.
        if (listener == null) listener = go.AddComponent<EventTriggerListener>();

        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(onClick != null) onClick();
        if (OnClickEvent != null) OnClickEvent.Invoke();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null) onEnter();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null) onExit();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp();
    }
}
