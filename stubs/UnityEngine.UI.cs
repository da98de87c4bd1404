// A plain stand-in for Unity's events, event system and UI, and the UI Extensions package (the
// host, which can't be had here): only the members that the scripts and example/ call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call)
        {
            calls += call;
        }

        public void Invoke(T0 arg0)
        {
            calls?.Invoke(arg0);
        }
    }

    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }

    public interface ISubmitHandler
    {
        void OnSubmit(BaseEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Selectable : MonoBehaviour
    {
    }

    public class InputField : Selectable
    {
        /// <summary>
        /// Setting text here fires no event, unlike Unity's InputField, which invokes
        /// onValueChanged on a text change and handles submit itself.
        /// </summary>
        public string text = "";
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerEnter(PointerEventData eventData)
        {
        }

        /// <summary>Invokes onClick only while the button is active in the hierarchy.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (gameObject.activeInHierarchy)
            {
                onClick.Invoke();
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        int m_Value;

        /// <summary>Setting a new value invokes onValueChanged.</summary>
        public int value
        {
            get => m_Value;
            set
            {
                // Unity clamps the new value into the options' range and ignores it when there are
                // no options; this stub keeps any number.
                if (value != m_Value)
                {
                    m_Value = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public void AddOptions(List<string> options)
        {
            foreach (string option in options)
            {
                this.options.Add(new OptionData { text = option });
            }
        }
    }
}

namespace UnityEngine.UI.Extensions
{
    public class AutoCompleteComboBox : MonoBehaviour
    {
    }
}
