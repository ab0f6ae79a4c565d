// Stand-in for UnityEngine.CharacterInfo (Unity engine): a glyph's metrics.
namespace UnityEngine
{
    public partial struct CharacterInfo
    {
        public int index;
        public int advance;
        public int glyphHeight;
        public int size;
        public FontStyle style;
    }
}
