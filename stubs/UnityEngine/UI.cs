// Stand-in for Unity's UI (UnityEngine.UI and UnityEngine.Events): graphics with a colour, images,
// texts, selectables and buttons. Button.Click() is stand-in-only: it is a tap on the button.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                listener();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Selectable : Behaviour
    {
        private Graphic graphic;

        public bool interactable = true;

        /// <summary>The Graphic set in the inspector, else the one on the same object.</summary>
        public Graphic targetGraphic
        {
            get { return graphic != null ? graphic : GetComponent<Graphic>(); }
            set { graphic = value; }
        }

        public Image image
        {
            get { return targetGraphic as Image; }
            set { targetGraphic = value; }
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>Stand-in-only: a tap, which reaches the listeners only while the button is enabled, interactable and active.</summary>
        public void Click()
        {
            if (enabled && interactable && gameObject.activeInHierarchy)
            {
                onClick.Invoke();
            }
        }
    }
}
