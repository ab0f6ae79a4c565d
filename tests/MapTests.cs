/*
 * Tests the adventure map and its helpers. MapStage and its parts export Lua table source, which a
 * fresh LuaState parses back; MapPath picks materials; NewParabola and BezierCurve draw and free
 * their lines; SimpleController follows a CurveSpline; and the value-table classes round-trip
 * their strings. Each test calls EngineHost.Reset first, builds objects with Add, and drives time
 * with EngineHost.RunFrames where timing matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DCurve;
using DCurve.Generator;
using DCurve.Generator.Modules;
using LuaInterface;
using UnityEngine;
using Xunit;

// Adventure map, map export, curves and splines, value tables.
public class MapTests
{
    /// <summary>
    /// Bindings are registered before Start. The caller owns the state and disposes it, as the
    /// export test does with using.
    /// </summary>
    static LuaState NewState()
    {
        var l = new LuaState();
        LuaBinder.Bind(l);
        l.Start();
        return l;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        // SetParent(parent, false) keeps the local transform, so the child starts at the parent's
        // position.
        if (parent != null) go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    [Fact]
    public void MapStageAndTriggersExportLuaTableTextThatLuaReadsBack()
    {
        EngineHost.Reset();
        var stage = Add<MapStage>("Map");
        var start = Add<MapPoint>("P1");
        start.id = 1;
        start.state = MapPoint.PointState.Disable;
        var end = Add<MapPoint>("P2");
        end.id = 2;
        stage.map_global = Add<MapGlobal>("Global");
        stage.map_global.StartPoint = start;
        stage.isNight = true;
        stage.gamePlayer = new GameObject("Hero");

        var path = Add<MapPath>("Path");
        path.id = 5; path.pointA = start; path.pointB = end;
        path.type = MapPath.PathType.FromAtoB; path.state = MapPath.PathState.Enable;
        var pathEvent = Add<PathEvent>("E3");
        pathEvent.id = 3; pathEvent.event_type = MapEventBase.EventType.Path; pathEvent.delayTime = 2;
        pathEvent.path = path; pathEvent.type = MapPath.PathType.FromBtoA; pathEvent.state = MapPath.PathState.Hide;
        // Lua lists start at 1, so prefab[2] below is this array's second slot, the Flag object,
        // whose animation name is set at index 1 here.
        pathEvent.obj = new[] { null, new GameObject("Flag") };
        pathEvent.animNames[1] = "wave";
        var save = Add<SaveBaseEvent>("E4");
        save.id = 4; save.event_type = MapEventBase.EventType.SaveBase; save.obj = new GameObject[0];
        // The two entries come back as saveArgs[1] and saveArgs[2]. The first reads as _gold with
        // the number 10; the second keeps Ann as a string and has false as its third item.
        save.key = new[] { "gold", "name" }; save.value = new[] { "10", "Ann" };
        save.perSave = new[] { 0, 1 }; save.valueType = new[] { 0, 1 };
        var anim = Add<MapAnimation>("Door");
        anim.id = 8; anim.currState = "closed";
        var animEvent = Add<AnimEvent>("E6");
        animEvent.id = 6; animEvent.event_type = MapEventBase.EventType.Anim; animEvent.obj = new GameObject[0];
        animEvent.animator = anim; animEvent.animName = "open";

        // A sequence of a condition group (on the save event) and a single event (the path event).
        var cond = Add<MapEventGroup>("G1");
        cond.group_type = MapEventGroup.GroupType.Condition; cond.mapEvent = save;
        cond.condsID = new[] { new EventConds { id = 11 }, new EventConds { id = 12 } };
        var single = Add<MapEventGroup>("G2");
        single.group_type = MapEventGroup.GroupType.SingleEvent; single.mapEvent = pathEvent; single.weight = 3;
        var seq = Add<MapEventGroup>("G0");
        seq.group_type = MapEventGroup.GroupType.Sequence; seq.eventList = new[] { cond, single };
        var trigger = Add<MapTrigger>("T7");
        trigger.id = 7; trigger.obj = new GameObject[0]; trigger.eventGroup = seq; trigger.loop = true;
        trigger.triggerWay = MapTrigger.TriggerType.ActionTime; trigger.actionTimes = 4;

        // The export writes enum values as names such as EventType.Path. These enum tables return
        // any key as its own name, so the fields read back as strings like Path.
        string text = "local function enum() return setmetatable({}, {__index = function(_, k) return k end}) end\n"
            + "EventType, PathType, PathState, PointState, TriggerWay, GroupType = enum(), enum(), enum(), enum(), enum(), enum()\n"
            + "map = {" + stage.GetGlobalData() + "events = {";
        // Because events = { follows the global data directly, that text must end in a field
        // separator. Each pair's key and value are joined with nothing between, forming one field
        // of events keyed by event id, as e3 and e4 show.
        foreach (MapEventBase e in new MapEventBase[] { pathEvent, save, animEvent })
            foreach (var pair in stage.getEventInfoToString(e)) text += pair.Key + "" + pair.Value;
        text += "},\npaths = {[5] = " + path.GetString() + "},\nanimations = {[8] = " + anim.GetString() + "},\n"
            + "points = {[1] = {" + start.GetString(new List<MapTrigger> { trigger }) + "},\n}";

        using (var l = NewState())
        {
            l.DoString(text, "map");
            // Each returned value checks one part of the export. Lua numbers arrive in C# as
            // double, which is why ids and counts appear as 1.0, 2.0 and so on.
            object[] r = l.DoString(@"
                local e3, e4, t = map.events[3], map.events[4], map.points[1].triggers[1]
                local g = t.eventGroup.events
                return map.globalData.startPoint, map.globalData.IsNight, map.globalData.playerPath,
                    e3.eventType, e3.delayTime, e3.pathID, e3.pathType, e3.pathState, e3.prefab[2].prefabPaths, e3.prefab[2].AnimationName,
                    e4.saveArgs[1][1], e4.saveArgs[1][2], e4.saveArgs[2][2], e4.saveArgs[2][3],
                    map.events[6].animID, map.events[6].animName, map.animations[8].currState,
                    map.paths[5].pointB, map.paths[5].pathType, map.points[1].state,
                    t.id, t.loop, t.actionTimes, t.triggerWay, t.eventGroup.groupType,
                    g[1].groupType, g[1].condition[2], g[1].events[1], g[2].weight, g[2].events[1]");
            // In the groups, condition[2] is the second cond id, 12. g[1].events[1] is the save
            // event's id, 4, and g[2] carries weight 3 and the path event's id, 3.
            Assert.Equal(new object[] {
                1.0, true, "Prefabs/Character/Hero.prefab",
                "Path", 2.0, 5.0, "FromBtoA", "Hide", "Flag.prefab", "wave",
                "_gold", 10.0, "Ann", false,
                8.0, "open", "closed",
                2.0, "FromAtoB", "Disable",
                7.0, true, 4.0, "ActionTime", "Sequence",
                "Condition", 12.0, 4.0, 3.0, 3.0 }, r);

            stage.gamePlayer = null;                  // no player: the path is nil
            // Wrapping the text in braces and parentheses turns it into an expression, which
            // parses because the text ends in a separator.
            Assert.Null(l.DoString("return ({" + stage.GetGlobalData() + "}).globalData.playerPath")[0]);
        }
    }

    [Fact]
    public void MapPathSwitchesMaterialByTypeAndState()
    {
        EngineHost.Reset();
        var path = Add<MapPath>("Path");
        var generator = Add<CurveGenerator>("Generator", path.transform);
        var volume = Add<BuildVolumeMesh>("Volume", generator.transform);
        var create = Add<CreateMesh>("Create", generator.transform);
        var renderer = Add<MeshRenderer>("Mesh0", create.transform);
        var start = new Material { name = "start" };
        renderer.sharedMaterial = start;
        // The four materials are picked by type and state: TwoWay with Disable gives materials[1],
        // and a one-way path that is Enable gives materials[2].
        for (int i = 0; i < 4; i++) path.materials[i] = new Material { name = "m" + i };

        path.DoRefresh((int)MapPath.PathType.TwoWay, (int)MapPath.PathState.Disable);
        Assert.Same(path.materials[1], renderer.sharedMaterial);
        Assert.Same(path.materials[1], volume.GetMaterial(0));

        // One-way B to A: the one-way material, drawn reversed.
        path.type = MapPath.PathType.FromBtoA;
        path.state = MapPath.PathState.Enable;
        path.Refresh();
        Assert.Same(path.materials[2], renderer.sharedMaterial);
        var block = new MaterialPropertyBlock();
        renderer.GetPropertyBlock(block);
        // The Reverse property in the renderer's block is 1 for B to A, and it is set back to 0
        // for A to B.
        Assert.Equal(1, block.GetInt("Reverse"));
        path.DoRefresh((int)MapPath.PathType.FromAtoB, (int)MapPath.PathState.Enable);
        renderer.GetPropertyBlock(block);
        Assert.Equal(0, block.GetInt("Reverse"));

        // Event_NoChange keeps the look: a copy of the current material.
        path.DoRefresh((int)MapPath.PathType.Event_NoChange, (int)MapPath.PathState.Event_NoChange);
        Assert.NotSame(path.materials[2], renderer.sharedMaterial);
        Assert.Equal("m2", renderer.sharedMaterial.name);
    }

    [Fact]
    public void NewParabolaDrawsItsArcFromTheStartAndMovesTheMarkerAlong()
    {
        EngineHost.Reset();
        var parabola = Add<NewParabola>("Parabola");
        Add<SpriteRenderer>("Head", parabola.transform);
        var marker = Add<SpriteRenderer>("Marker", parabola.transform);
        marker.sortingOrder = 9;
        parabola.material = new Material();
        parabola.Show(Vector3.zero, new Vector3(60, 40, 0));
        var line1 = GameObject.Find("line1").GetComponent<LineRenderer>();
        var line2 = GameObject.Find("line2").GetComponent<LineRenderer>();
        Assert.Same(parabola.material, line1.sharedMaterial);
        Assert.Equal(60, line1.positionCount);   // 60 points per whole 30 of height

        // Rising: one sixtieth of the span a frame, the climb growing by 2 each frame after the first.
        EngineHost.RunFrames(3);
        // The span is 60 in x over 60 frames, so the third point sits at x = 3.
        Assert.Equal(new Vector3(3, 10, 0), line1.GetPosition(2));
        Assert.Equal(new Vector3(3, 10.015f, 0), marker.transform.position);
        Assert.Equal(10, line2.positionCount);
        Assert.Equal(8, line2.sortingOrder);
        Vector3 toEnd = (new Vector3(60, 40, 0) - new Vector3(2, 4, 0)).normalized;
        // line2 holds 10 points spaced 1.4 apart, running from (2, 4, 0) toward the end point, so
        // its tenth point lies 9 × 1.4 along that direction.
        Assert.True(Vector3.Distance(new Vector3(2, 4, 0) + toEnd * 1.4f * 9, line2.GetPosition(9)) < 1e-3f);

        parabola.Free();
        Assert.False(line1.gameObject.activeSelf);
        Assert.False(line2.gameObject.activeSelf);

        // The next arc starts from its own start, not where the last one stopped.
        parabola.Show(new Vector3(30, 0, 0), new Vector3(90, 40, 0));
        EngineHost.RunFrames(1);
        // The first step from the new start is +1 in x and +2 in y.
        Assert.Equal(new Vector3(31, 2, 0), line1.GetPosition(0));

        // Freed mid-arc, the marker stays put.
        parabola.Free();
        Vector3 held = marker.transform.position;
        EngineHost.RunFrames(3);
        Assert.Equal(held, marker.transform.position);

        // A rise under 30 still has points to draw, and the fall ends at the last point.
        parabola.Show(new Vector3(30, 0, 0), new Vector3(90, 10, 0));
        EngineHost.RunFrames(1);
        Assert.Equal(new Vector3(31, 2, 0), line1.GetPosition(0));
        EngineHost.RunFrames(100);   // 31 rising and 60 falling frames
        held = marker.transform.position;
        EngineHost.RunFrames(3);
        Assert.Equal(held, marker.transform.position);
    }

    [Fact]
    public void SimpleControllerMovesAlongTheSplineAndCallsBackAtTheEnd()
    {
        EngineHost.Reset();
        var spline = Add<CurveSpline>("Spline");
        // The control points lie at local x 0, 10 and 20 under a spline raised to y = 5. The path
        // therefore runs straight from (0, 5, 0) to (20, 5, 0) and is 20 units long.
        spline.transform.position = new Vector3(0, 5, 0);
        foreach (float x in new[] { 0f, 10f, 20f })
        {
            var point = new GameObject("CP").transform;
            point.SetParent(spline.transform, false);
            point.localPosition = new Vector3(x, 0, 0);
        }
        var mover = Add<SimpleController>("Mover");
        EngineHost.RunFrames(1);

        var updates = new List<float>();
        int ends = 0;
        // Starting at 0.25 of the way places the mover at once at 0.25 × 20 = 5 on x, before any
        // frame runs.
        mover.StartMove(spline, SimpleController.MoveSpace.Absolute, 0.25f, 10f, p => updates.Add(p), () => ends++, CurveClamping.Clamp, true);
        Assert.Equal(new Vector3(5, 5, 0), mover.transform.position);
        EngineHost.RunFrames(30);   // half a second at 10 units a second
        // At 60 frames a second, 30 frames move 5 units, from x = 5 to x = 10.
        Assert.True(Vector3.Distance(new Vector3(10, 5, 0), mover.transform.position) < 1e-3f);
        Assert.True(Vector3.Distance(Vector3.right, mover.transform.forward) < 1e-3f);

        // Paused, it holds; resumed, it goes on to the end, calls back once and stops.
        mover.PauseMove();
        EngineHost.RunFrames(10);
        Assert.False(mover.IsPlay());
        mover.ResumeMove();
        // The last 10 units take 60 frames at this speed, so 70 frames reach the end.
        EngineHost.RunFrames(70);
        Assert.Equal(1, ends);
        Assert.False(mover.IsPlay());
        Assert.Equal(new Vector3(20, 5, 0), mover.transform.position);
        // The progress passed to the update callback ends at exactly 1.
        Assert.Equal(1f, updates[updates.Count - 1]);
        int count = updates.Count;
        EngineHost.RunFrames(5);
        Assert.Equal(count, updates.Count);
    }

    [Fact]
    public void BezierCurveDrawsItsArcThroughThePeakAndFollowsTheTarget()
    {
        EngineHost.Reset();
        var cam = Add<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        var curve = Add<BezierCurve>("Curve");
        curve.uiCamera = cam;
        curve.material = new Material();
        curve.Show(new Vector3(4, 6, 10), new Vector3(0, -2, -10));   // the start is 20 in front, on the plane z = 10
        var body = GameObject.Find("Arrow").GetComponent<Line2DRenderer>();
        var shadow = GameObject.Find("Shadow").GetComponent<Line2DRenderer>();
        Assert.Same(curve.material, body.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.Equal(50, body.points.Count);
        Assert.True(Vector3.Distance(new Vector3(0, -2, 10), body.points[0].pos) < 1e-3f);
        // Halfway: a quarter each of start and end, half of the peak at 0.7 of the way, 35 up and 4 right.
        Assert.True(Vector3.Distance(new Vector3(4.4f, 20.3f, 10), body.points[25].pos) < 1e-3f);
        // Traced: the peak at 0.7 of the way from (0, -2) to (4, 6) is (2.8, 3.6), and adding 4
        // right and 35 up gives (6.8, 38.6). Then 0.25 × (0, -2) + 0.25 × (4, 6) + 0.5 × (6.8,
        // 38.6) = (4.4, 20.3). The shadow carries the same points as the body.
        Assert.Equal(body.points[25].pos, shadow.points[25].pos);
        EngineHost.RunFrames(1);
        Mesh mesh = body.GetComponent<MeshFilter>().mesh;
        // After one frame the mesh has two vertices per point, 2 × 50 = 100, and two triangles for
        // each of the 49 gaps, with 6 indices per gap.
        Assert.Equal(100, mesh.vertices.Length);
        Assert.Equal(49 * 6, mesh.triangles.Length);

        // A new target is followed from the same start; the points are reused.
        curve.Show(new Vector3(-4, 6, 10), Vector3.zero);
        Assert.Equal(50, body.points.Count);
        // With the target at x = -4 the peak moves left, which pulls the middle point below 0.5 in
        // x.
        Assert.True(body.points[25].pos.x < 0.5f);

        curve.Free();
        Assert.False(body.gameObject.activeSelf);
        Assert.False(shadow.gameObject.activeSelf);

        // Shown again at a fixed target, the arrow comes back.
        curve.Show(new Vector3(4, 6, 10), new Vector3(0, -2, -10));
        Assert.True(body.gameObject.activeSelf);
        Assert.True(shadow.gameObject.activeSelf);
    }

    /// <summary>
    /// Walks up from the test binaries to the first folder that holds Assets. TrimEnd makes
    /// GetDirectoryName step to the parent instead of only dropping a trailing slash. If no such
    /// folder exists, GetDirectoryName eventually yields null and Path.Combine throws.
    /// </summary>
    static string FindRepo()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "Assets")))
            dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        return dir;
    }

    [Fact]
    public void ValueTablesParseFromTheirStringAndWriteTheSameValuesBack()
    {
        EngineHost.Reset();
        EngineHost.SetPaths(Path.Combine(FindRepo(), "Assets"), Path.Combine(Path.GetTempPath(), "persistent"));
        // LuaMgr looks for EffectXlsx/ under StreamingAssets in Windows and Mac players.
        EngineHost.Platform = RuntimePlatform.WindowsPlayer;
        // The platform is changed for this test only, and finally puts back LinuxPlayer even when
        // an assertion fails.
        try
        {
            string atk = "{attack,{1,{2,3}},2,3,{4,5},6},{skill,}";
            AtkValues atkValues = AtkValues.ParseAtkArgsTableFromString(atk);
            // ToString must give back the input exactly, including the empty last field of
            // {skill,}.
            Assert.Equal(atk, atkValues.ToString());
            Assert.Equal(new[] { "2", "3" }, atkValues.Values[0].Datas[1].Datas);
            Assert.Equal("3", atkValues.Values[0].ATTACK_POINT);
            Assert.Equal("6", atkValues.Values[0].REMOTE_VALUES[1][0]);
            Assert.Equal("skill", atkValues.Values[1].AnimationName);
            // The base TableValues parser gives null for this string, which AtkValues does parse.
            Assert.Null(TableValues.ParseAtkArgsTableFromString(atk));

            string hurt = "{5,0.3},{6,0.2,Bip01}";
            HurtValues hurtValues = HurtValues.ParseHurtFromString(hurt);
            Assert.Equal(hurt, hurtValues.ToString());
            // The optional third field of an entry is its BONE; the first entry has none.
            Assert.Equal("Bip01", hurtValues.Values[1].BONE);

            Assert.Equal("{0.5,{1,2}}", MoveValues.ParseMoveArgsFromString("{0.5,{1,2}}").ToString());
            // A bare number without braces also round-trips, and an empty string gives no values.
            Assert.Equal("0.5", MoveValues.ParseMoveArgsFromString("0.5").ToString());
            Assert.Empty(MoveValues.ParseMoveArgsFromString("").Values);
        }
        finally
        {
            EngineHost.Platform = RuntimePlatform.LinuxPlayer;
        }
    }
}
