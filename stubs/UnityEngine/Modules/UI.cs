// Stand-in for UnityEngine.UI (Unity engine, not rebuilt): the UI components the game uses; they keep their values, nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public Image image => GetComponent<Image>(); // the target graphic sits on the same object

        public void Select() { } // no event system: nothing else to mark
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        bool on = true;
        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(on);
            }
        }
    }

    public class Slider : Selectable
    {
        float current, max = 1f;

        public float maxValue
        {
            get => max;
            set { max = value; current = Math.Min(current, max); }
        }

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0f, max);
        }
    }

    public class Scrollbar : Selectable
    {
        float current;
        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                value = Math.Clamp(value, 0f, 1f);
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(current);
            }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public UnityEvent<Vector2> onValueChanged { get; } = new UnityEvent<Vector2>();
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
        }

        // a new dropdown holds three options, as one made from Unity's UI menu
        public List<OptionData> options { get; } = new List<OptionData>
        {
            new OptionData { text = "Option A" }, new OptionData { text = "Option B" }, new OptionData { text = "Option C" }
        };

        public int value { get; set; }
    }

    public class VerticalLayoutGroup : MonoBehaviour
    {
    }
}
