// Stand-in of UnityEngine.MonoBehaviour: not the real thing. Scripts derive from it; World calls their
// Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy by reflection; coroutines and Invoke run
// on the frames that Engine.Step advances.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, routine); }
        public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, routine); }
        public void StopAllCoroutines() { Coroutines.StopAll(this); }
    }
}
