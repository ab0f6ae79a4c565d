using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// UI widgets driven by pointer events the way the EventSystem sends them.
public class UITests
{
    static RectTransform NewRect(string name, Transform parent, Vector2 size)
    {
        var rt = new GameObject(name).AddComponent<RectTransform>();
        if (parent != null) rt.SetParent(parent, false);
        rt.sizeDelta = size;
        return rt;
    }

    static PointerEventData Pointer(Vector2 position)
    {
        return new PointerEventData(EventSystem.current) { position = position, pressPosition = position };
    }

    static void Drag(GameObject target, Vector2 from, Vector2 to)
    {
        EngineHost.SetMouse(from);
        ExecuteEvents.Execute(target, Pointer(from), ExecuteEvents.beginDragHandler);
        EngineHost.SetMouse(to);
        ExecuteEvents.Execute(target, Pointer(to), ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(target, Pointer(to), ExecuteEvents.endDragHandler);
    }

    // A 300 wide viewport, content and pages; SelectScrollView places the pages 310 apart.
    static ScrollRect NewPagedScroll(int pages)
    {
        var root = NewRect("scroll", null, new Vector2(300, 100));
        var sr = root.gameObject.AddComponent<ScrollRect>();
        sr.movementType = ScrollRect.MovementType.Unrestricted;
        sr.viewport = NewRect("viewport", root, new Vector2(300, 100));
        sr.content = NewRect("content", sr.viewport, new Vector2(300, 100));
        sr.content.anchoredPosition = new Vector2(-150, 0);
        for (int i = 0; i < pages; i++) NewRect("page" + i, sr.content, new Vector2(300, 100));
        return sr;
    }

    [Fact]
    public void SelectScrollViewSnapsToTheNearestPageAfterADragAndReportsIt()
    {
        EngineHost.Reset();
        var sr = NewPagedScroll(3);
        var view = sr.gameObject.AddComponent<SelectScrollView>();
        var reported = new List<int>();
        view.OnEndCallBack = reported.Add;
        EngineHost.RunFrames(1);
        Assert.Equal(Vector2.zero, sr.content.anchoredPosition);
        Assert.Equal(new Vector2(620 + 3, 0), sr.content.GetChild(2).GetComponent<RectTransform>().anchoredPosition);

        // Dragged 200 to the left: page 1 is nearest, and the content eases onto it in 0.2 s.
        Drag(sr.gameObject, new Vector2(100, 0), new Vector2(-100, 0));
        Assert.Equal(-200, sr.content.anchoredPosition.x, 3);
        Assert.Equal(new[] { 1 }, reported);
        EngineHost.RunFrames(3);
        Assert.InRange(sr.content.anchoredPosition.x, -309, -201);
        EngineHost.RunFrames(20);
        Assert.Equal(-310, sr.content.anchoredPosition.x, 3);
        Assert.Equal(1, view.curIndex);

        // A quick short flick to the right steps back one page even though page 1 stays nearest.
        view.needSlider = true;
        Drag(sr.gameObject, new Vector2(0, 0), new Vector2(40, 0));
        Assert.Equal(new[] { 1, 0 }, reported);
        EngineHost.RunFrames(20);
        Assert.Equal(0, sr.content.anchoredPosition.x, 3);
        Assert.Equal(0, view.curIndex);
    }
}
