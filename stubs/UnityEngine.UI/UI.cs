// Stand-in for Unity's UI (UnityEngine.UI): texts, images, sliders and buttons keep their state;
// nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        float fromAlpha = 1, toAlpha = 1, fadeStart, fadeDuration;
        bool unscaled;

        /// <summary>The alpha that the last cross-fade has reached by now.</summary>
        public float alpha
        {
            get
            {
                float now = unscaled ? Time.unscaledTime : Time.time;
                float t = fadeDuration <= 0 ? 1 : System.Math.Clamp((now - fadeStart) / fadeDuration, 0, 1);
                return fromAlpha + (toAlpha - fromAlpha) * t;
            }
        }

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fromAlpha = this.alpha;
            toAlpha = alpha;
            unscaled = ignoreTimeScale;
            fadeStart = ignoreTimeScale ? Time.unscaledTime : Time.time;
            fadeDuration = duration;
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public class ButtonClickedEvent : UnityEvent { }
    }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1;
        float m_Value;
        public float value { get => m_Value; set => m_Value = System.Math.Clamp(value, minValue, maxValue); }
    }
}
