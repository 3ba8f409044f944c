// Stand-in of UnityEngine.UI.InputField: not the real thing; holds its text. Setting text invokes
// onValueChanged; a test calls onEndEdit itself (or SubmitText) as the keyboard would.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }

        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public Text textComponent;
        string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (m_Text == v) return;
                m_Text = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(v);
            }
        }

        /// <summary>Types the text and ends the edit, as a user would.</summary>
        public void SubmitText(string value)
        {
            text = value;
            onEndEdit.Invoke(m_Text);
        }
    }
}
