// Stand-in of UnityEngine.Renderer and ParticleSystem: not the real thing; nothing is drawn. A Renderer
// holds its materials (one blank material unless the view gives some); a ParticleSystem records Play.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials;

        /// <summary>This renderer's own materials.</summary>
        public Material[] materials
        {
            get { if (m_Materials == null) m_Materials = new[] { new Material { name = name } }; return m_Materials; }
            set { m_Materials = value; }
        }
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
    }
}
