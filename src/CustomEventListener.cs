/*
 * Attaches to a GameObject and forwards Unity EventSystem pointer, selection, submit, scroll and
 * drag callbacks to public delegate fields. Each callback is ignored while its field is null. All
 * handlers receive the owning GameObject, except onDrag, which receives the event data. Callers
 * obtain the component through Get, which reuses an existing one, so repeated calls share one set
 * of delegates. Plain assignment to a field replaces any earlier handler, while += adds to it.
 * VoidDelegate only groups delegate signatures, and this file uses WithGo and WithEvent.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class CustomEventListener : EventTrigger
{
    public VoidDelegate.WithGo onClick;
    public VoidDelegate.WithGo onDown;
    public VoidDelegate.WithGo onEnter;
    public VoidDelegate.WithGo onExit;
    public VoidDelegate.WithGo onUp;
    public VoidDelegate.WithGo onSelect;
    public VoidDelegate.WithGo onUpdateSelect;
    public VoidDelegate.WithGo onSubmit;
    public VoidDelegate.WithGo onBeginDrag;
    public VoidDelegate.WithEvent onDrag;
    public VoidDelegate.WithGo onEndDrag;
    public VoidDelegate.WithGo onScroll;

    /// <summary>
    /// Returns the listener already on the object, or adds one. Without this check, a second
    /// AddComponent would create another listener with its own empty delegate fields, splitting
    /// handlers across components.
    /// </summary>
    static public CustomEventListener Get(GameObject go)
    {
        CustomEventListener listener = go.GetComponent<CustomEventListener>();
        if (listener == null) listener = go.AddComponent<CustomEventListener>();
        return listener;
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null) onEnter(gameObject);
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null) onExit(gameObject);
    }

    public override void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null) onSelect(gameObject);
    }

    public override void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelect != null) onUpdateSelect(gameObject);
    }

    public override void OnSubmit(BaseEventData eventData)
    {
        if (onSubmit != null) onSubmit(gameObject);
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null) onBeginDrag(gameObject);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null) onEndDrag(gameObject);
    }

    public override void OnScroll(PointerEventData eventData)
    {
        if (onScroll != null) onScroll(gameObject);
    }

    /// <summary>
    /// Unlike the other callbacks, this passes the event data rather than the GameObject, so a
    /// handler can read the pointer state on each drag movement.
    /// </summary>
    public override void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null) onDrag(eventData);
    }
}

/// <summary>
/// Holds only nested delegate declarations and has no state of its own.
/// </summary>
public class VoidDelegate
{
    public delegate void WithVoid();
    public delegate void WithGo(GameObject go);
    public delegate void WithObj(UnityEngine.Object obj);
    public delegate void WithGeneric<T>(T value);
    public delegate void WithGeneric<T, K>(T t, K k);
    public delegate void WithBool(bool value);
    public delegate void WithString(string str);
    public delegate void WithEvent(BaseEventData data);
    public delegate void WithParams(params object[] paramList);
}
