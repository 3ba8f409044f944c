using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 声音
    /// Plays sounds on one persistent "[musicNode]" AudioSource. The sound volume is 0 (off) or 1
    /// (on), kept in local storage, 1 at first.
    /// </summary>
    public class gdk_music
    {
        private static gdk_music _instance;
        private static string SOUND_VOLUME = "soundVolume";
        private AudioSource audioSource;

        public static gdk_music Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new gdk_music();
                }
                return _instance;
            }
        }

        private AudioSource getAudioSource()
        {
            // Remade when missing, e.g. after the engine cleared the world.
            if (audioSource == null)
            {
                GameObject go = new GameObject("[musicNode]");
                GameObject.DontDestroyOnLoad(go);
                audioSource = go.AddComponent<AudioSource>();
            }
            return audioSource;
        }

        //获取音效音量
        public float GetSoundVolume()
        {
            if (gdk_localStorage.hasKey(SOUND_VOLUME))
            {
                return gdk_localStorage.getFloat(SOUND_VOLUME);
            }
            return 1;
        }

        //修改音效音量
        public void ChangeSoundVolume(float volume)
        {
            gdk_localStorage.setFloat(SOUND_VOLUME, volume);
            getAudioSource().volume = volume;
        }

        //播放音效 Resources 下的路径
        public void PlaySound(string path)
        {
            float volume = GetSoundVolume();
            if (volume <= 0)
            {
                return;
            }
            AudioClip clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
            if (clip == null)
            {
                return;
            }
            AudioSource source = getAudioSource();
            source.volume = volume;
            source.PlayOneShot(clip);
        }
    }
}
