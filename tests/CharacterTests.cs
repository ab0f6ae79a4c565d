/*
 * These tests drive character and Spine components through a scripted engine: each test resets
 * EngineHost, builds its GameObjects by hand, then advances time with RunFrames or RunUntil and
 * checks positions, alpha, parents and animation track state. NewState gives a bound and started
 * Lua state for the tests that call components from Lua, and Child hangs a new object under a
 * parent. SpineData turns a list of names and lengths into skeleton data, and Character combines
 * it with an Animator, clips and an action table into a full animated model for the animation
 * tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LuaInterface;
using Spine.Unity;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Characters and Spine: emotions, afterimages, shake.
public class CharacterTests
{
    /// <summary>
    /// The engine is reset before the state is made, so each Lua test starts on an empty scene;
    /// Bind registers the exported types before Start, and the caller owns the state and disposes
    /// it through using.
    /// </summary>
    static LuaState NewState()
    {
        EngineHost.Reset();
        var l = new LuaState();
        LuaBinder.Bind(l);
        l.Start();
        return l;
    }

    /// <summary>
    /// SetParent with false keeps the child's local values, so the new object sits at zero offset
    /// from its parent.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    [Fact]
    public void LuaShowsAnEmotionAboveTheCharacter()
    {
        using (var l = NewState())
        {
            var go = new GameObject("Emotion");
            Child(go, "emotion_base").AddComponent<SpriteRenderer>();
            var face = Child(go, "emotion");
            face.AddComponent<SpriteRenderer>();
            face.transform.localPosition = new Vector3(1, 1, 0);
            l["emotion"] = go.AddComponent<PlayEmotion>();
            // The object is deactivated first, so the activeSelf check below shows that the Lua
            // calls switch it on.
            go.SetActive(false);
            l["base"] = new Texture2D(64, 32);
            l["face"] = new Texture2D(16, 16);
            l["offset"] = new Vector2(0, 5);

            l.DoString("emotion:SetBase(base, 0.5) emotion:SetEmotion(face, offset, 2)");

            Assert.True(go.activeSelf);
            // The root's y takes SetEmotion's last argument (2) and the base's y takes SetBase's
            // second argument (0.5).
            Assert.Equal(2f, go.transform.localPosition.y);
            Assert.Equal(0.5f, go.transform.Find("emotion_base").localPosition.y);
            Sprite sprite = face.GetComponent<SpriteRenderer>().sprite;
            Assert.Same(l["face"], sprite.texture);
            // The face started at (1,1,0) and the offset (0,5) moves it to (1,6,0), so the offset
            // is added to the starting place.
            Assert.Equal(new Vector3(1, 6, 0), face.transform.localPosition);
            // Shown again with the same offset, it stays where it is.
            l.DoString("emotion:SetEmotion(face, offset, 2)");
            // A second call with the same offset leaves (1,6,0) rather than reaching (1,11,0), so
            // the offset is not added up over calls.
            Assert.Equal(new Vector3(1, 6, 0), face.transform.localPosition);
        }
    }

    [Fact]
    public void AfterimagesSpawnAtTheTargetAndFade()
    {
        EngineHost.Reset();
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        var target = new GameObject("Hero");
        target.transform.position = new Vector3(2, 0, 5);
        var body = target.AddComponent<MeshRenderer>();
        body.bounds = new Bounds(new Vector3(2, 1, 5), new Vector3(2, 2, 0));
        body.sharedMaterial = new Material { mainTexture = new Texture2D(8, 8) };
        var trail = new GameObject("Trail").AddComponent<GhostController>();
        trail.Target = target;
        trail.SourceCamera = camera;
        trail.renderMaterial = new Material();
        trail.interval = 0.5f;
        // One ghost is spawned every 0.5 s, and at most two exist at once.
        trail.maxGhost = 2;

        EngineHost.RunUntil(() => Object.FindObjectsOfType<Ghost>().Length == 1, 60);
        Ghost first = Object.FindObjectOfType<Ghost>();
        // Ghosts are grouped under a GhostParent object; the expected (1,0,5) is the bounds centre
        // (2,1,5) minus half its size (1,1,0), with z kept at the target's 5.
        Assert.Equal("GhostParent", first.transform.parent.name);
        // The quad starts at the bottom-left of the target's bounds, at the target's depth.
        Assert.Equal(new Vector3(1, 0, 5), first.transform.position);
        Assert.NotNull(first.rt);

        EngineHost.RunFrames(20);
        // After 20 more frames the first ghost has faded part of the way but is not yet gone.
        Assert.InRange(first.alpha, 0.5f, 0.9f);
        // The alpha field is pushed into the renderer's material colour each frame.
        Assert.Equal(first.alpha, first.GetComponent<MeshRenderer>().material.color.a);

        // Once two ghosts are out, the oldest is reused for the next one and starts bright again.
        EngineHost.RunUntil(() => Object.FindObjectsOfType<Ghost>().Length == 2, 60);
        Ghost second = Object.FindObjectsOfType<Ghost>().Single(g => g != first);
        // Each ghost holds its own material instance, so fading one leaves the other's colour
        // alone.
        Assert.NotSame(first.GetComponent<MeshRenderer>().material, second.GetComponent<MeshRenderer>().material);
        float faded = first.alpha;
        // With maxGhost at 2, the next spawn reuses the oldest ghost, so its alpha climbing back
        // up marks the reuse while the count stays at 2.
        EngineHost.RunUntil(() => first.alpha > faded, 60);
        Assert.Equal(2, Object.FindObjectsOfType<Ghost>().Length);
    }

    [Fact]
    public void ShakeMovesATransformAndPutsItBack()
    {
        EngineHost.Reset();
        var parent = new GameObject("Player");
        var model = Child(parent, "Model");
        model.transform.localPosition = new Vector3(1, 2, 3);
        ShakeManager shake = MonoNewSingleton<ShakeManager>.Instance;

        shake.SetShake(model.transform, 0, 0.5f, 4, 0.5f, Vector3.right, (int)ShakeManager.ShakeType.fix);
        EngineHost.RunFrames(10);
        Assert.True(shake.isShaking);
        // The shake puts a "shakeNode" between the model and its parent and moves that node, along
        // x only for Vector3.right, leaving the model's own local position untouched.
        Transform node = model.transform.parent;
        Assert.Equal("shakeNode", node.name);
        Assert.NotEqual(0f, node.localPosition.x);
        Assert.Equal(0f, node.localPosition.y);
        Assert.Equal(new Vector3(1, 2, 3), model.transform.localPosition);

        // Once the shake has ended, the model goes back under its parent and the node is
        // destroyed.
        EngineHost.RunFrames(30);
        Assert.False(shake.isShaking);
        Assert.Same(parent.transform, model.transform.parent);
        Assert.Equal(new Vector3(1, 2, 3), model.transform.localPosition);
        Assert.Null(GameObject.Find("shakeNode"));

        // A shake of another target while one runs moves that target and puts the first back.
        var other = Child(parent, "Weapon");
        shake.SetShake(model.transform, 0, 0.5f, 4, 0.5f, Vector3.right, (int)ShakeManager.ShakeType.fix);
        shake.SetShake(other.transform, 0, 0.5f, 4, 0.5f, Vector3.right, (int)ShakeManager.ShakeType.fix);
        // Starting a shake on another target ends the running one first, so the model is back
        // under its parent at once.
        Assert.Same(parent.transform, model.transform.parent);
        Assert.Equal("shakeNode", other.transform.parent.name);
        EngineHost.RunFrames(40);
        Assert.Same(parent.transform, other.transform.parent);

        // After clear, shakes are refused.
        shake.clear();
        // After clear, SetShake starts nothing, so isShaking stays false.
        shake.SetShake(model.transform, 0, 0.5f, 4, 0.5f, Vector3.right, (int)ShakeManager.ShakeType.fix);
        Assert.False(shake.isShaking);
    }

    // Spine data as a Spine JSON export: each animation lasts until its last key.
    static SkeletonDataAsset SpineData(params (string name, float length)[] animations)
    {
        // Each animation gets one root rotate timeline with keys at 0 and at its length, so
        // ("attack@1", 0.5f) makes an animation 0.5 s long; the doubled braces in the interpolated
        // string come out as single JSON braces.
        var asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        asset.skeletonJSON = new TextAsset("{\"animations\":{" + string.Join(",", animations.Select(a =>
            $"\"{a.name}\":{{\"bones\":{{\"root\":{{\"rotate\":[{{\"time\":0}},{{\"time\":{a.length}}}]}}}}}}")) + "}}");
        return asset;
    }

    static AnimationClip Clip(string name, float length, bool loop, params AnimationEvent[] events)
        => new AnimationClip { name = name, length = length, isLooping = loop, events = events };

    // A character model as the game has one: its body, an Animator with the controller's clips, its Spine
    // object and its action table; the Spine characters' shared render camera.
    internal static AnimationControll Character(GameObject model, Dictionary<string, Action<string>> events)
    {
        // The merge camera is created only when none exists, so a second Character in the same
        // scene reuses it.
        if (Object.FindObjectOfType<CameraMergeRender>() == null)
            new GameObject("CameraMergeRender").AddComponent<CameraMergeRender>().camera = new GameObject("MergeCamera").AddComponent<Camera>();
        var spine = new GameObject("Spine").AddComponent<SkeletonAnimation>();
        spine.skeletonDataAsset = SpineData(("idle@1", 1f), ("attack@1", 0.5f), ("damaged", 0.3f));
        var body = Child(model, "Planebody").AddComponent<SkinnedMeshRenderer>();
        body.sharedMaterial = new Material();
        // The attack clip carries a Damage_Point event at 0.2 s with "0.5" as its parameter, which
        // the attack-point and damage callback checks below rely on.
        model.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
        {
            animationClips = new[] { Clip("idle@1", 1f, true), Clip("damaged", 0.3f, false),
                Clip("attack@1", 0.5f, false, new AnimationEvent { functionName = "Damage_Point", time = 0.2f, stringParameter = "0.5" }) }
        };
        var ctrl = model.AddComponent<AnimationControll>();
        ctrl.SpineObj = spine.gameObject;
        ctrl.otherPartPath = new List<string>();
        ctrl.damagedAnima = new AnimationClip[0];
        // The action table maps each trigger condition to a clip name; "damaged" has no entry
        // here.
        ctrl.actionInfo = new TextAsset("{\"data\":[{\"condition\":\"attack@1\",\"clipName\":\"attack@1\"},{\"condition\":\"idle@1\",\"clipName\":\"idle@1\"}]}");
        // Init runs last, after every field it reads has been set.
        ctrl.Init(events);
        return ctrl;
    }

    [Fact]
    public void AnimationControllPlaysQueuedAnimationsAndCallsBack()
    {
        EngineHost.Reset();
        var log = new List<string>();
        var ctrl = Character(new GameObject("Model"), new Dictionary<string, Action<string>> { { "damagePoint", p => log.Add("damage " + p + " @" + Time.frameCount) } });
        // One attack point and a first shake time of 0.2 both come from the single event in the
        // attack clip.
        Assert.Equal(1, ctrl.GetAllAttackPoints(1));
        Assert.Equal(0.2f, ctrl.GetFirstAttackShakeTime(1));

        ctrl.SetAnimation("attack@1", false, (n, clip) => log.Add("done " + n + " " + clip + " @" + Time.frameCount), 2, (n, clip) => log.Add("start " + clip));
        ctrl.SetAnimation("damaged@1");   // queued behind the attack; any damaged request plays "damaged"
        EngineHost.RunFrames(1);
        Assert.Equal("attack@1", ctrl.GetCurrentTriggerName());
        Assert.Equal("attack@1", ctrl.spine.AnimationName);
        EngineHost.RunFrames(1);
        Assert.Equal("damaged", ctrl.GetCurrentTriggerName());
        Assert.Equal("damaged", ctrl.spine.AnimationName);
        Assert.Equal(new[] { "start attack@1" }, log);

        ctrl.SetAnimation("attack@1", false, (n, clip) => log.Add("done " + n + " " + clip + " @" + Time.frameCount), 2);
        // The frame after this one is the attack's first frame, and the callback frame numbers
        // below are counted from it.
        int first = Time.frameCount + 1;
        EngineHost.RunFrames(40);
        // The attack's 12th frame reaches the event at 0.2 s and its 30th the end at 0.5 s.
        Assert.Equal(new[] { "start attack@1", "damage 0.5 @" + (first + 11), "done 2 attack@1 @" + (first + 29) }, log);
        // Spine stops at the clip's end with the Animator instead of running past it.
        Assert.InRange(ctrl.spine.AnimationState.GetCurrent(0).TrackTime, 0.48f, 0.5f);

        // A frozen character does not move on.
        ctrl.FrozeAnima(true);
        ctrl.SetAnimation("idle@1");
        EngineHost.RunFrames(2);
        // The normalized time is read after two frames so the idle request has had its chance to
        // apply, and ten more frames leave it unchanged.
        float at = ctrl.Animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
        EngineHost.RunFrames(10);
        Assert.Equal(at, ctrl.Animator.GetCurrentAnimatorStateInfo(0).normalizedTime);
    }

    [Fact]
    public void CharacterAnimationChangeWithoutANameStepsTheModelByTheTimelinesSteps()
    {
        EngineHost.Reset();
        var ctrl = Character(new GameObject("Model"), null);
        ctrl.SetAnimationImm("idle@1");
        EngineHost.RunFrames(1);
        var change = Child(new GameObject("Cutscene").AddComponent<DDirector.Cutscene>().gameObject, "Change").AddComponent<CharacterAnimationChangeEvent>();
        change.Duration = 1;
        change.animator = ctrl;
        float at = ctrl.spine.AnimationState.GetCurrent(0).TrackTime;
        // Two steps of 0.1 s must move the Spine track on by their sum, 0.2 s, measured from the
        // track time read before them.
        change.UpdateTime(null, 0.1f, 0.1f);
        change.UpdateTime(null, 0.2f, 0.1f);
        Assert.Equal(at + 0.2f, ctrl.spine.AnimationState.GetCurrent(0).TrackTime, 3);
    }

    [Fact]
    public void PlaySpineAnimPlaysAndBlendsOnTheSkeleton()
    {
        using (var l = NewState())
        {
            var go = new GameObject("Hero");
            var graphic = go.AddComponent<SkeletonGraphic>();
            graphic.skeletonDataAsset = SpineData(("original", 1f), ("stay", 2f), ("sad", 1f));
            var tap = go.AddComponent<ClikSpineChaniControl>();
            // PlaySpineAnim is fetched, not added, so it is expected on the object once
            // ClikSpineChaniControl has been added.
            l["anim"] = go.GetComponent<PlaySpineAnim>();

            l.DoString("anim:PlayerSpineAnimation('stay', 0)");
            Assert.Equal("stay", graphic.AnimationState.GetCurrent(0).Animation.Name);

            // With an animation on track 1, the next one is mixed in after it.
            graphic.AnimationState.SetAnimation(1, "original", true);
            tap.SetPlayerSpineName("sad");
            Spine.AnimationStateData data = graphic.skeletonDataAsset.GetAnimationStateData();
            // SetPlayerSpineName sets an 0.8 s mix from "original" to "sad" and queues "sad"
            // behind the animation on track 1.
            Assert.Equal(0.8f, data.GetMix(data.SkeletonData.FindAnimation("original"), data.SkeletonData.FindAnimation("sad")));
            Assert.Equal("sad", graphic.AnimationState.GetCurrent(1).Next.Animation.Name);
            // It starts 0.8 s before "original" ends.
            EngineHost.RunFrames(20);
            Assert.Equal("sad", graphic.AnimationState.GetCurrent(1).Animation.Name);
        }
    }

    [Fact]
    public void EmotionSpineControlNodsTheModelAlongTheCurveOfItsEmotionAsset()
    {
        EngineHost.Reset();
        // A temporary data root holds a MotionCurve asset whose yScaleCurve runs from 0 at 0 s to
        // 1 at 1 s with tangents of 1, a straight line.
        string data = Directory.CreateTempSubdirectory("chartest_").FullName;
        Directory.CreateDirectory(Path.Combine(data, "Resources", "Emotion"));
        File.WriteAllText(Path.Combine(data, "Resources", "Emotion", "Nod.asset"), @"{ ""type"": ""MotionCurve"", ""fields"": {
            ""stayCurve"": { ""m_Keys"": [ { ""time"": 0, ""value"": 0 }, { ""time"": 1, ""value"": 0 } ] },
            ""staySpeedCurve"": { ""m_Keys"": [ { ""time"": 0, ""value"": 1 } ] },
            ""yScaleCurve"": { ""m_Keys"": [ { ""time"": 0, ""value"": 0, ""outTangent"": 1 }, { ""time"": 1, ""value"": 1, ""inTangent"": 1 } ] } } }");
        // Pointing the data path at the temporary root lets "Emotion/Nod.asset" resolve to the
        // file written above.
        EngineHost.SetPaths(data, Path.Combine(data, "persistent"));
        var go = new GameObject("Hero");
        go.AddComponent<SkeletonGraphic>().skeletonDataAsset = SpineData(("original", 1f), ("stay", 2f), ("sad", 1f));
        var emotion = go.AddComponent<EmotionSpineControl>();
        emotion.InitTracks("Emotion/Nod.asset", 0, "original", 1f, true, 1, "stay", 0.7f, true);

        emotion.PlaySpineEmotion("sad", 0.7f);
        EngineHost.RunFrames(30);                       // half a second: the nod's scale curve is at 0.5
        // The expected 1.5 is the base scale of 1 plus the curve's 0.5 at half a second.
        Assert.Equal(1.5f, go.transform.localScale.y, 3);
        EngineHost.RunFrames(40);                       // past the curve's end: the scale is put back
        Assert.Equal(Vector3.one, go.transform.localScale);
    }

    [Fact]
    public void ClikSpineChaniControlNamesTheTappedPartLeavingOutTheWeapon()
    {
        EngineHost.Reset();
        UIManager.uiCamera = new GameObject("UICamera").AddComponent<Camera>();
        // Both colliders sit at the origin under the screen centre, so the tap hits both and the
        // weapon has to be passed over.
        UIManager.uiCamera.orthographic = true;
        new GameObject("weapon").AddComponent<BoxCollider2D>();
        new GameObject("body").AddComponent<BoxCollider2D>();
        string tapped = null;
        new GameObject("Hero").AddComponent<ClikSpineChaniControl>().renameFunc = name => tapped = name;
        // The mouse is placed at the screen centre with button 0 held, and one frame lets the
        // control see the tap.
        EngineHost.SetMouse(new Vector2(Screen.width / 2f, Screen.height / 2f), 0, true);
        EngineHost.RunFrames(1);
        Assert.Equal("body", tapped);
    }

    [Fact]
    public void RaycastCharacterPicksTheVisibleCharacterUnderThePoint()
    {
        EngineHost.Reset();
        var camera = new GameObject("SceneCamera").AddComponent<Camera>();
        // The camera at z = -10 looks at the origin, where the 2 by 2 quad lies.
        camera.transform.position = new Vector3(0, 0, -10);
        UIManager.sceneCamera = camera;
        var root = new GameObject("Character");
        var model = Child(Child(root, "Player"), "Model");
        var body = Child(model, "Planebody");
        body.layer = LayerMask.NameToLayer("ShadowUser");
        var skin = body.AddComponent<SkinnedMeshRenderer>();
        skin.sharedMesh = new Mesh
        {
            vertices = new[] { new Vector3(-1, -1, 0), new Vector3(1, -1, 0), new Vector3(1, 1, 0), new Vector3(-1, 1, 0) },
            uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) },
            triangles = new[] { 0, 1, 2, 0, 2, 3 },
        };
        // The left half of the texture is transparent.
        var texture = new Texture2D(2, 1);
        // Only the right pixel is set to white, so a point with u above 0.5 lands on opaque
        // texture.
        texture.SetPixel(1, 0, Color.white);
        skin.sharedMaterial = new Material(Shader.Find("Custom/Character")) { mainTexture = texture };
        skin.sharedMaterial.SetVector("_Limit", new Vector4(0, 1, 0, 1));
        var picker = root.AddComponent<RaycastCharacter>();
        // Colliders are built before any raycast.
        picker.SetCharacterCollider();

        // x = 0.8 maps to u 0.9, an opaque texel, and the hit returns Model, the body's parent; x
        // = -0.8 maps to u 0.1, transparent, and x = 3 misses the quad.
        Assert.Same(model, picker.Raycast(camera.WorldToScreenPoint(new Vector3(0.8f, 0.2f, 0))));
        Assert.Null(picker.Raycast(camera.WorldToScreenPoint(new Vector3(-0.8f, 0.2f, 0))));
        Assert.Null(picker.Raycast(camera.WorldToScreenPoint(new Vector3(3f, 0f, 0))));

        // The mouse button picks too: an untagged collider is taken as it is.
        var box = new GameObject("Chest").AddComponent<BoxCollider>();
        box.transform.position = new Vector3(3, 0, 0);
        // The same point at x = 3 that missed before now hits the box.
        Assert.Same(box.gameObject, picker.Raycast(camera.WorldToScreenPoint(new Vector3(3f, 0f, 0))));
    }
}
