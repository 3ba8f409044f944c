// Stand-in of UnityEngine.Time: not the real thing. Advanced only by Engine.Step.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        /// <summary>
        /// Internal here; public in Unity.
        /// </summary>
        internal static int frameCount { get; set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Reset() { deltaTime = time = 0f; frameCount = 0; timeScale = 1f; }
        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }
}
