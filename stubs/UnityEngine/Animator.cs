// Stand-in of UnityEngine.Animator, AnimatorStateInfo, AnimationClip and RuntimeAnimatorController: not the
// real thing. Nothing animates: the Animator records the state it was told to play (or its default
// state) and reports how far, in loops of stateLength seconds of game time, that state has played.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>Default state, playing from the first query until Play is called (set it in the view: state="...").</summary>
        public string state = "";
        /// <summary>Seconds one loop of any state lasts.</summary>
        public float stateLength = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;

        string current;
        float startTime;

        /// <summary>Name of the state now playing.</summary>
        public string currentState { get { Begin(); return current; } }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            current = stateName;
            startTime = Time.time - normalizedTime * stateLength;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Begin();
            float len = stateLength > 0f ? stateLength : 1f;
            return new AnimatorStateInfo(current, (Time.time - startTime) / len, len);
        }

        void Begin()
        {
            if (current == null) Play(state ?? "", 0, 0f);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string stateName;
        readonly float time;
        readonly float len;

        public AnimatorStateInfo(string stateName, float normalizedTime, float length)
        {
            this.stateName = stateName; time = normalizedTime; len = length;
        }

        public bool IsName(string name) { return stateName == name; }
        public float normalizedTime { get { return time; } }
        public float length { get { return len; } }
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }
}
