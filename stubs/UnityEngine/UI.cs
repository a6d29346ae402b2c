// Stand-in for Unity's UI and event types (UnityEngine.UI, UnityEngine.Events): the members that the
// game's scripts and the example call. Nothing is drawn; the example clicks a Button through onClick.

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> listeners;

        public void AddListener(UnityAction<T0> call) => listeners += call;

        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : MonoBehaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>Setting a different value invokes onValueChanged with it, as in Unity.</summary>
        public float value
        {
            get => current;
            set
            {
                if (value == current)
                {
                    return;
                }
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
