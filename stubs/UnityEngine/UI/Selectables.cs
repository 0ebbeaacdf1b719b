// Stand-in for UnityEngine.UI selectables: Selectable, Button and Slider hold their state and
// raise their events.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;

        // Unity's rule: the selectable's own flag and every enabled CanvasGroup above it.
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            // Unity ends this walk at a CanvasGroup that has ignoreParentGroups set; this stub
            // always walks to the root.
            for (Transform t = transform; t != null; t = t.parent)
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                    if (group.enabled && !group.interactable) return false;
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        private float minimum, maximum = 1f, current;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get => minimum; set { minimum = value; Set(current); } }
        public float maxValue { get => maximum; set { maximum = value; Set(current); } }
        public virtual float value { get => current; set => Set(value); }

        private void Set(float input)
        {
            float clamped = Mathf.Clamp(input, minimum, maximum);
            if (clamped == current) return;
            current = clamped;
            onValueChanged.Invoke(clamped);
        }
    }
}
