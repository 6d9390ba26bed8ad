// Stand-in for Unity's engine (UnityEngine): UI components, UnityEvent, the pointer and drag interfaces.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>
        /// The screen point is passed back unchanged with z set to 0, and the call always succeeds.
        /// The rect, its plane and the camera are ignored. Unity projects the point onto the
        /// rectangle's plane through the camera and returns false when it cannot hit that plane.
        /// </summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, 0);
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        internal Color cr = Color.white;
        public Color color = Color.white;
        public bool raycastTarget = true;
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => Engine.CrossFade(this, targetColor, duration, ignoreTimeScale, useAlpha);
    }

    public class Image : Graphic
    {
        Sprite ov;
        public Sprite sprite;
        public Sprite overrideSprite { get => ov != null ? ov : sprite; set => ov = value; }
        public float alphaHitTestMinimumThreshold;
    }

    public class RawImage : Graphic { }
    public class Text : Graphic { public string text = ""; }
    public class Selectable : MonoBehaviour { public bool interactable = true; }
    public class ScrollRect : MonoBehaviour { }

    public class Scrollbar : Selectable
    {
        float v;
        public float value { get => v; set => v = Mathf.Clamp01(value); }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool v;
        public bool isOn { get => v; set { if (v == value) return; v = value; onValueChanged.Invoke(value); } }
        public void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) isOn = !isOn; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal List<Delegate> calls = new List<Delegate>();
        public void RemoveAllListeners() => calls.Clear();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in calls.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public class EventSystem { }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position;
        public Camera pressEventCamera;
    }
}
