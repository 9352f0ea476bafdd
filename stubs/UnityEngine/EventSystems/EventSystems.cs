// Stand-in for Unity's EventSystems: the handler interfaces, EventTrigger, the event data, and PointerInput, the
// player's and the tests' way to tap and drag an object as a finger would (input is refused where it is blocked).
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Vector2 delta;
        public Vector2 pressPosition;
        public Camera enterEventCamera;
    }

    public class EventTrigger : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler,
        IPointerExitHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public virtual void OnPointerClick(PointerEventData eventData) { }
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnUpdateSelected(BaseEventData eventData) { }
        public virtual void OnSubmit(BaseEventData eventData) { }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        public virtual void OnScroll(PointerEventData eventData) { }
    }

    public static class PointerInput
    {
        /// <summary>Why input cannot reach the object, or null: inactive, or a disabled GraphicRaycaster, a disabled
        /// Canvas or a CanvasGroup that does not block raycasts on it or above it.</summary>
        public static string Blocked(GameObject target)
        {
            if (target == null || !target.activeInHierarchy)
            {
                return "no active object there";
            }
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                var raycaster = t.GetComponent<GraphicRaycaster>();
                var canvas = t.GetComponent<Canvas>();
                var group = t.GetComponent<CanvasGroup>();
                if ((raycaster != null && !raycaster.enabled) || (canvas != null && !canvas.enabled) || (group != null && !group.blocksRaycasts))
                {
                    return "input is blocked at " + t.name;
                }
            }
            return null;
        }

        /// <summary>The first handler of T on the object or its parents, as Unity's event system picks it.</summary>
        static T Handler<T>(GameObject target) where T : class
        {
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                foreach (var component in t.GetComponents<T>())
                {
                    if (!(component is Behaviour) || ((Behaviour)(object)component).isActiveAndEnabled)
                    {
                        return component;
                    }
                }
            }
            return null;
        }

        /// <summary>The event data of a press at the object's centre, or null where input cannot reach it.</summary>
        static PointerEventData Press(GameObject target, out string refused)
        {
            refused = Blocked(target);
            if (refused != null)
            {
                return null;
            }
            Vector3 world = target.transform.position;
            var data = new PointerEventData { position = new Vector2(world.x + Screen.width / 2f, world.y + Screen.height / 2f), enterEventCamera = Camera.main };
            data.pressPosition = data.position;
            return data;
        }

        /// <summary>A click: pointer down, up and click. Returns null when delivered, or why not.</summary>
        public static string Tap(GameObject target)
        {
            string refused;
            PointerEventData data = Press(target, out refused);
            if (data == null)
            {
                return refused;
            }
            var down = Handler<IPointerDownHandler>(target);
            var up = Handler<IPointerUpHandler>(target);
            var click = Handler<IPointerClickHandler>(target);
            if (down == null && click == null)
            {
                return "nothing there takes a tap";
            }
            if (down != null) down.OnPointerDown(data);
            if (up != null) up.OnPointerUp(data);
            if (click != null) click.OnPointerClick(data);
            return null;
        }

        /// <summary>A drag by (dx, dy) canvas units in steps: pointer down, begin drag, drags, then on release pointer
        /// up and end drag, in Unity's order.</summary>
        public static string Drag(GameObject target, float dx, float dy, int steps = 10)
        {
            string refused;
            PointerEventData data = Press(target, out refused);
            if (data == null)
            {
                return refused;
            }
            var down = Handler<IPointerDownHandler>(target);
            var up = Handler<IPointerUpHandler>(target);
            var begin = Handler<IBeginDragHandler>(target);
            var drag = Handler<IDragHandler>(target);
            var end = Handler<IEndDragHandler>(target);
            if (down == null && drag == null)
            {
                return "nothing there takes a drag";
            }
            if (down != null) down.OnPointerDown(data);
            if (begin != null) begin.OnBeginDrag(data);
            var step = new Vector2(dx / steps, dy / steps);
            data.delta = step;
            for (int i = 0; i < steps; i++)
            {
                data.position = data.position + step;
                if (drag != null) drag.OnDrag(data);
            }
            data.delta = Vector2.zero;
            if (up != null) up.OnPointerUp(data);
            if (end != null) end.OnEndDrag(data);
            return null;
        }
    }
}
