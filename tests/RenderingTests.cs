/*
 * Tests for the rendering and effect components, each on a fresh engine from EngineHost.Reset.
 * Most tests build a small scene, let it run with EngineHost.RunFrames, then check the numbers the
 * component leaves behind. These include render queues, camera and texture layout, UV mapping and
 * particle times. Some tests drive the component through Lua by putting it into a LuaState global
 * and calling it with DoString, after LuaBinder.Bind and Start. The two helpers make a named child
 * and a camera tagged MainCamera that later lookups find.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Xunit;

// Rendering and effects: render queues, post effects, effect hierarchies, merged character textures,
// render-to-texture quads, pointer picks, lightmaps.
public class RenderingTests
{
    /// <summary>
    /// Makes a named object under the parent; passing false to SetParent keeps its local transform
    /// at identity instead of keeping its world pose.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// The MainCamera tag is what makes this camera the scene camera that UIManager reports in the
    /// post-process test.
    /// </summary>
    static Camera MainCamera()
    {
        var cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        return cam;
    }

    [Fact]
    public void EffectRenderQueueFollowsDepthUntilASkillFixesIt()
    {
        EngineHost.Reset();
        using (var l = new LuaState())
        {
            LuaBinder.Bind(l);
            l.Start();
            var go = new GameObject("Fighter");
            var body = Child(go, "Body").AddComponent<MeshRenderer>();
            body.sharedMaterial = new Material();
            // Depth writing starts off here, so the later checks can see the skill turn it on and
            // back off.
            body.sharedMaterial.SetFloat("_Zwrite", 0);
            var queue = go.AddComponent<EffectRenderQueue>();
            queue.SetEquipmentLevel(new List<string> { "Weapon|3", "Char/Body|5", "Hat|0" });
            go.transform.position = new Vector3(0, 0, -18);
            EngineHost.RunFrames(1);
            // At z = -18 the queue is 3505. At z = -14 it is 3205, so the two depths give queues
            // 300 apart, both ending in the Body entry's level of 5.
            Assert.Equal(3505, body.material.renderQueue);

            go.transform.position = new Vector3(0, 0, -14);
            EngineHost.RunFrames(1);
            Assert.Equal(3205, body.material.renderQueue);

            // The component is handed to Lua as a global so its skill methods are called the way
            // game scripts call them.
            l["queue"] = queue;
            l.DoString("queue:StartSkill()");
            EngineHost.RunFrames(1);
            // A fixed level writes depth again and takes no equipment offset.
            Assert.Equal(3000, body.material.renderQueue);
            Assert.Equal(1f, body.material.GetFloat("_Zwrite"));

            l.DoString("queue:StopSkill()");
            EngineHost.RunFrames(1);
            // Stopping the skill goes back to the depth-based queue for the current position and
            // turns depth writing off again.
            Assert.Equal(3205, body.material.renderQueue);
            Assert.Equal(0f, body.material.GetFloat("_Zwrite"));
        }
    }

    [Fact]
    public void PostProcessMgrOpensOneEffectOnTheSceneCameraAndFreesIt()
    {
        EngineHost.Reset();
        Camera cam = MainCamera();
        // The camera's depth is 2, and the helper camera checked below has depth 1.
        cam.depth = 2;
        Assert.Same(cam, UIManager.Instance != null ? UIManager.sceneCamera : null);
        PostProcessMgr mgr = MonoNewSingleton<PostProcessMgr>.Instance;
        // The effect is opened at the battle time point, set before any Open call.
        mgr.SetTimePoint(PostProcessMgr.TimePoint.onBattle);

        // Only one effect is open at a time: the outline from OpenForLua(1) stays, and the inverse
        // request that follows adds no InversePP.
        mgr.OpenForLua(1);
        mgr.Open(PostProcessMgr.resultType.inverse);
        Assert.NotNull(cam.GetComponent<OutlinePostProcess>());
        Assert.Null(cam.GetComponent<InversePP>());
        Camera helper = cam.transform.Find("OutlineCamera").GetComponent<Camera>();
        Assert.Equal(1f, helper.depth);
        // The helper camera culls everything but the PostEffect layer.
        Assert.Equal(1 << LayerMask.NameToLayer("PostEffect"), helper.cullingMask);

        mgr.Close(PostProcessMgr.resultType.outline);
        // One frame runs before the checks so the removal of the component and the helper camera
        // has taken effect.
        EngineHost.RunFrames(1);
        Assert.Null(cam.GetComponent<OutlinePostProcess>());
        Assert.Null(cam.transform.Find("OutlineCamera"));

        mgr.Open(PostProcessMgr.resultType.inverse);
        // With the outline closed, the same inverse request now succeeds.
        Assert.NotNull(cam.GetComponent<InversePP>());
    }

    [Fact]
    public void LuaPlaysDelaysSamplesAndStopsAnEffect()
    {
        EngineHost.Reset();
        var root = new GameObject("Effect");
        var spark = Child(root, "Spark").AddComponent<ParticleSystem>();
        var sparkMain = spark.main;
        sparkMain.loop = false;
        sparkMain.duration = 2f;
        sparkMain.startDelay = 0.5f;
        var sparkRenderer = spark.gameObject.AddComponent<MeshRenderer>();
        sparkRenderer.sharedMaterial = new Material();
        sparkRenderer.sharedMaterial.SetColor("_TintColor", Color.red);
        // Smoke is a child of Spark, so the effect is a two-level hierarchy of particle systems
        // with an animator beside it.
        var smoke = Child(spark.gameObject, "Smoke").AddComponent<ParticleSystem>();
        var smokeMain = smoke.main;
        smokeMain.loop = false;
        smokeMain.duration = 1f;
        smokeMain.startDelay = 0.2f;
        var glow = Child(root, "Glow").AddComponent<Animator>();
        glow.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { name = "glow", length = 4f } } };
        var effect = root.AddComponent<MyEffect>();
        // One frame runs first so the effect has read its children before Lua queries it.
        EngineHost.RunFrames(1);

        using (var l = new LuaState())
        {
            LuaBinder.Bind(l);
            l.Start();
            l["effect"] = effect;
            // The longest child, delay and duration, is the effect's length.
            Assert.Equal(2.5, l.DoString("return effect.fDuration")[0]);
            Assert.Equal(false, l.DoString("return effect:IsLoop()")[0]);

            // A smooth stop keeps the colours saved at start, and a replay puts them back.
            sparkRenderer.material.SetColor("_TintColor", Color.blue);
            // Both flags are set in one DoString, smooth destroy first, before the effect is
            // turned on.
            l.DoString("effect.bSmoothDestroy = true effect.TurnOn = true");
            Assert.True(spark.isPlaying && smoke.isPlaying);
            Assert.Equal(Color.red, sparkRenderer.material.GetColor("_TintColor"));
            // playOnAwake is switched off, so the systems start only when the effect plays them.
            Assert.False(spark.main.playOnAwake);

            l.DoString("effect:SetDelay(2)");
            // The smallest delay, smoke's 0.2, becomes 2, and the others keep their gap. Spark
            // moves by 1.8, from 0.5 to 2.3.
            Assert.Equal(2.3f, spark.main.startDelay.constant, 4);
            Assert.Equal(2f, smoke.main.startDelay.constant, 4);

            // Sample moves the animators forward by the time since the last sample.
            float glowTime = glow.GetCurrentAnimatorStateInfo(0).normalizedTime * 4f;
            l.DoString("effect:Sample(1.5)");
            // Sampling sets the particle time directly to the given 1.5.
            Assert.Equal(1.5f, spark.time);
            Assert.Equal(glowTime + 1.5f, glow.GetCurrentAnimatorStateInfo(0).normalizedTime * 4f, 4);
            // After sampling, the smoke system is left paused rather than playing.
            Assert.True(smoke.isPaused);

            l.DoString("effect.bSmoothDestroy = false effect.TurnOn = false");
            // A stop without smooth destroy leaves the particles neither playing nor paused.
            Assert.False(spark.isPlaying || spark.isPaused);
        }
    }

    [Fact]
    public void RealTimeParticlesMadeDuringAPauseAdvanceByTheRealTimeSinceTheyStarted()
    {
        EngineHost.Reset();
        // Scaled time is stopped before the 120 frames, which are 2 s of real time at 60 per
        // second.
        Time.timeScale = 0f;
        EngineHost.RunFrames(120);
        var stepped = new GameObject("RealTime").AddComponent<ParticleSystem>();
        stepped.gameObject.AddComponent<RealTimeParticle>();
        var simulated = new GameObject("Runtime").AddComponent<ParticleSystem>();
        simulated.gameObject.AddComponent<RuntimePartical>();

        // Made at 2 s, 0.5 s on: one steps from its making, the other simulates from its Start (the first frame).
        EngineHost.RunFrames(30);
        Assert.Equal(0.5f, stepped.time, 3);
        // The stepped system counts all 30 frames, 0.5 s. The simulated one counts from its Start
        // on the first frame, 29 intervals of 1/60 s.
        Assert.Equal(29 / 60f, simulated.time, 3);
    }

    [Fact]
    public void MaterialHelpWritesATexturesTilingAndOffsetFromItsVectorSlot()
    {
        EngineHost.Reset();
        var image = new GameObject("Icon").AddComponent<UnityEngine.UI.Image>();
        image.material = new Material(Shader.Find("UI/Default")) { mainTexture = new Texture2D(4, 4) };
        var help = image.gameObject.AddComponent<MaterialHelp>();
        help.propertyNames = new[] { "_MainTex" };
        // Type 4 takes Vector41 as a whole: x and y become the texture's tiling, z and w its
        // offset.
        help.types = new[] { 4 };
        help.Vector41 = new Vector4(2, 3, 0.5f, 0.25f);

        // One frame runs so the helper writes its values onto the material.
        EngineHost.RunFrames(1);
        Assert.Equal(new Vector2(2, 3), image.material.GetTextureScale("_MainTex"));
        Assert.Equal(new Vector2(0.5f, 0.25f), image.material.GetTextureOffset("_MainTex"));
    }

    [Fact]
    public void CameraMergeRenderPacksCharactersIntoOneTexture()
    {
        EngineHost.Reset();
        var merge = new GameObject("CameraMergeRender").AddComponent<CameraMergeRender>();
        merge.camera = Child(merge.gameObject, "MergeCamera").AddComponent<Camera>();
        // The merge object's layer, 9, is the layer the added characters are moved onto.
        merge.gameObject.layer = 9;
        var ids = new List<int>();
        var spines = new List<Transform>();
        foreach (bool isHigh in new[] { false, true, false })
        {
            var holder = new GameObject("Hero");
            // The holders are inactive when added.
            holder.SetActive(false);
            var controller = holder.AddComponent<AnimationControll>();
            controller.spine = new GameObject("Spine").AddComponent<Spine.Unity.SkeletonAnimation>();
            spines.Add(controller.spine.transform);
            // Each Add gets the next index in call order, starting at 0, whatever its high flag.
            ids.Add(MonoSingleton<CameraMergeRender>.Instance.Add(controller, 3f, isHigh, 0.5f, 0f, 0f));
        }
        Assert.Equal(new List<int> { 0, 1, 2 }, ids);
        // An added skeleton is paused and put on the merge object's layer.
        Assert.True(spines[0].GetComponent<Spine.Unity.SkeletonAnimation>().Pause);
        Assert.Equal(9, spines[0].gameObject.layer);

        // The high character leads: cells of 3 units (the normal ones' size), four across a 12-unit view; it takes
        // the top-left quadrant, the normal ones the next quadrant's top row.
        CameraMergeRender.renderData high = merge.GetRender(1);
        // An orthographic size of 6 is half the 12-unit view, four cells of 3 units.
        Assert.Equal(6f, merge.camera.orthographicSize);
        Assert.Equal(2048, high.rt.width);
        Assert.Equal(0.125f, high.offsetX, 4);
        Assert.Equal(0.5f, high.offsetY, 4);
        Assert.Equal(0.25f, high.tilingX, 4);
        // The high character's scale stays 1.
        Assert.Equal(1f, high.scale);
        CameraMergeRender.renderData first = merge.GetRender(0), second = merge.GetRender(2);
        // All three characters share one render texture and differ only in offsets.
        Assert.Same(high.rt, first.rt);
        Assert.Same(high.rt, second.rt);
        // The two normal characters sit side by side at x 0.5 and 0.75, on the same row, at y
        // 0.75.
        Assert.Equal(0.5f, first.offsetX, 4);
        Assert.Equal(0.75f, first.offsetY, 4);
        Assert.Equal(0.75f, second.offsetX, 4);
        Assert.Equal(0.75f, second.offsetY, 4);
        // After the shot every character waits behind the camera.
        Assert.All(spines, s => Assert.Equal(-100f, s.localPosition.z));
    }

    [Fact]
    public void CombineOperaterMergesAStageOntoOneAtlas()
    {
        EngineHost.Reset();
        var build = new GameObject("BuildRoot");
        var stage = Child(build, "Stage_01");
        var root = Child(stage, "Root");
        Child(stage, "Lights");
        // The mesh has three vertices and one UV each, with (1,1) as the third.
        var quad = new Mesh { vertices = new Vector3[3], uv = new[] { Vector2.zero, new Vector2(1, 0), Vector2.one } };
        Shader diffuse = Shader.Find("Mobile/Diffuse");
        var wood = new Material(diffuse) { mainTexture = new Texture2D(4, 4) { name = "wood" } };
        var stone = new Material(diffuse) { mainTexture = new Texture2D(4, 4) { name = "stone" } };
        // A and B share the wood texture, and C uses stone, all with the same shader.
        foreach (var (name, mat) in new[] { ("A", wood), ("B", wood), ("C", stone) })
        {
            var go = Child(root, name);
            go.AddComponent<MeshFilter>().sharedMesh = quad;   // one mesh asset shared by all three
            go.AddComponent<MeshRenderer>().sharedMaterial = mat;
        }
        // A skinned part without a main texture beside a textured one.
        var node = Child(root, "AnimationNode");
        foreach (var mat in new[] { wood, new Material(diffuse) })
        {
            var skin = Child(node, "Part").AddComponent<SkinnedMeshRenderer>();
            skin.sharedMesh = quad;
            skin.sharedMaterial = mat;
        }
        var combine = build.AddComponent<CombineOperater>();
        // BuildRoot tells the combiner which tree to merge.
        combine.BuildRoot = build.transform;

        combine.StartCombine();

        // A and B, which share a mesh and a texture, land on the same atlas rect, mapped once.
        Vector2[] uv = root.transform.FindInChild("Mobile/Diffuse").GetComponent<MeshFilter>().sharedMesh.uv;
        Assert.Equal(9, uv.Length);
        Assert.Equal(new[] { uv[0], uv[1], uv[2] }, new[] { uv[3], uv[4], uv[5] });
        // The third corner (1,1) of the shared mesh becomes (0.5,1) on the atlas.
        Assert.Equal(new Vector2(0.5f, 1), uv[2]);
        // The shared quad asset keeps its own UVs.
        Assert.Equal(Vector2.one, quad.uv[2]);
        // Both skinned parts end up in one mesh of 2 × 3 UVs, the untextured part included.
        Assert.Equal(6, node.GetComponent<SkinnedMeshRenderer>().sharedMesh.uv.Length);
    }

    [Fact]
    public void GhostShowsItsTargetShotIntoATextureOnAQuadOfItsSize()
    {
        EngineHost.Reset();
        Camera cam = MainCamera();
        // Camera at (0,0,-5). The bounds centre is at (2,1,5), offset (2,1,10), so the distance is
        // √(4+1+100) = √105.
        cam.transform.position = new Vector3(0, 0, -5);
        var target = new GameObject("Hero") { layer = 9 };
        target.transform.position = new Vector3(2, 0, 5);
        // The target is tilted and turned, so the checks at the end can show that its pose is
        // restored after the shot.
        target.transform.eulerAngles = new Vector3(20, 30, 0);
        var body = target.AddComponent<MeshRenderer>();
        // The bounds are 3 wide and 2 high, with no depth.
        body.bounds = new Bounds(new Vector3(2, 1, 5), new Vector3(3, 2, 0));
        var skin = new Texture2D(8, 8);
        body.sharedMaterial = new Material { mainTexture = skin };

        Ghost ghost = Ghost.CreateGhost(cam, target, new Material());

        Mesh quad = ghost.GetComponent<MeshFilter>().sharedMesh;
        // Quad corner 3 is the full bounds size (3,2,0), and its UV is (1,1).
        Assert.Equal(new Vector3(3, 2, 0), quad.vertices[3]);
        Assert.Equal(new Vector2(1, 1), quad.uv[3]);
        var rt = (RenderTexture)ghost.GetComponent<MeshRenderer>().material.mainTexture;
        // The texture is 256 square, whatever the 3:2 shape of the quad.
        Assert.Equal(256, rt.width);
        Assert.Equal(256, rt.height);
        // The shot camera framed the bounds from the source camera's distance, on the target's layer only.
        Camera shot = RenderTextureGenerator.RenderTextureCamera;
        float distance = Mathf.Sqrt(105f);
        Assert.Equal(1.5f, shot.aspect, 4);
        // The half-height is 1 at distance √105, so fov = 2·atan(1/√105) in degrees, and the
        // aspect is 3/2 = 1.5.
        Assert.Equal(2f * Mathf.Atan(1f / distance) * Mathf.Rad2Deg, shot.fieldOfView, 3);
        // The shot camera stands √105 straight back along z from the bounds centre.
        Assert.Equal(new Vector3(2, 1, 5 - distance), shot.transform.position);
        Assert.Equal(1 << 9, shot.cullingMask);
        Assert.Same(rt, shot.targetTexture);
        // After the shot the target has its own texture, position and rotation back.
        Assert.Same(skin, body.material.mainTexture);
        Assert.Equal(new Vector3(2, 0, 5), target.transform.position);
        Assert.Equal(20f, target.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void InputRaycastPicksTheObjectUnderThePointerAndClicksOnRelease()
    {
        EngineHost.Reset();
        // The scene camera must exist before InputRaycast casts rays through the screen.
        MainCamera();
        Assert.NotNull(UIManager.Instance);
        var box = new GameObject("Chest");
        box.transform.position = new Vector3(0, 0, 10);
        box.AddComponent<BoxCollider>();
        var input = new GameObject("Input").AddComponent<InputRaycast>();
        var picked = new List<string>();
        input.onRaycast = go => picked.Add("ray " + go.name);
        input.onClick = go => picked.Add("click " + go.name);
        // The screen centre looks straight down z at the chest 10 units ahead.
        var centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

        EngineHost.SetMouse(centre, 0, true);
        EngineHost.RunFrames(1);
        // A press on the chest reports a ray hit at once. Releasing only 3 px away still counts as
        // a click.
        EngineHost.SetMouse(centre + new Vector3(3, 0, 0), 0, false);
        EngineHost.RunFrames(1);
        Assert.Equal(new[] { "ray Chest", "click Chest" }, picked);

        // A drag past the threshold is no click; a press on empty space picks nothing.
        picked.Clear();
        EngineHost.SetMouse(centre, 0, true);
        EngineHost.RunFrames(1);
        // Releasing 10 px away is a drag and gives no click. The press at the corner hits nothing,
        // so it reports no pick.
        EngineHost.SetMouse(centre + new Vector3(10, 0, 0), 0, false);
        EngineHost.RunFrames(1);
        EngineHost.SetMouse(Vector3.zero, 0, true);
        EngineHost.RunFrames(1);
        EngineHost.SetMouse(Vector3.zero, 0, false);
        EngineHost.RunFrames(1);
        Assert.Equal(new[] { "ray Chest" }, picked);

        DUtil.ClearGameObject(input.gameObject);
        // Clearing the object also clears its click callback.
        Assert.Null(input.onClick);
    }

    [Fact]
    public void LightDataRestoresLightmapSettingsFromItsJson()
    {
        EngineHost.Reset();
        // The room is named like an instance, and Floor sits one level deeper, under Ground.
        var room = new GameObject("Room(Clone)");
        var floor = Child(Child(room, "Ground"), "Floor").AddComponent<MeshRenderer>();
        floor.sharedMaterial = new Material(Shader.Find("Custom/DiffuseColor"));
        var wall = Child(room, "Wall").AddComponent<MeshRenderer>();
        wall.sharedMaterial = new Material(Shader.Find("Mobile/Diffuse"));
        var data = room.AddComponent<LightData>();
        // Entries are keyed by renderer name. r, g, b, a give a colour, index the lightmap slot,
        // and x, y, z, w the scale and offset.
        data.data = new TextAsset(@"{
            ""Floor"": { ""name"": ""Floor"", ""r"": 0.5, ""g"": 0.25, ""b"": 1, ""a"": 1, ""index"": 1, ""x"": 0.5, ""y"": 0.5, ""z"": 0.25, ""w"": 0 },
            ""Wall"": { ""name"": ""Wall"", ""r"": 0, ""g"": 0, ""b"": 0, ""a"": 0, ""index"": 0, ""x"": 1, ""y"": 1, ""z"": 0, ""w"": 0.5 },
            ""LightmapLength"": 2, ""Mode"": 0 }");

        // The data is loaded straight away with a null argument; no frame is run first.
        data.LoadData(null);

        Assert.Equal(new Color(0.5f, 0.25f, 1, 1), floor.material.color);
        Assert.Equal(1, floor.lightmapIndex);
        Assert.Equal(new Vector4(0.5f, 0.5f, 0.25f, 0), floor.lightmapScaleOffset);
        // The wall's Mobile/Diffuse material keeps white despite its zero colour, while the
        // floor's Custom/DiffuseColor material takes its colour. The wall's scale and offset are
        // still applied.
        Assert.Equal(Color.white, wall.material.color);
        Assert.Equal(new Vector4(1, 1, 0, 0.5f), wall.lightmapScaleOffset);
        Assert.Equal(2, LightmapSettings.lightmaps.Length);
        // LightmapLength 2 sets two lightmaps, and Mode 0 gives NonDirectional.
        Assert.Equal(LightmapsMode.NonDirectional, LightmapSettings.lightmapsMode);
    }

    [Fact]
    public void ParticlesAndAnimatorsSetToIgnoreThePauseRunOnRealTime()
    {
        EngineHost.Reset();
        EngineHost.RunFrames(60);                           // a second after startup
        Time.timeScale = 0;
        var spark = new GameObject("Spark").AddComponent<ParticleSystem>();
        spark.gameObject.AddComponent<RunIgnoreTimeScale>();
        var animator = new GameObject("Hero").AddComponent<Animator>();
        animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { name = "idle", length = 10 } } };
        animator.gameObject.AddComponent<IgnorePauseAnimator>();

        // Half a second: the particles step by each frame, the animator from its first frame on.
        EngineHost.RunFrames(30);
        Assert.Equal(0.5f, spark.time, 3);
        // The particles count all 30 frames, 0.5 s. The animator counts from its first frame,
        // 29/60 s, which is a normalized time of 29/60 ÷ 10 on the 10-second clip.
        Assert.Equal(29 / 60f, animator.GetCurrentAnimatorStateInfo(0).normalizedTime * 10, 3);
    }
}
