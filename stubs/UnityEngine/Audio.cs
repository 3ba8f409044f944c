// Stand-in of UnityEngine.AudioSource and AudioClip: not the real thing. No sound: the source holds its
// volume and records the clip it last played (lastPlayed) and how many it played (playCount).
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public AudioClip lastPlayed;
        public int playCount;

        public void PlayOneShot(AudioClip clip) { lastPlayed = clip; playCount++; }
    }
}
