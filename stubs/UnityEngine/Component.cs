// Stand-in of UnityEngine.Component and Behaviour: not the real thing. A component lives on one
// GameObject and forwards the usual lookups to it; Behaviour adds the enabled flag (OnEnable/OnDisable).
using System;

namespace UnityEngine
{
    public partial class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        /// <summary>
        /// Unity reports a tag that is not defined as an error; this stub only compares the
        /// strings, so an unknown tag quietly gives false.
        /// </summary>
        public bool CompareTag(string t) { return go.tag == t; }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (go != null && go.inWorld && go.activeInHierarchy) World.EnabledChanged(this, value);
            }
        }
        public bool isActiveAndEnabled { get { return enabledFlag && go != null && go.activeInHierarchy; } }
    }
}

namespace UnityEngine
{
    /// <summary>A listener that a view wired (onClick=Type.Method); Instantiate wires it again on the copy.</summary>
    internal class ViewCall
    {
        internal string eventName;
        internal Component target;
        internal System.Reflection.MethodInfo method;
    }

    public partial class Component
    {
        internal System.Collections.Generic.List<ViewCall> viewCalls;
    }
}
