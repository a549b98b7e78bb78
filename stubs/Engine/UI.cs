// Stand-in for the game engine's UI (namespaces UnityEngine.Events, UnityEngine.UI,
// UnityEngine.EventSystems): events, labels, images, buttons, sliders, dropdowns, scroll views and
// the event system's selection. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>
    /// Each event calls a snapshot of its listeners, so a listener added during Invoke waits for
    /// the next call. Sliders and dropdowns raise onValueChanged only when the clamped value
    /// differs from the stored one.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite overrideSprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    /// <summary>Setting the value raises onValueChanged when it changes, as in the engine.</summary>
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        /// <summary>
        /// Changing these bounds does not re-clamp the current value, unlike Unity.
        /// </summary>
        public float minValue = 0, maxValue = 1;
        float current;
        public SliderEvent onValueChanged = new SliderEvent();
        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }
        public List<string> options = new List<string>();
        int current;
        public DropdownEvent onValueChanged = new DropdownEvent();
        public int value
        {
            get => current;
            set
            {
                int v = options.Count == 0 ? value : System.Math.Clamp(value, 0, options.Count - 1);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    /// <summary>Normalized positions, kept inside 0..1 like content held within its bounds; nothing moves the content.</summary>
    public class ScrollRect : Behaviour
    {
        float horizontal, vertical = 1;
        public float horizontalNormalizedPosition { get => horizontal; set => horizontal = Mathf.Clamp01(value); }
        public float verticalNormalizedPosition { get => vertical; set => vertical = Mathf.Clamp01(value); }
    }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// There is one shared instance and it is never null, unlike Unity, where current is the
        /// active event system in the scene.
        /// </summary>
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
