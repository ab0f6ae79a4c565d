// Stand-in for UnityEngine.Font (Unity engine): a font with plain metrics and no glyph images: a character is as
// high as the font size and half as wide below U+0080, as wide at or above it.
namespace UnityEngine
{
    public partial class Font : Object
    {
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font { name = fontname };

        public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0, FontStyle style = FontStyle.Normal)
        {
            info = new CharacterInfo { index = ch, size = size, style = style, glyphHeight = size, advance = ch < 0x80 ? (size + 1) / 2 : size };
            return true;
        }
    }
}
