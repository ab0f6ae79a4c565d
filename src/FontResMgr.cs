using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

#if UNITY_IPHONE
#endif

public class FontResMgr
{
    // 加载字体文件
    // @fontName : 字体名或资源路径
    public static Font loadFont(string fontName, int fontSize)
    {
        // 不存在返回空
        if (String.IsNullOrEmpty(fontName))
        {
            return null;
        }

        // 判断是否是系统字体
        bool bSysFont = true;
        if (fontName.Contains("/") || fontName.Contains(@"\"))
        {
            bSysFont = false;
        }

        Font font = null;
        if (!bSysFont)
        {
            font = FontLoad(fontName);
        }
        else
        {
            font = Font.CreateDynamicFontFromOSFont(fontName, fontSize);
        }

        return font;
    }

    private static Font FontLoad(string path)
    {
        if ((path != null) && Application.isPlaying)
        {
            var res = ResManager.Instance.LoadSync(path);
            if (res != null && res is Font)
            {
                return res as Font;
            }
        }

        return null;
    }

    // 计算字符串的长度
    public static float GetWidth(Text uiText, string str)
    {
        uiText.font.RequestCharactersInTexture(str, uiText.fontSize, uiText.fontStyle);
        CharacterInfo characterInfo;
        float width = 0;
        for (int i = 0; i < str.Length; i++)
        {
            uiText.font.GetCharacterInfo(str[i], out characterInfo, uiText.fontSize, uiText.fontStyle);
            width += characterInfo.advance;
        }

        return width;
    }

    // 计算字符串的长度 for TextMeshProUGUI
    public static float GetWidth(TextMeshProUGUI uiText, string str)
    {
        var textInfo = uiText.GetTextInfo(str);
        var tmpText = textInfo.textComponent;
        return tmpText.GetPreferredValues(str).x;
    }
    // 计算指定宽度要用到的高度
    public static float GetHeight(Text uiText, string str, float maxWidth)
    {
        uiText.font.RequestCharactersInTexture(str, uiText.fontSize, uiText.fontStyle);
        CharacterInfo characterInfo;
        float width = 0;
        float height = -1;
        for (int i = 0; i < str.Length; i++)
        {
            uiText.font.GetCharacterInfo(str[i], out characterInfo, uiText.fontSize, uiText.fontStyle);
            width += characterInfo.advance;
            if (height < 0)
            {
                height = characterInfo.glyphHeight;
            }

            if (width > maxWidth)
            {
                width = characterInfo.advance;
                height += characterInfo.glyphHeight;
            }
        }

        return height;
    }

    public static float GetHeight(TextMeshProUGUI uiText, string str, float maxWidth)
    {
        var textInfo = uiText.GetTextInfo(str);
        var tmpText = textInfo.textComponent;
        return tmpText.GetPreferredValues(str, maxWidth, 100000).y;
    }

    public static string GetSubStringIndex(Text uiText, string str, float maxWidth)
    {
        float width = 0;
        uiText.font.RequestCharactersInTexture(str, uiText.fontSize, uiText.fontStyle);
        CharacterInfo characterInfo;
        char[] chars = str.ToCharArray();
        int index = 0;
        foreach (var ch in chars)
        {
            uiText.font.GetCharacterInfo(ch, out characterInfo, uiText.fontSize, uiText.fontStyle);
            float nextWidth = width + characterInfo.advance;
            if (nextWidth > maxWidth)
            {
                float dv1 = Mathf.Abs(nextWidth - maxWidth);
                float dv2 = Mathf.Abs(maxWidth - width);
                if (dv1 > dv2)
                {
                    break;
                }
                else
                {
                    width = nextWidth;
                    index++;
                }

                break;
            }

            width += characterInfo.advance;
            index++;
        }

        return str.Substring(0, index);
    }

    // 获取字符串在指定宽度下容纳不下的剩余部分
    public static string GetSubString(Text uiText, string str, float maxWidth)
    {
        float width = 0;
        uiText.font.RequestCharactersInTexture(str, uiText.fontSize, uiText.fontStyle);
        CharacterInfo characterInfo;
        char[] chars = str.ToCharArray();
        int index = 0;
        foreach (var ch in chars)
        {
            uiText.font.GetCharacterInfo(ch, out characterInfo, uiText.fontSize, uiText.fontStyle);
            float nextWidth = width + characterInfo.advance;
            if (nextWidth > maxWidth)
            {
                float dv1 = Mathf.Abs(nextWidth - maxWidth);
                float dv2 = Mathf.Abs(maxWidth - width);
                if (dv1 > dv2)
                {
                    break;
                }
                else
                {
                    width = nextWidth;
                    index++;
                }

                break;
            }

            width += characterInfo.advance;
            index++;
        }

        return str.Substring(index, str.Length - index);
    }
}
