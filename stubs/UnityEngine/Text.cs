// Stand-in of UnityEngine.UI.Text: not the real thing; holds the string and the text settings.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text = "";
        public Font font;
        public FontStyle fontStyle = FontStyle.Normal;
        public int fontSize = 14;
        public float lineSpacing = 1f;
        public bool alignByGeometry;
        public HorizontalWrapMode horizontalOverflow = HorizontalWrapMode.Wrap;
        public VerticalWrapMode verticalOverflow = VerticalWrapMode.Truncate;
        public bool supportRichText = true;
        public bool resizeTextForBestFit;
        public TextAnchor alignment = TextAnchor.UpperLeft;
    }
}
