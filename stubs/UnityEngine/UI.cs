// Stand-in for the Unity engine's UI and events, not the engine: a text that logs its changes and
// a button whose click the start invokes.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Component
    {
        private string value = "";

        public string text
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                Host.Print(gameObject.name + ": text = " + value);
            }
        }
    }

    public class Button : Component
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }
}
