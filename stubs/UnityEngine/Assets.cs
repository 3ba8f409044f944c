// Stand-in of Unity's asset types (Sprite, Font, Material, TextAsset): not the real
// thing. Art is a blank placeholder that only has a name; a TextAsset holds the file's text and bytes.
using System.Text;

namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>Pixel rect of the picture: 100 x 100 for a blank placeholder.</summary>
        public Rect rect = new Rect(0f, 0f, 100f, 100f);
    }

    public class Font : Object
    {
        public static Font CreateDynamicFontFromOSFont(string fontname, int size)
        {
            return new Font { name = fontname };
        }
    }

    public class Material : Object
    {
        public int renderQueue = 2000;
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }
        public TextAsset(byte[] bytes) { data = bytes ?? new byte[0]; }

        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }

        public byte[] bytes { get { return data; } }

        public override string ToString() { return text; }
    }
}
