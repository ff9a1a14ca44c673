// Stand-in for Unity's UI package (UnityEngine.UI) and event system (UnityEngine.EventSystems):
// the components the scripts use, holding their state; Engine.cs delivers the pointer events.
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;

        public bool IsActive() => isActiveAndEnabled;

        /// <summary>Only draws: nothing to do here.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Outline : Behaviour { }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    /// <summary>A click flips it.</summary>
    public class Toggle : Behaviour, IPointerClickHandler
    {
        public bool isOn { get; set; } = true;
        public void OnPointerClick(PointerEventData eventData) => isOn = !isOn;
    }

    /// <summary>A click invokes onClick while the button is interactable and active.</summary>
    public class Button : Behaviour, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public bool interactable { get; set; } = true;
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
    }
}
