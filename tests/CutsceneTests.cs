/*
 * These tests drive BattleRoot from Lua. Each one writes cutscene prefabs as JSON text into a new
 * temporary data folder and builds a scene with a camera, two fighters and a hidden tower. It then
 * calls StartCutScene from Lua and steps frames with EngineHost until the playing cutscene's
 * running time or the Lua log reaches a mark. The Lua callbacks append to a `log` table, which is
 * read back comma-joined to check the order of start, play, event and finish calls. The static
 * scene fields are reassigned by every Battle call, so a test must call Battle before reading
 * them.
 */
using System;
using System.IO;
using LuaInterface;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Cutscenes: BattleRoot plays a skill's cutscene list on the DDirector sequencer.
public class CutsceneTests
{
    // An action when it has a duration, else an event.
    static string Item(string name, string type, float fire, float duration, string fields = "")
        => $@"{{ ""name"": ""{name}"", ""components"": [ {{ ""type"": ""{type}"", ""fields"": {{ ""firetime"": {fire}{(duration > 0 ? @", ""duration"": " + duration : "")}{fields} }} }} ] }}";

    // A cutscene prefab: the player at its root, the Cutscene with one global track of the given items.
    static string Prefab(float duration, params string[] items) => $@"{{ ""name"": ""Skill"", ""components"": [ {{ ""type"": ""CutSceneStartPlay"" }} ],
        ""children"": [ {{ ""name"": ""Cutscene"", ""components"": [ {{ ""type"": ""DDirector.Cutscene"", ""fields"": {{ ""duration"": {duration} }} }} ],
        ""children"": [ {{ ""name"": ""Director"", ""components"": [ {{ ""type"": ""DDirector.DirectorGroup"" }} ],
        ""children"": [ {{ ""name"": ""Global"", ""components"": [ {{ ""type"": ""DDirector.GlobalItemTrack"" }} ],
        ""children"": [ {string.Join(", ", items)} ] }} ] }} ] }} ] }}";

    /// <summary>
    /// Timeline: the cut-in runs from 0.1 to 0.3, the move from 0.5 to 1.0, the fade from 1.0 to
    /// 1.5 and the half time scale from 1.5 to 1.8. That is why the test expects 0.5 at 1.55 and 1
    /// again at 1.85.
    /// </summary>
    static readonly string Skill = Prefab(2,
        @"{ ""name"": ""LiHui"", ""components"": [ { ""type"": ""LiHuiNode"" },
            { ""type"": ""LiHui2Event"", ""fields"": { ""firetime"": 0.1, ""duration"": 0.2, ""lihui"": { ""ref"": ""Cutscene/Director/Global/LiHui"" } } } ] }",
        Item("Look", "CameraChangeTimeEvent", 0.1f, 0.2f, @", ""mode"": ""changeToAttacked2"""),
        Item("Move", "CameraMoveEvent", 0.5f, 0.5f),
        Item("Fade", "FadeOutEvent", 1f, 0.5f),
        Item("Slow", "TimeScaleEvent", 1.5f, 0.3f, @", ""scale"": 0.5"));

    /// <summary>
    /// All three items fire at 0.2 with runtimeRevertMode ALL, so they have taken effect by 0.6.
    /// The idle item has zero duration, so Item writes no duration field and it stays an event.
    /// </summary>
    static readonly string Revert = Prefab(1,
        Item("Fade", "FadeOutEvent", 0.2f, 0.3f, @", ""runtimeRevertMode"": ""ALL"", ""AttackFadeOut"": false"),
        Item("Hide", "DDirector.HideEvent", 0.2f, 0.3f, @", ""runtimeRevertMode"": ""ALL"""),
        Item("Idle", "SetAttackIdleEvent", 0.2f, 0, @", ""runtimeRevertMode"": ""ALL"""));

    /// <summary>
    /// A single event at 0.2 with deleteAnimation set; its test checks at 0.3 that the animation
    /// root is gone.
    /// </summary>
    static readonly string Delete = Prefab(1,
        Item("Revert", "CharactorRevertEvent", 0.2f, 0, @", ""deleteAnimation"": true"));

    // Camera cuts to a second and a third attacker the skill lacks.
    static readonly string Cut = Prefab(1,
        Item("Cut", "CameraChangeEvent", 0.1f, 0, @", ""mode"": ""changeToAttack2"""),
        Item("Look", "CameraChangeTimeEvent", 0.1f, 0.2f, @", ""mode"": ""changeToAttack3"""));

    /// <summary>
    /// Set by Battle at (0, 2, -10); the tests expect this position and an identity rotation once
    /// play ends.
    /// </summary>
    static Camera camera;
    /// <summary>
    /// friend and enemy are the Player bodies of Friend_1 and Enemy_1; tower is listed in a
    /// HideNodes component. The tests read the alpha of their materials.
    /// </summary>
    static Renderer friend, enemy, tower;
    /// <summary>
    /// The character under the friend's Player, put on attack@1 so the reverts can be checked
    /// against that trigger name.
    /// </summary>
    static AnimationControll attacker;

    // A battle: its camera, the friend at slot 1 attacking the enemy at slot 1, a tower among the scenery,
    // and the skill's cutscene list; Lua keeps what it hears in `log`.
    static LuaState Battle(params string[] cutscenes)
    {
        EngineHost.Reset();
        // A GUID in "N" format has no hyphens, so every call gets its own folder and no two tests
        // share prefab files.
        string data = Path.Combine(Path.GetTempPath(), "cutscene_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(data, "Resources", "Cutscenes"));
        // Written under Resources/Cutscenes, so the names given to Battle, such as
        // "Cutscenes/Skill", refer to these files.
        File.WriteAllText(Path.Combine(data, "Resources", "Cutscenes", "Skill.prefab"), Skill);
        File.WriteAllText(Path.Combine(data, "Resources", "Cutscenes", "Revert.prefab"), Revert);
        File.WriteAllText(Path.Combine(data, "Resources", "Cutscenes", "Cut.prefab"), Cut);
        File.WriteAllText(Path.Combine(data, "Resources", "Cutscenes", "Delete.prefab"), Delete);
        // Set only after the files exist; the persistent path is a subfolder of the same temporary
        // folder.
        EngineHost.SetPaths(data, Path.Combine(data, "persistent"));

        var root = new GameObject("BattleRoot").AddComponent<BattleRoot>();
        camera = Child(root.gameObject, "Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 2, -10);
        // The friend is at x = -2 and the enemy at x = 2, each with a center 1 above its Player.
        friend = Fighter(root, "Friend_1", -2);
        attacker = CharacterTests.Character(Child(friend.gameObject, "Model"), null);
        // Set at once rather than through a transition, so the attacker is in attack@1 before the
        // cutscene starts.
        attacker.SetAnimationImm("attack@1");
        enemy = Fighter(root, "Enemy_1", 2);
        var build = Child(root.gameObject, "Build");
        tower = Child(build, "Tower").AddComponent<MeshRenderer>();
        tower.sharedMaterial = new Material();
        // The tower has no slot; only this HideNodes list connects it to the hide item, which the
        // Revert test sees take its alpha to 0.
        build.AddComponent<HideNodes>().nodes.Add(tower.gameObject);

        var skill = new GameObject("SkillData").AddComponent<CutSceneData>();
        // Cutscenes play in list order, logged by index as "play 0", "play 1".
        skill.Cutscenes = new System.Collections.Generic.List<string>(cutscenes);
        // Camp Friend at position1 and camp Enemy at position1 match the slots Friend_1 and
        // Enemy_1 built above.
        skill.Attack.Add(new CutSceneData.Camp { camp = CutSceneData.CutSceneCamp.Friend, pos = CutSceneData.CampPosition.position1 });
        skill.Attacked.Add(new CutSceneData.Camp { camp = CutSceneData.CutSceneCamp.Enemy, pos = CutSceneData.CampPosition.position1 });

        var l = new LuaState();
        // Bindings are registered before Start; root and skill then become Lua globals for the
        // script below.
        LuaBinder.Bind(l);
        l.Start();
        l["root"] = root;
        l["skill"] = skill;
        // StartCutScene comes last, after every callback is set, so 'start' is logged. eventFunc
        // adds " with its node" only when a node is passed.
        l.DoString(@"log = {}
            root.AnimationStart = function() log[#log + 1] = 'start' end
            root.PlayStart = function(i) log[#log + 1] = 'play ' .. i end
            root.AnimationFinish = function() log[#log + 1] = 'finish' end
            root.eventFunc = function(name, id, node) log[#log + 1] = name .. (node and ' with its node' or '') end
            root:StartCutScene(skill)");
        return l;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        // Passing false keeps the new object's local position at zero under the parent, so
        // positions set later are relative to the right place.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static Renderer Fighter(BattleRoot root, string slot, float x)
    {
        // The slot/Rotation/Player path under the root is what the Friend and Enemy camps are
        // looked up by.
        var player = Child(Child(Child(root.gameObject, slot), "Rotation"), "Player");
        player.transform.position = new Vector3(x, 0, 0);
        // With the Player at (-2, 0, 0), the friend's center is at (-2, 1, 0). The camera's end
        // position (-2, 4.5, -8) adds (0, 3.5, -8) to it.
        Child(player, "center").transform.localPosition = new Vector3(0, 1, 0);
        var body = player.AddComponent<MeshRenderer>();
        body.sharedMaterial = new Material();
        return body;
    }

    /// <summary>
    /// An empty log joins to an empty string, which EndsWith checks simply do not match yet.
    /// </summary>
    static string Log(LuaState l) => (string)l.DoString("return table.concat(log, ',')")[0];
    /// <summary>
    /// Null before a prefab has loaded and after the last cutscene ends.
    /// </summary>
    static DDirector.Cutscene Playing => Object.FindObjectOfType<DDirector.Cutscene>();
    /// <summary>
    /// False while nothing plays, so a wait keeps stepping through loading until the given time is
    /// reached.
    /// </summary>
    static bool At(float time) => Playing != null && Playing.RunningTime >= time;

    [Fact]
    public void BattleRootPlaysTheSkillsCutsceneAndRestoresTheCamera()
    {
        using (var l = Battle("Cutscenes/Skill"))
        {
            Assert.True(EngineHost.RunUntil(() => At(0.4f), 60));
            // By 0.4 the cut-in (0.1 to 0.3) has started with its node and ended.
            Assert.Equal("start,play 0,LihuiStart with its node,LihuiEnd", Log(l));
            Assert.True(BattleRoot.isPlaySkill);
            // The change to a second defender the skill lacks leaves the camera where it is.
            Assert.Equal(new Vector3(0, 2, -10), camera.transform.position);

            // The camera ends its move 3.5 up and 8 back from the attacker's center, looking at it.
            Assert.True(EngineHost.RunUntil(() => At(1.05f), 60));
            Assert.Equal(new Vector3(-2, 4.5f, -8), camera.transform.position);
            Assert.True(Vector3.Angle(camera.transform.forward, new Vector3(0, -3.5f, 8)) < 0.1f);
            // At 1.05 the fade (1.0 to 1.5) has only just begun, so the enemy's alpha lies between
            // 0.8 and 0.99.
            Assert.InRange(enemy.material.color.a, 0.8f, 0.99f);

            Assert.True(EngineHost.RunUntil(() => At(1.55f), 60));
            // At 1.55 the fade is over and neither fighter is left out of it.
            Assert.Equal(0f, friend.material.color.a);
            Assert.Equal(0f, enemy.material.color.a);
            Assert.Equal(0.5f, Time.timeScale);
            Assert.True(EngineHost.RunUntil(() => At(1.85f), 60));
            Assert.Equal(1f, Time.timeScale);

            Assert.True(EngineHost.RunUntil(() => Log(l).EndsWith("LihuiEnd,finish"), 60));
            Assert.Null(Playing);
            Assert.False(BattleRoot.isPlaySkill);
            Assert.Equal(new Vector3(0, 2, -10), camera.transform.position);
            Assert.Equal(Quaternion.identity, camera.transform.rotation);
        }
    }

    [Fact]
    public void BattleRootPlaysOneSequenceAtATimeAndOneStartedFromItsFinish()
    {
        using (var l = Battle("Cutscenes/Revert"))
        {
            // A second start while the first still loads is ignored; one from the finish plays.
            l.DoString(@"root:StartCutScene(skill)
                root.AnimationFinish = function() log[#log + 1] = 'finish' root.AnimationFinish = function() log[#log + 1] = 'again' end root:StartCutScene(skill) end");
            Assert.True(EngineHost.RunUntil(() => Log(l).EndsWith("again"), 240));
            // The start made during loading added nothing to the log; the one made from the finish
            // played once, ending in 'again'.
            Assert.Equal("start,play 0,finish,start,play 0,again", Log(l));
        }
    }

    [Fact]
    public void ACameraCutToAnAttackerTheSkillLacksLeavesTheCamera()
    {
        string error = null;
        // Only exceptions are kept; the handler is removed in finally before the check, so later
        // tests cannot set error.
        Application.LogCallback onLog = (text, trace, type) => { if (type == LogType.Exception) error = text; };
        Application.logMessageReceived += onLog;
        try
        {
            using (var l = Battle("Cutscenes/Cut"))
            {
                // By 0.3 both cuts, fired at 0.1, have run.
                Assert.True(EngineHost.RunUntil(() => At(0.3f), 60));
                Assert.Equal(new Vector3(0, 2, -10), camera.transform.position);
                Assert.True(EngineHost.RunUntil(() => Log(l).EndsWith("finish"), 120));
            }
        }
        finally { Application.logMessageReceived -= onLog; }
        Assert.Null(error);
    }

    [Fact]
    public void LuaPausesResumesAndSkipsTheCutscenes()
    {
        // Two copies of the same prefab, so "play 1" marks the move to the second.
        using (var l = Battle("Cutscenes/Skill", "Cutscenes/Skill"))
        {
            Assert.True(EngineHost.RunUntil(() => At(0.3f), 60));
            l.DoString("root:Pause()");
            float at = Playing.RunningTime;
            // Thirty frames while paused leave RunningTime unchanged.
            EngineHost.RunFrames(30);
            Assert.Equal(at, Playing.RunningTime);
            l.DoString("root:Resume()");
            EngineHost.RunFrames(6);
            // At 60 frames per second, 6 frames add 0.1 s; the comparison is to 3 decimals.
            Assert.Equal(at + 0.1f, Playing.RunningTime, 3);

            // Next stops the first cutscene and starts the second; a second Next stops that one
            // and finishes the list.
            l.DoString("root:Next()");
            Assert.True(EngineHost.RunUntil(() => Log(l).EndsWith("play 1"), 60));
            l.DoString("root:Next()");
            Assert.True(EngineHost.RunUntil(() => Log(l).EndsWith("finish"), 60));
            // Stopping a cutscene ends its cut-in again, started or not.
            Assert.Equal("start,play 0,LihuiStart with its node,LihuiEnd,LihuiEnd,play 1,LihuiEnd,finish", Log(l));
            Assert.Null(Playing);
            // Both cutscenes were skipped, yet the time scale and camera end up at their starting
            // values.
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(new Vector3(0, 2, -10), camera.transform.position);
        }
    }

    [Fact]
    public void ItemsThatRevertPutBackWhatTheyChanged()
    {
        using (var l = Battle("Cutscenes/Revert"))
        {
            // At 0.6 the fade and hide (0.2 to 0.5) have applied and the idle event has fired.
            Assert.True(EngineHost.RunUntil(() => At(0.6f), 60));
            Assert.Equal(0f, enemy.material.color.a);
            Assert.Equal(1f, friend.material.color.a);   // the attacker is left out of this fade
            Assert.Equal(0f, tower.material.color.a);
            Assert.True(attacker.IsIdle());

            Assert.True(EngineHost.RunUntil(() => Log(l).EndsWith("finish"), 60));
            // After finish, the ALL revert mode has undone the fade, the hide and the idle.
            Assert.Equal(1f, enemy.material.color.a);
            Assert.Equal(1f, tower.material.color.a);
            Assert.Equal("attack@1", attacker.GetCurrentTriggerName());
        }
    }

    [Fact]
    public void SetAttackIdleRevertsTheAttackerOfAnAnimationRootToo()
    {
        using (var l = Battle("Cutscenes/Revert"))
        {
            // Under an animation root the attackers sit in slots Attack_1...; their model holds the controller.
            var slot = Child(new GameObject("Animation").AddComponent<AnimationRoot>().gameObject, "Attack_1");
            // A second controller under PlayerNode/Model, separate from the battle root's
            // attacker.
            var shown = CharacterTests.Character(Child(Child(slot, "PlayerNode"), "Model"), null);
            shown.SetAnimationImm("attack@1");
            Assert.True(EngineHost.RunUntil(() => At(0.6f), 60));
            Assert.True(shown.IsIdle());
            Assert.True(EngineHost.RunUntil(() => Log(l).EndsWith("finish"), 60));
            Assert.Equal("attack@1", shown.GetCurrentTriggerName());
        }
    }

    [Fact]
    public void CharactorRevertThatDeletesTheAnimationRootRevertsTheBattleRootsFighters()
    {
        using (var l = Battle("Cutscenes/Delete"))
        {
            // Created after Battle but before the event at 0.2, so the delete finds it.
            new GameObject("Animation").AddComponent<AnimationRoot>();
            Assert.True(EngineHost.RunUntil(() => At(0.3f), 60));
            Assert.Null(CutSceneUtility.GetAnimationRoot());
            // The fighter under the battle root is reverted as well, then returns to attack@1
            // after finish.
            Assert.True(attacker.IsIdle());
            Assert.True(EngineHost.RunUntil(() => Log(l).EndsWith("finish"), 60));
            Assert.Equal("attack@1", attacker.GetCurrentTriggerName());
        }
    }
}
