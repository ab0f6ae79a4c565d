using System.Collections.Generic;
using System.IO;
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

        // Set from code, the content eases onto page 2 the same way.
        view.SetIndex(2, false);
        EngineHost.RunFrames(20);
        Assert.Equal(-620, sr.content.anchoredPosition.x, 3);

        // After a flick back to page 1, a forced re-init lays the pages out again from page 0.
        Drag(sr.gameObject, new Vector2(0, 0), new Vector2(40, 0));
        EngineHost.RunFrames(20);
        Assert.Equal(-310, sr.content.anchoredPosition.x, 3);
        view.ForceInitUI();
        Assert.Equal(0, sr.content.anchoredPosition.x, 3);
    }

    // A 100 x 100 button at the origin; with no UI camera, screen points are world points.
    static ClickLongPressListener NewButton(List<string> log)
    {
        // GameMain clears the one-click-a-frame block each frame; no GameMain runs here.
        ClickLongPressListener.ClickUpdate();
        var rt = NewRect("button", null, new Vector2(100, 100));
        var l = rt.gameObject.AddComponent<ClickLongPressListener>();
        l.onClick = p => log.Add("click");
        l.onLongpress = p => log.Add("longpress");
        l.onLongPressClick = p => log.Add("longpressclick");
        l.onBeginDrag = p => log.Add("begindrag");
        l.onEndDrag = p => log.Add("enddrag");
        l.onBeginGesture = (g, p, deg) => log.Add(g + "@" + Mathf.RoundToInt(deg));
        l.onUp = p => log.Add("up");
        EngineHost.RunFrames(1);
        return l;
    }

    static void Press(GameObject go, Vector2 at)
    {
        EngineHost.SetMouse(at, 0, true);
        ExecuteEvents.Execute(go, Pointer(at), ExecuteEvents.pointerDownHandler);
    }

    [Fact]
    public void ClickLongPressListenerTellsAClickALongPressAndASwipeApart()
    {
        EngineHost.Reset();
        var log = new List<string>();
        var l = NewButton(log);

        Press(l.gameObject, new Vector2(10, 10));
        EngineHost.RunFrames(2);
        EngineHost.SetMouse(new Vector2(12, 10), 0, false);
        EngineHost.RunFrames(1);
        Assert.Equal(new[] { "up", "click" }, log);

        // Until ClickUpdate runs, a click anywhere is blocked.
        log.Clear();
        Press(l.gameObject, new Vector2(10, 10));
        EngineHost.RunFrames(1);
        EngineHost.SetMouse(new Vector2(10, 10), 0, false);
        EngineHost.RunFrames(1);
        Assert.Equal(new[] { "up" }, log);
        ClickLongPressListener.ClickUpdate();

        // Held past pressTime (0.2 s): a long press, and on release a long-press click instead of a click.
        log.Clear();
        Press(l.gameObject, new Vector2(10, 10));
        EngineHost.RunFrames(15);
        EngineHost.SetMouse(new Vector2(10, 10), 0, false);
        EngineHost.RunFrames(1);
        Assert.Equal(new[] { "longpress", "up", "longpressclick" }, log);

        // Moved 60 up and right: a drag past the 20 px threshold, then a gesture past 50 px.
        log.Clear();
        Press(l.gameObject, new Vector2(0, 0));
        EngineHost.SetMouse(new Vector2(30, 30), 0, true);
        EngineHost.RunFrames(1);
        EngineHost.SetMouse(new Vector2(60, 60), 0, true);
        EngineHost.RunFrames(1);
        EngineHost.SetMouse(new Vector2(60, 60), 0, false);
        EngineHost.RunFrames(1);
        Assert.Equal(new[] { "begindrag", "RightUp@45", "up", "enddrag" }, log);

        // On a touch screen, a second finger taps while the first rests elsewhere: the press follows the tapping finger.
        log.Clear();
        EngineHost.TouchSupported = true;
        EngineHost.SetTouches(new Touch { fingerId = 0, position = new Vector2(300, 300), phase = TouchPhase.Stationary },
            new Touch { fingerId = 1, position = new Vector2(10, 10), phase = TouchPhase.Began });
        var down = Pointer(new Vector2(10, 10));
        down.pointerId = 1;
        ExecuteEvents.Execute(l.gameObject, down, ExecuteEvents.pointerDownHandler);
        EngineHost.RunFrames(1);
        EngineHost.SetTouches(new Touch { fingerId = 0, position = new Vector2(300, 300), phase = TouchPhase.Stationary },
            new Touch { fingerId = 1, position = new Vector2(10, 10), phase = TouchPhase.Ended });
        EngineHost.RunFrames(1);
        EngineHost.TouchSupported = false;
        Assert.Equal(new[] { "up", "click" }, log);

        // A ClickBtnLimit hooks onUp when onClick is taken: a drag released still ends as a drag, then the button rests.
        log.Clear();
        ClickLongPressListener.ClickUpdate();
        l.onUp = null;
        l.gameObject.AddComponent<ClickBtnLimit>();
        EngineHost.RunFrames(1);
        Press(l.gameObject, new Vector2(0, 0));
        EngineHost.SetMouse(new Vector2(30, 30), 0, true);
        EngineHost.RunFrames(1);
        EngineHost.SetMouse(new Vector2(30, 30), 0, false);
        EngineHost.RunFrames(1);
        Assert.Equal(new[] { "begindrag", "enddrag" }, log);
        Assert.False(l.enabled);
    }

    [Fact]
    public void MainSelectBoxComMovesTheChosenButtonUpWhileTheListIsCollapsed()
    {
        EngineHost.Reset();
        var root = NewRect("selectBox", null, new Vector2(100, 100));
        root.gameObject.SetActive(false);
        root.gameObject.AddComponent<Image>();
        var box = root.gameObject.AddComponent<MainSelectBoxCom>();
        box.mMask = root.gameObject.AddComponent<ClickLongPressListener>();
        box.mArrow = NewRect("arrow", root, new Vector2(10, 10));
        box.mCurNode = NewRect("cur", root, new Vector2(100, 30));
        box.mUnSelected = NewRect("list", root, new Vector2(100, 90));
        box.mUnSelected.gameObject.AddComponent<CanvasGroup>();
        box.mBtnList = new List<GameObject>();
        for (int i = 0; i < 3; i++) box.mBtnList.Add(NewRect("btn" + i, box.mUnSelected, new Vector2(100, 30)).gameObject);
        root.gameObject.SetActive(true);

        // The list is collapsed to zero height: the buttons moved in and out of it keep their size.
        box.InitSelectIndex(1);
        Assert.Equal(box.mCurNode, box.mBtnList[1].transform.parent);
        Assert.Equal(Vector3.one, box.mBtnList[0].transform.localScale);
        Assert.Equal(Vector3.one, box.mBtnList[1].transform.localScale);
        box.ShowSelectBox(2);
        Assert.Equal(box.mCurNode, box.mBtnList[2].transform.parent);
        Assert.Equal(Vector3.one, box.mBtnList[1].transform.localScale);
        Assert.Equal(Vector3.one, box.mBtnList[2].transform.localScale);
    }

    [Fact]
    public void GuideClickRunsItsActionOnTheFirstClickOnly()
    {
        EngineHost.Reset();
        var log = new List<string>();
        var l = NewButton(log);
        l.gameObject.AddComponent<GuideClick>().action = () => log.Add("guide");
        for (int i = 0; i < 2; i++)
        {
            ClickLongPressListener.ClickUpdate();
            Press(l.gameObject, new Vector2(10, 10));
            EngineHost.RunFrames(1);
            EngineHost.SetMouse(new Vector2(10, 10), 0, false);
            EngineHost.RunFrames(1);
        }
        Assert.Equal(new[] { "up", "click", "guide", "up", "click" }, log);
    }

    [Fact]
    public void PressEffectsPlayOnPressAndRestoreOnRelease()
    {
        EngineHost.Reset();
        var l = NewButton(new List<string>());
        Object.Destroy(l);
        EngineHost.RunFrames(1);
        var go = l.gameObject;
        go.AddComponent<Scaling>();
        var image = go.AddComponent<Image>();
        image.material = new Material();
        image.material.SetFloat("_ShowGray", 0);
        image.material.SetFloat("_Rate", 0.1f);
        var shared = image.material;
        go.AddComponent<ColorContrast>();
        l = go.AddComponent<ClickLongPressListener>();
        // Enabling eases a leftover _Rate back to 0 on the graphic's own copy of the material.
        EngineHost.RunFrames(10);
        Assert.NotSame(shared, image.material);
        Assert.Equal(0f, image.material.GetFloat("_Rate"));

        // A press dims from 0 too.
        Press(go, new Vector2(0, 0));
        EngineHost.RunFrames(10);
        Assert.Equal(0.95f, go.transform.localScale.x, 3);
        Assert.Equal(0.35f, image.material.GetFloat("_Rate"), 3);
        EngineHost.SetMouse(new Vector2(0, 0), 0, false);
        EngineHost.RunFrames(10);
        Assert.Equal(1f, go.transform.localScale.x, 3);
        Assert.Equal(0f, image.material.GetFloat("_Rate"), 3);
        Assert.Equal(0.1f, shared.GetFloat("_Rate"), 3);

        // Not interactable: grey, and presses change nothing.
        l.interactable = false;
        Assert.Equal(1f, image.material.GetFloat("_ShowGray"));
        Press(go, new Vector2(0, 0));
        EngineHost.RunFrames(10);
        Assert.Equal(1f, go.transform.localScale.x, 3);
        EngineHost.SetMouse(new Vector2(0, 0), 0, false);
        EngineHost.RunFrames(1);
    }

    [Fact]
    public void ItemJumpAndShakeAnimateTheirItemAndStop()
    {
        EngineHost.Reset();
        var jump = new GameObject("jump").AddComponent<UIItemJump>();
        jump.m_isRandomJump = false;
        jump.m_JumpInterval = 0.1f;
        jump.m_firstJumpDelay = 0.1f;
        jump.transform.localPosition = new Vector3(5, 100, 0);
        var shake = new GameObject("shake").AddComponent<UIItemShake>();
        shake.mIsAutoShake = false;
        shake.CalShake();

        // Shake: up by mShakeWeight (8) in 0.1 s, back in 0.1 s, then it stays. Jump: up 40 from its rest y,
        // stretched by up to m_JumpScaleValue (0.5) as it rises.
        float jumpTop = 0, shakeTop = 0, stretchTop = 0;
        for (int i = 0; i < 60; i++)
        {
            EngineHost.RunFrames(1);
            jumpTop = Mathf.Max(jumpTop, jump.transform.localPosition.y);
            stretchTop = Mathf.Max(stretchTop, jump.transform.localScale.y);
            shakeTop = Mathf.Max(shakeTop, shake.transform.localPosition.y);
        }
        Assert.Equal(8f, shakeTop, 2);
        Assert.Equal(0f, shake.transform.localPosition.y, 3);
        Assert.Equal(140f, jumpTop, 1);
        Assert.Equal(1.5f, stretchTop, 3);
        EngineHost.RunFrames(200);
        Object.Destroy(jump.gameObject);
        EngineHost.RunFrames(1);
        Assert.Equal(new Vector3(5, 100, 0), jump.transform.localPosition);
        Assert.Equal(Vector3.one, jump.transform.localScale);

        // Auto shake, the default, starts a shake every 7.5 s (between its 5 and 10 s): two shakes in 10 s.
        var auto = new GameObject("auto").AddComponent<UIItemShake>();
        int shakes = 0;
        bool raised = false;
        for (int i = 0; i < 600; i++)
        {
            EngineHost.RunFrames(1);
            if (auto.transform.localPosition.y > 0 && !raised) shakes++;
            raised = auto.transform.localPosition.y > 0;
        }
        Assert.Equal(2, shakes);
    }

    [Fact]
    public void BackgroundGyroscopeFollowsTheTiltOfTheDevice()
    {
        EngineHost.Reset();
        EngineHost.SetGyroscope(new Vector3(0.5f, -0.5f, -0.7f));
        var background = new GameObject("bg").AddComponent<BackgroundGyroscope>();

        EngineHost.RunFrames(1);
        Assert.Equal(new Vector3(35, -35, 0), background.transform.localPosition);
    }

    [Fact]
    public void TouchScaleTurnsOnceToTheEdgeTheDeviceIsHeldTowards()
    {
        EngineHost.Reset();
        var map = new GameObject("map").AddComponent<TouchScale>();
        var turns = new List<float>();
        TouchScale.rotateCallback = turns.Add;
        // Held tilted for ten frames, so each frame asks for the same turn while it waits out its 0.4 s delay.
        for (int i = 0; i < 10; i++)
        {
            map.DoRotate(90);
            EngineHost.RunFrames(1);
        }
        EngineHost.RunFrames(60);
        TouchScale.rotateCallback = null;
        Assert.Equal(new[] { 90f }, turns);
        Assert.Equal(90, map.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void UIImageMoveLoopsTwoImagesMovingUp()
    {
        EngineHost.Reset();
        var root = NewRect("sky", null, new Vector2(100, 100));
        root.gameObject.SetActive(false);
        var move = root.gameObject.AddComponent<UIImageMove>();
        move.moveDir = UIImageMove.MoveDirection.Up;
        move.speed = 100;
        move.uiOnes = NewRect("one", root, new Vector2(100, 100));
        move.uiScens = NewRect("two", root, new Vector2(100, 100));
        move.uiScens.localPosition = new Vector3(0, -100, 0);
        root.gameObject.SetActive(true);
        // Three seconds at 100 a second: each image that passes the top goes back below the other.
        EngineHost.RunFrames(180);
        Assert.InRange(move.uiOnes.localPosition.y, -101, 101);
        Assert.InRange(move.uiScens.localPosition.y, -101, 101);
    }

    [Fact]
    public void UINodeKeepsEachKeysListenersWithItsKey()
    {
        EngineHost.Reset();
        var node = new GameObject("node").AddComponent<UINode>();
        node.keys = new List<string>();
        node.values = new List<bool>();
        node.listenerValues = new List<string>();
        node.SetValue("a", true);
        node.SetValue("b", true);
        Assert.True(node.SetListenerValue("a", "x", true));
        Assert.True(node.SetListenerValue("b", "y", true));
        node.RemoveKeyValue("a", true);
        Assert.True(node.GetListenerValue("b", "y", out bool listening));
        Assert.True(listening);
    }

    [Fact]
    public void EventTriggerListenerForwardsPointerEventsToItsDelegates()
    {
        EngineHost.Reset();
        var go = NewRect("target", null, new Vector2(100, 100)).gameObject;
        var listener = EventTriggerListener.Get(go);
        Assert.Same(listener, EventTriggerListener.Get(go));
        var log = new List<string>();
        listener.onDown = (g, e) => log.Add("down");
        listener.onUp = (g, e) => log.Add("up");
        listener.onSingleClick = (g, e) => log.Add("single");
        listener.onClick = (g, e) => log.Add("click:" + g.name);
        listener.onDrag = (g, e) => log.Add("drag");
        EngineHost.RunFrames(1);

        ExecuteEvents.Execute(go, Pointer(new Vector2(0, 0)), ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(go, Pointer(new Vector2(3, 0)), ExecuteEvents.pointerUpHandler);
        EventTriggerListener.ExecuteClick(go);
        Assert.Equal(new[] { "down", "single", "up", "click:target" }, log);

        // Released too late or too far from the press: no single click.
        log.Clear();
        ExecuteEvents.Execute(go, Pointer(new Vector2(0, 0)), ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(go, Pointer(new Vector2(30, 0)), ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(go, Pointer(new Vector2(30, 0)), ExecuteEvents.pointerUpHandler);
        ExecuteEvents.Execute(go, Pointer(new Vector2(0, 0)), ExecuteEvents.pointerDownHandler);
        EngineHost.RunFrames(20);
        ExecuteEvents.Execute(go, Pointer(new Vector2(0, 0)), ExecuteEvents.pointerUpHandler);
        Assert.Equal(new[] { "down", "drag", "up", "down", "up" }, log);
    }

    [Fact]
    public void TappingAnInputFieldFocusesItHidesItsPlaceholderAndTakesTyping()
    {
        EngineHost.Reset();
        string data = Directory.CreateTempSubdirectory("uitest_").FullName;
        Directory.CreateDirectory(Path.Combine(data, "Resources"));
        File.WriteAllText(Path.Combine(data, "Resources", "Input.prefab"), @"{ ""name"": ""Input"", ""rect"": true,
            ""components"": [ { ""type"": ""TMPro.TMP_InputField"" }, { ""type"": ""HidePlaceholder"", ""fields"": { ""ph"": { ""ref"": ""Placeholder"" } } } ],
            ""children"": [ { ""name"": ""Placeholder"", ""rect"": true } ] }");
        EngineHost.SetPaths(data, Path.Combine(data, "persistent"));
        var go = Object.Instantiate(Resources.Load<GameObject>("Input"));
        var field = go.GetComponent<TMPro.TMP_InputField>();
        var placeholder = go.transform.Find("Placeholder").gameObject;
        EngineHost.RunFrames(1);
        Assert.True(placeholder.activeSelf);

        ExecuteEvents.Execute(go, Pointer(Vector2.zero), ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(go, Pointer(Vector2.zero), ExecuteEvents.pointerClickHandler);
        EngineHost.RunFrames(1);
        Assert.True(field.isFocused);
        Assert.False(placeholder.activeSelf);
        field.ProcessEvent(new Event { character = 'h' });
        field.ProcessEvent(new Event { character = 'i' });
        Assert.Equal("hi", field.text);
    }

    [Fact]
    public void RayCastForImageLetsAPressOnATransparentPixelThroughToWhatIsBelow()
    {
        EngineHost.Reset();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        var canvas = NewRect("canvas", null, new Vector2(200, 200));
        canvas.gameObject.AddComponent<GraphicRaycaster>();
        NewRect("below", canvas, new Vector2(200, 200)).gameObject.AddComponent<Image>();
        // A sprite two pixels wide: the left one opaque, the right one transparent.
        var texture = new Texture2D(2, 1);
        texture.SetPixel(0, 0, Color.white);
        var shape = NewRect("shape", canvas, new Vector2(200, 200)).gameObject.AddComponent<Image>();
        shape.overrideSprite = Sprite.Create(texture, new Rect(0, 0, 2, 1), Vector2.zero);
        shape.gameObject.AddComponent<RayCastForImage>();
        var input = new GameObject("Input").AddComponent<InputRaycast>();
        input.mode = InputRaycast.Mode.OnlyUI;
        var picked = new List<string>();
        input.onRaycast = go => picked.Add(go.name);

        foreach (float x in new[] { -50f, 50f })
        {
            EngineHost.SetMouse(new Vector2(x, 0), 0, true);
            EngineHost.RunFrames(1);
            EngineHost.SetMouse(new Vector2(x, 0), 0, false);
            EngineHost.RunFrames(1);
        }
        Assert.Equal(new[] { "shape", "below" }, picked);
    }

    // A wheel 300 high whose content moves up and down only, and a card template 50 high.
    static ScrollRectMe NewWheel(out RollCardBoxItem card)
    {
        var root = NewRect("wheel", null, new Vector2(100, 300));
        var sr = root.gameObject.AddComponent<ScrollRectMe>();
        sr.horizontal = false;
        sr.movementType = ScrollRect.MovementType.Unrestricted;
        sr.viewport = NewRect("viewport", root, new Vector2(100, 300));
        sr.content = NewRect("content", sr.viewport, new Vector2(100, 300));
        var template = NewRect("card", root, new Vector2(100, 50)).gameObject;
        template.SetActive(false);
        card = template.AddComponent<RollCardBoxItem>();
        card.text = NewRect("Text", template.transform, new Vector2(100, 50)).gameObject.AddComponent<TMPro.TextMeshProUGUI>();
        card.lightline = NewRect("light", template.transform, new Vector2(100, 2)).gameObject.AddComponent<Image>();
        card.darkline = NewRect("dark", template.transform, new Vector2(100, 2)).gameObject.AddComponent<Image>();
        return sr;
    }

    // A turnplate over a new wheel, one frame after it is set up.
    static RollCardTurnplate NewTurnplate(out ScrollRectMe sr)
    {
        sr = NewWheel(out var card);
        var wheel = sr.gameObject.AddComponent<RollCardTurnplate>();
        wheel.scrollRect = sr;
        wheel.gridRect = sr.content;
        wheel.prefab = card.gameObject;
        wheel.centerObj = sr.viewport;
        EngineHost.RunFrames(1);
        return wheel;
    }

    [Fact]
    public void RollCardTurnplateSnapsTheNearestCardToTheCentreAndReportsItsValue()
    {
        EngineHost.Reset();
        var wheel = NewTurnplate(out var sr);
        var values = new List<int>();
        wheel.InitInLua(7, 2, 100, 100, values.Add);
        EngineHost.RunFrames(40);
        // Card 2 (300) sits on the centre: the content moved it there from 50 below.
        Assert.True(wheel.CheckIsResOnCenter());
        Assert.Equal(100, sr.content.anchoredPosition.y, 2);
        Assert.Equal(300, wheel.ChildOnCenter(2));
        EngineHost.RunFrames(10);

        // Dragged up 70: card 3 is 20 above the centre; when the scroll stops it is pulled down onto it.
        Drag(sr.gameObject, new Vector2(0, 0), new Vector2(0, 70));
        EngineHost.RunFrames(20);
        Assert.Equal(new[] { 400 }, values);
        Assert.Equal(150, sr.content.anchoredPosition.y, 2);
        Assert.True(wheel.CheckIsResOnCenter());
        Assert.Equal(600, wheel.ChildOnCenter(5));
        Assert.Equal(600, wheel.ChildOnCenter(9));
        EngineHost.RunFrames(10);

        // Dragged down 400, past the grid's zero: the cards keep coming round, and card 4 (500) ends on the centre.
        Drag(sr.gameObject, new Vector2(0, 0), new Vector2(0, -400));
        EngineHost.RunFrames(20);
        Assert.Equal(new[] { 400, 500 }, values);
        Assert.Equal(-150, sr.content.anchoredPosition.y, 2);
        Assert.True(wheel.CheckIsResOnCenter());
    }

    [Fact]
    public void RollCardBoxArrowSyncStepsToTheValueNearestItsMaskAndReportsIt()
    {
        EngineHost.Reset();
        var bottom = NewWheel(out var box);
        box.gameObject.SetActive(true);
        var mask = NewWheel(out var cover);
        cover.gameObject.SetActive(true);
        var sync = new GameObject("sync").AddComponent<RollCardBoxArrowSync>();
        sync.ScrollBottom = bottom;
        sync.ScrollMask = mask;
        sync.mCostBox = box;
        sync.mCoverBox = cover.gameObject;
        sync.overMask = NewRect("overMask", null, new Vector2(100, 50));
        var values = new List<int>();
        sync.InitBox(5, 2, 1, 100, 100, values.Add);
        // The content's layout group would stack the boxes 50 apart from the top.
        for (int i = 0; i < bottom.content.childCount; i++)
            bottom.content.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 100 - 50 * i);
        EngineHost.RunFrames(40);
        // Value 1 (200) is the fourth box: the content moved up 50 to bring it onto the mask.
        Assert.Equal(50, bottom.content.anchoredPosition.y, 2);
        Assert.Equal(200, sync.RePositionNow(0));
        EngineHost.RunFrames(1);

        Drag(bottom.gameObject, new Vector2(0, 0), new Vector2(0, 80));
        EngineHost.RunFrames(40);
        Assert.Equal(new[] { 400 }, values);
        Assert.Equal(150, bottom.content.anchoredPosition.y, 2);
    }

#if UNITY_ANDROID
    [Fact]
    public void AndroidRollCardTurnplateVibratesThroughTheJavaBridge()
    {
        EngineHost.Reset();
        var wheel = NewTurnplate(out var sr);
        wheel.InitInLua(7, 2, 100, 100, null, 30, 60);
        EngineHost.RunFrames(50);
        AndroidJavaObject.Calls.Clear();
        Drag(sr.gameObject, new Vector2(0, 0), new Vector2(0, 70));
        EngineHost.RunFrames(20);
        var shake = AndroidJavaObject.Calls.Find(c => c.member == "ShakePhoneFunc");
        Assert.Equal("com.hm.deviceinfo.DeviceInfo", shake.target);
        Assert.Equal(new object[] { 30L, 60 }, shake.args[1..]);      // after the current activity
    }
#endif

    [Fact]
    public void HudTextFloatsAPooledTextOverItsTargetAndRecyclesIt()
    {
        EngineHost.Reset();
        Assert.NotNull(UIManager.Instance);
        // A pixel UI camera: one world unit per screen pixel, centred on the screen.
        UIManager.hudCamera.orthographic = true;
        UIManager.hudCamera.orthographicSize = Screen.height / 2f;
        var eye = new GameObject("eye").AddComponent<Camera>();
        eye.orthographic = true;
        var target = new GameObject("target").transform;
        target.position = new Vector3(1, 0, 10);

        var prefab = NewRect("hud", null, new Vector2(100, 30)).gameObject;
        var entryTemplate = prefab.AddComponent<UHudTextEntry>();
        entryTemplate.text = prefab.AddComponent<Text>();
        entryTemplate.LayoutRoot = prefab.AddComponent<CanvasGroup>();
        var hud = new GameObject("hud").AddComponent<UHudText>();
        hud.TextPrefab = prefab;
        hud.FollowTarget = target;
        hud.FollowTargetCamera = eye;

        hud.NewText(120, Color.red, 0, 2);
        var entry = UIManager.sceneRoot.transform.Find("MyHudText").GetComponentInChildren<UHudTextEntry>();
        EngineHost.RunFrames(15);
        // 1 unit right of the eye's axis is 72 px right of the screen centre; a quarter second in
        // at twice the speed, the text has risen 25 and faded to half.
        Assert.Equal("120", entry.text.text);
        Assert.Equal(72f, entry.obj.GetComponent<RectTransform>().anchoredPosition.x, 1);
        Assert.Equal(25f, entry.transform.localPosition.y, 0);
        Assert.Equal(0.5f, entry.LayoutRoot.alpha, 1);
        Assert.True(entry.isEntryDelete);

        // After its curve the entry goes back to the pool, hidden; the next text reuses it, the one
        // after gets a new entry.
        EngineHost.RunFrames(40);
        Assert.False(entry.isEntryDelete);
        Assert.False(entry.obj.gameObject.activeSelf);
        hud.NewText(7.5f, Color.white);
        hud.NewText(8, Color.white);
        Assert.True(entry.isEntryDelete && entry.obj.gameObject.activeSelf);
        Assert.Equal("7.5", entry.text.text);
        Assert.Equal(2, UIManager.sceneRoot.GetComponentsInChildren<UHudTextEntry>(true).Length);
    }

    [Fact]
    public void TableViewLaysOutRecyclesAndReloadsKeepingItsPosition()
    {
        EngineHost.Reset();
        var root = NewRect("scroll", null, new Vector2(200, 300));
        var sr = root.gameObject.AddComponent<ScrollRect>();
        sr.horizontal = false;
        sr.movementType = ScrollRect.MovementType.Unrestricted;
        sr.viewport = NewRect("viewport", root, new Vector2(200, 300));
        sr.content = NewRect("content", sr.viewport, new Vector2(200, 0));
        var table = sr.content.gameObject.AddComponent<UTableView>();
        table.ConstraintCount = 2;
        int count = 20, made = 0;
        var shown = new Dictionary<GameObject, int>();
        table.getNumberOfCells = () => count;
        table.onUpdateItem = (item, index, size) =>
        {
            if (item == null)
            {
                item = NewRect("cell", null, size).gameObject;
                made++;
            }
            shown[item] = index;
            return item;
        };
        EngineHost.RunFrames(1);

        // Two 100 x 100 cells a row; the 300 high view shows rows 0-2, and at the top two more rows are kept ready.
        table.ReloadData(0);
        EngineHost.RunFrames(1);
        Assert.Equal(1000f, sr.content.rect.height);
        Assert.Equal(Enumerable(0, 10), Visible(table, shown));
        foreach (var cell in table.GetComponentsInChildren<UTableCell>())
            Assert.Equal(new Vector2(cell.index % 2 * 100, -(cell.index / 2) * 100), cell.rectTrans.anchoredPosition);

        // Scrolled down 450: rows 4-7 are shown, with a row kept ready on either side.
        sr.content.anchoredPosition = new Vector2(0, 450);
        EngineHost.RunFrames(1);
        Assert.Equal(Enumerable(6, 12), Visible(table, shown));
        foreach (var cell in table.GetComponentsInChildren<UTableCell>())
            Assert.Equal(new Vector2(cell.index % 2 * 100, -(cell.index / 2) * 100), cell.rectTrans.anchoredPosition);
        // Scrolled on by 200: the rows that left the view are reused, no cell is made.
        int before = made;
        sr.content.anchoredPosition = new Vector2(0, 650);
        EngineHost.RunFrames(1);
        Assert.Equal(before, made);
        Assert.Contains(19, Visible(table, shown));
        sr.content.anchoredPosition = new Vector2(0, 450);
        EngineHost.RunFrames(1);
        Assert.Equal(before, made);

        // Reloaded with 12 cells, the view stays where it was and shows what is left there.
        count = 12;
        table.ReloadData(-1);
        EngineHost.RunFrames(1);
        Assert.Equal(450f, sr.content.anchoredPosition.y);
        Assert.Equal(Enumerable(6, 6), Visible(table, shown));
        Assert.Equal(600f, sr.content.rect.height);
    }

    [Fact]
    public void TableViewFitsCellsWiderThanItsViewAndPadsAColumnFromTheTop()
    {
        EngineHost.Reset();
        UTableView NewTable(bool horizontal)
        {
            var root = NewRect("scroll", null, new Vector2(200, 300));
            var sr = root.gameObject.AddComponent<ScrollRect>();
            sr.horizontal = horizontal;
            sr.vertical = !horizontal;
            sr.movementType = ScrollRect.MovementType.Unrestricted;
            sr.viewport = NewRect("viewport", root, new Vector2(200, 300));
            sr.content = NewRect("content", sr.viewport, new Vector2(200, 300));
            var t = sr.content.gameObject.AddComponent<UTableView>();
            t.alignment = UTableView.Alignment.LeftTop;
            t.getNumberOfCells = () => 3;
            t.onUpdateItem = (item, index, size) => item ?? NewRect("cell", null, size).gameObject;
            return t;
        }

        // Counted from the view, cells 300 wide in a 200 wide view go one a row.
        var list = NewTable(false);
        list.ConstraintCount = 0;
        list.cellWidth = 300;
        EngineHost.RunFrames(1);
        list.ReloadData(0);
        EngineHost.RunFrames(1);
        Assert.Equal(1, list.ConstraintCount);
        Assert.Equal(3, list.GetComponentsInChildren<UTableCell>().Length);

        // Scrolling sideways, three cells a column: loaded and reloaded, they sit below the top padding.
        var strip = NewTable(true);
        strip.ConstraintCount = 3;
        strip.TopPadding = 10;
        strip.BottomPadding = 5;
        EngineHost.RunFrames(1);
        for (int load = 0; load < 2; load++)
        {
            strip.ReloadData(0);
            EngineHost.RunFrames(1);
            foreach (var cell in strip.GetComponentsInChildren<UTableCell>())
                Assert.Equal(new Vector2(0, -10 - cell.index * 100), cell.rectTrans.anchoredPosition);
        }
    }

    static List<int> Enumerable(int start, int n)
    {
        var l = new List<int>();
        for (int i = 0; i < n; i++) l.Add(start + i);
        return l;
    }

    static List<int> Visible(UTableView table, Dictionary<GameObject, int> shown)
    {
        var l = new List<int>();
        foreach (var cell in table.GetComponentsInChildren<UTableCell>())
        {
            Assert.Equal(cell.index, shown[cell.gameObject]);
            l.Add(cell.index);
        }
        l.Sort();
        return l;
    }
}
