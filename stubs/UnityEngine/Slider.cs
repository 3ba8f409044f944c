// Stand-in of UnityEngine.UI.Slider and Scrollbar: not the real thing; hold a value and report changes.
// A finger pressed or dragged on a Slider sets its value from the x across its width, as Unity's does.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable, IPointerDownHandler, IDragHandler
    {
        public class SliderEvent : UnityEvent<float> { }

        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0f;
        public float maxValue = 1f;
        float m_Value;

        /// <summary>Clamped to [minValue, maxValue]; a change invokes onValueChanged.</summary>
        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (m_Value == v) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }

        public void OnPointerDown(PointerEventData e) { OnDrag(e); }

        public void OnDrag(PointerEventData e)
        {
            if (!IsInteractable()) return;
            var rt = (RectTransform)transform;
            float left = Camera.main.WorldToScreenPoint(rt.position).x - rt.rect.width / 2;
            value = minValue + (maxValue - minValue) * Mathf.Clamp01((e.position.x - left) / rt.rect.width);
        }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }

        public ScrollEvent onValueChanged = new ScrollEvent();
        float m_Value;
        float m_Size = 0.2f;

        /// <summary>Handle size, clamped to [0, 1].</summary>
        public float size
        {
            get { return m_Size; }
            set { m_Size = Mathf.Clamp01(value); }
        }

        /// <summary>Clamped to [0, 1]; a change invokes onValueChanged.</summary>
        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp01(value);
                if (m_Value == v) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
