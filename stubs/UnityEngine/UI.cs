// Stand-in for the Unity engine: events and the UI components the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var l in listeners.ToList()) l();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg)
        {
            foreach (var l in listeners.ToList()) l(arg);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        /// <summary>A press, as a touch on it: nothing happens while it is not interactable.</summary>
        public void Press()
        {
            if (interactable && enabled && gameObject.activeInHierarchy) onClick.Invoke();
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
            public Sprite image { get; set; }

            public OptionData(string text)
            {
                this.text = text;
            }

            public OptionData(string text, Sprite image) : this(text)
            {
                this.image = image;
            }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        int current;

        public List<OptionData> options { get; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; } = new DropdownEvent();

        // Setting it fires onValueChanged when it changes, as in Unity.
        public int value
        {
            get => current;
            set
            {
                int v = options.Count == 0 ? value : Math.Clamp(value, 0, options.Count - 1);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }

        public void AddOptions(List<string> texts) => options.AddRange(texts.Select(t => new OptionData(t)));
        public void AddOptions(List<OptionData> data) => options.AddRange(data);
    }

    /// <summary>
    /// There are no minValue or maxValue here: the range is fixed at 0 to 1, which is only Unity's
    /// default.
    /// </summary>
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        float current;

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        // Setting it fires onValueChanged when it changes, as in Unity.
        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp01(value);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }
}
