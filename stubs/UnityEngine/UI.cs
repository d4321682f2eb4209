// Stand-in of the Unity engine: the UI components and events the scripts use. Nothing is drawn;
// the host reads their state.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> mListeners = new List<UnityAction>();

        public void AddListener(UnityAction _call)
        {
            mListeners.Add(_call);
        }

        public void Invoke()
        {
            foreach (UnityAction _call in mListeners.ToArray())
            {
                _call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public FontStyle fontStyle;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float mFillAmount = 1f;

        public float fillAmount
        {
            get { return mFillAmount; }
            set { mFillAmount = Mathf.Clamp01(value); }
        }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        /// <summary>
        /// A plain field here: onClick.Invoke runs its listeners whatever its value, while a Unity
        /// Button that is not interactable does not raise onClick when clicked.
        /// </summary>
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine
{
    public enum FontStyle
    {
        Normal,
        Bold
    }
}
