using System.Collections.Generic;
using System.IO;
using System.Linq;
using MyRichText;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Rich text: markup parsed into items, laid out in lines, serialised back, and revealed over time.
// With no font asset, a character at size 20 is 10 wide and 20 high.
public class RichTextTests
{
    static RichText NewRichText(float width)
    {
        var rt = new GameObject("rich").AddComponent<RectTransform>();
        rt.sizeDelta = new Vector2(width, 100);
        return rt.gameObject.AddComponent<RichText>();
    }

    static List<Text> Texts(RichText rich)
    {
        return rich.GetComponentsInChildren<Text>().ToList();
    }

    const string Markup = "ab<richText size=\"40\" color=\"255,0,0,255\" linkId=\"7\" linkContext=\"shop\">LINK</richText>\n<richImage scale=\"2\">icon/a</richImage>cd";

    [Fact]
    public void MarkupBecomesItemsLaidOutInLinesWithinTheWidth()
    {
        EngineHost.Reset();
        var rich = NewRichText(200);
        rich.setText(Markup);
        var items = rich.GetRichItemList().ToList();
        Assert.Equal(new[] { RichItemType.RICH_ITEM_TEXT, RichItemType.RICH_ITEM_TEXT, RichItemType.RICH_ITEM_NEWLINE, RichItemType.RICH_ITEM_IMAGE, RichItemType.RICH_ITEM_TEXT },
            items.Select(i => i.Type));
        var link = (RichItemText)items[1];
        Assert.Equal(("LINK", 40f, 7, "shop"), (link.Text, link.FontSize, link.LinkId, link.LinkContext));
        Assert.Equal(new Color(1, 0, 0, 1), link.FontColor);
        Assert.Equal(2f, ((RichItemImage)items[3]).Scale);

        EngineHost.RunFrames(1);
        Assert.Equal("abLINKcd", rich.Content);
        // Line 1 is 20 + 80 wide and 40 high, line 2 holds "cd"; lines stack upwards 5 apart.
        var texts = Texts(rich);
        Assert.Equal(new[] { "ab", "LINK", "cd" }, texts.Select(t => t.text));
        Assert.Equal(new Vector2(0, 25), texts[0].rectTransform.anchoredPosition);
        Assert.Equal(new Vector2(20, 25), texts[1].rectTransform.anchoredPosition);
        Assert.Equal(new Vector2(0, 0), texts[2].rectTransform.anchoredPosition);
        Assert.Equal(new Vector2(200, 65), rich.GetComponent<RectTransform>().rect.size);

        // 30 characters (300 wide) split at the width: 20 on the first line, 10 on the next.
        rich.setText(new string('x', 30));
        EngineHost.RunFrames(1);
        Assert.Equal(new[] { 20, 10 }, Texts(rich).Select(t => t.text.Length));

        // A run whose wide first character does not fit the 15 left on the line starts the next
        // line and wraps there at the width again.
        var narrow = NewRichText(95);
        narrow.setText("abcdefgh<richText>中aaaaaaaaa</richText>");
        EngineHost.RunFrames(1);
        Assert.Equal(new[] { "abcdefgh", "中aaaaaaa", "aa" }, Texts(narrow).Select(t => t.text));
    }

    [Fact]
    public void AppendingAndDeletingFromEitherEndKeepsTheLayout()
    {
        EngineHost.Reset();
        var rich = NewRichText(100);
        // Text added right after the component wakes starts on line 1.
        rich.addText("ab");
        EngineHost.RunFrames(1);
        Assert.Equal(20f, rich.GetComponent<RectTransform>().rect.size.y);
        rich.setText("abcdefgh");
        EngineHost.RunFrames(1);
        rich.addText("ijkl");
        EngineHost.RunFrames(1);
        // The free 20 on line 1 takes "ij", "kl" starts line 2.
        Assert.Equal(new[] { "abcdefgh", "ij", "kl" }, Texts(rich).Select(t => t.text));
        Assert.Equal("abcdefghijkl", rich.Content);

        rich.deleteFront();
        rich.deleteBack();
        EngineHost.RunFrames(1);
        Assert.Equal("bcdefghijk", rich.Content);
        rich.deleteBack();
        EngineHost.RunFrames(1);
        Assert.Equal("bcdefghij", rich.Content);
        Assert.Equal(20f, rich.GetComponent<RectTransform>().rect.size.y);

        // A "One" item goes as a whole.
        rich.addText("<richText One=\"True\">XYZ</richText>");
        EngineHost.RunFrames(1);
        rich.deleteBack();
        EngineHost.RunFrames(1);
        Assert.Equal("bcdefghij", rich.Content);
    }

    [Fact]
    public void SerialisedMarkupReadsBackIntoTheSameItems()
    {
        EngineHost.Reset();
        var rich = NewRichText(200);
        rich.setText("<richText size=\"30\" style=\"Bold\" color=\"0,128,255,255\" outlineColor=\"10,20,30,255\" gradientTopColor=\"255,255,255,255\" gradientBottomColor=\"0,0,0,255\" underLineColor=\"1,2,3,255\">Hi</richText>you");
        EngineHost.RunFrames(1);
        var again = NewRichText(200);
        again.setText(rich.Text);
        var items = again.GetRichItemList().Cast<RichItemText>().ToList();
        EngineHost.RunFrames(1);
        Assert.Equal(rich.Text, again.Text);
        Assert.Equal("Hiyou", again.Content);
        Assert.Equal((30f, FontStyle.Bold), (items[0].FontSize, items[0].FontStyle));
        Assert.Equal(new Color(0, 128 / 255f, 1, 1), items[0].FontColor);
        Assert.True(items[0].OutLine && items[0].Gradient && items[0].UnderLine);
        Assert.Equal(new Color(1 / 255f, 2 / 255f, 3 / 255f, 1), items[0].UnderLineColor);
        // The run got an outline, a gradient and an underline as wide as its text.
        var hi = Texts(again)[0];
        Assert.NotNull(hi.GetComponent<Outline>());
        Assert.NotNull(hi.GetComponent<RichTextGradient>());
        Assert.Equal(new Vector2(30, 1), hi.transform.Find("UnderLine").GetComponent<RectTransform>().sizeDelta);

        // A styled run broken by a newline keeps its size on both lines when read back.
        rich.setText("<richText size=\"30\">a\nb</richText>");
        EngineHost.RunFrames(1);
        again.setText(rich.Text);
        EngineHost.RunFrames(1);
        Assert.Equal(new[] { 30, 30 }, Texts(again).Select(t => t.fontSize));
    }

    [Fact]
    public void ClickingALinkCallsTheLinkCallback()
    {
        EngineHost.Reset();
        var rich = NewRichText(200);
        var clicks = new List<string>();
        rich.OnLinkClick = (id, context) => clicks.Add(id + ":" + context);
        rich.setText(Markup);
        EngineHost.RunFrames(1);
        foreach (var t in Texts(rich))
            ExecuteEvents.Execute(t.gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler);
        Assert.Equal(new[] { "7:shop" }, clicks);
    }

    [Fact]
    public void TypewriterRevealsTheTextOverTime()
    {
        EngineHost.Reset();
        var rich = NewRichText(200);
        rich.UseSubtitle = true;
        rich.SubtitleStepTime = 0.1f;
        rich.setText("abc");
        EngineHost.RunFrames(1);
        var text = Texts(rich)[0];
        Assert.Equal("<color=#00000000>abc</color>", text.text);
        Assert.Equal(30f, text.preferredWidth);
        // One more character each 0.1 s (6 frames).
        var seen = new List<string>();
        for (int i = 0; i < 30; i++)
        {
            EngineHost.RunFrames(1);
            if (seen.Count == 0 || seen[seen.Count - 1] != text.text) seen.Add(text.text);
            if (i == 3) Assert.Equal("a", text.text);
        }
        Assert.Equal(new[] { "a", "ab", "abc" }, seen);

        // Text added meanwhile finishes the running reveal first.
        rich.setText("xyz");
        rich.addText("!");
        EngineHost.RunFrames(1);
        Assert.Equal("xyz!", rich.Content);

        // An image still waiting for its turn shows once the reveal is turned off.
        string data = Directory.CreateTempSubdirectory("richtext_").FullName;
        Directory.CreateDirectory(Path.Combine(data, "Resources", "icon"));
        File.WriteAllBytes(Path.Combine(data, "Resources", "icon", "star.png"), new byte[0]);
        EngineHost.SetPaths(data, Path.Combine(data, "persistent"));
        rich.setText("abc<richImage>icon/star</richImage>");
        EngineHost.RunFrames(1);
        var star = rich.GetComponentsInChildren<Image>(true).Single().gameObject;
        Assert.False(star.activeSelf);
        rich.UseSubtitle = false;
        Assert.True(star.activeSelf);
    }

    // Two characters of a Text as the mesh arrives: a quad (4 vertices, 2 triangles) each, 10 wide.
    static VertexHelper TwoQuads()
    {
        var vh = new VertexHelper();
        for (int q = 0; q < 2; q++)
        {
            var quad = new UIVertex[4];
            for (int k = 0; k < 4; k++)
            {
                quad[k].position = new Vector3(q * 10 + (k == 1 || k == 2 ? 10 : 0), k < 2 ? 20 : 0, 0);
                quad[k].color = new Color32(255, 255, 255, 255);
            }
            vh.AddUIVertexQuad(quad);
        }
        return vh;
    }

    [Fact]
    public void TextSpacingAndGradientChangeTheVerticesTheyAreGiven()
    {
        EngineHost.Reset();
        var go = new GameObject("label");
        go.AddComponent<RectTransform>();
        go.AddComponent<Text>().text = "ab";
        var spacing = go.AddComponent<TextSpacing>();
        spacing._textSpacing = 3;
        var vh = TwoQuads();
        spacing.ModifyMesh(vh);
        var v = new UIVertex();
        vh.PopulateUIVertex(ref v, 1);
        Assert.Equal(10f, v.position.x);
        for (int i = 4; i < 8; i++)
        {
            vh.PopulateUIVertex(ref v, i);
            Assert.Equal(i == 5 || i == 6 ? 23f : 13f, v.position.x);
        }

        var gradient = go.AddComponent<RichTextGradient>();
        gradient.topColor = new Color32(255, 0, 0, 255);
        gradient.bottomColor = new Color32(0, 0, 255, 255);
        gradient.MultiLine = false;
        vh = TwoQuads();
        gradient.ModifyMesh(vh);
        vh.PopulateUIVertex(ref v, 0);
        Assert.Equal(new Color32(255, 0, 0, 255), v.color);
        vh.PopulateUIVertex(ref v, 3);
        Assert.Equal(new Color32(0, 0, 255, 255), v.color);
    }
}
