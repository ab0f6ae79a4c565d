/*
 * Runs Lua through the shared LuaMgr with the project's bindings, and checks calls from C# into
 * Lua and back, LuaMono lifecycle forwarding, error text and number formatting. Each test writes
 * its Lua sources into its own temp directory, starts a fresh state with StartLua, and adds that
 * directory as a search path before loading anything. xUnit builds a new instance for each test,
 * so the constructor's reset and ContentMode switch, and the teardown in Dispose, wrap every test
 * separately.
 */
using System;
using System.IO;
using LuaInterface;
using UnityEngine;
using Xunit;

// Lua runtime: LuaMgr's state with the project's bindings, calls both ways, LuaMono, errors.
public class LuaTests : IDisposable
{
    /// <summary>
    /// The GUID in N format makes the name unique, so no test reads files another one wrote.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "luatests-" + Guid.NewGuid().ToString("N"));

    public LuaTests()
    {
        EngineHost.Reset();
        Directory.CreateDirectory(dir);
        EngineGlobal.luaMode = EngineGlobal.LuaMode.ContentMode;
    }

    public void Dispose()
    {
        // The objects go first: a LuaMono calls into Lua as it is disabled.
        EngineHost.Reset();
        LuaMgr.Instance.Close();
        EngineGlobal.luaMode = EngineGlobal.LuaMode.ResourceMode;
        Directory.Delete(dir, true);
    }

    // As the boot does it: a new state, started on the object that runs its looper.
    LuaMgr StartLua(params string[] files)
    {
        // files alternates names and contents: even indexes are file names and odd ones their
        // text, so the count must be even.
        for (int i = 0; i < files.Length; i += 2) File.WriteAllText(Path.Combine(dir, files[i]), files[i + 1]);
        var mgr = LuaMgr.Instance;
        mgr.Restart();
        mgr.LaterStart(new GameObject("Lua"));
        return mgr;
    }

    [Fact]
    public void LuaMgrRunsAFileFromASearchPathAndLuaCallsBackIntoCSharp()
    {
        // Main sets LoadLuaError to a Lua function and probes a missing file with pcall, so the
        // failure becomes a false result instead of an error. It returns four values, which are
        // checked below.
        var mgr = StartLua("Main.lua", @"
function Main(mgr, queue)
  mgr.LoadLuaError = function(file, msg) lastError = file .. ' ' .. msg end
  local found = pcall(mgr.ReadFile, mgr, 'Missing.lua')
  queue.offsetLevel = queue:GetLevel() + 5
  return not found, mgr.lua ~= nil, DUtil.FormatRfc822Date(), EngineGlobal.LuaMode.IntToEnum(2)
end");
        mgr.AddFileSearchPath(dir);
        mgr.DoFile("Main.lua");

        // CharacterRenderQueue's members in Lua include those of its base, EffectRenderQueue.
        var queue = new GameObject("Hero").AddComponent<CharacterRenderQueue>();
        // GetLevel reads back 3300 here, so Main's assignment gives offsetLevel 3300 + 5 = 3305.
        queue.curLevel = 3300;

        object[] r = mgr.CallFunction("Main", mgr, queue);

        Assert.Equal(true, r[0]);
        Assert.Equal(true, r[1]);
        Assert.EndsWith(" GMT", (string)r[2]);
        // IntToEnum(2), called from Lua, arrives in C# as the PackMode member of the enum.
        Assert.Equal(EngineGlobal.LuaMode.PackMode, r[3]);
        Assert.Equal(3305, queue.offsetLevel);
        // Invoking the delegate from C# runs the Lua function that Main stored, which sets the
        // global lastError.
        mgr.LoadLuaError("Bag.lua", "boom");
        Assert.Equal("Bag.lua boom", mgr.lua["lastError"]);
    }

    [Fact]
    public void LuaMonoForwardsItsLifecycleToItsLuaClass()
    {
        // Hero.new receives the class, the object and the extra AddComponentLua arguments, read
        // from index 0. Every hook appends its name to self.trace, so the trace records the order
        // of calls.
        var mgr = StartLua("Hero.lua", @"
local Hero = {}
Hero.__index = Hero
local function note(self, what) self.trace = (self.trace and self.trace .. ' ' or '') .. what end
function Hero.new(cls, go, params)
  local o = setmetatable({ go = go }, cls)
  note(o, 'new:' .. params[0])
  return o
end
function Hero:Awake() note(self, 'Awake') end
function Hero:OnEnable() note(self, 'OnEnable') end
function Hero:Start() note(self, 'Start') end
function Hero:Update() note(self, 'Update') end
function Hero:OnDisable() note(self, 'OnDisable') end
function Hero:OnLuaClear() note(self, 'OnLuaClear') end
function Hero:OnDestroy() note(self, 'OnDestroy') end
return Hero");
        mgr.AddLuaSearchPath(dir);
        var go = new GameObject("Hero");

        LuaTable hero = go.AddComponentLua("ui/Hero.lua", "hp");
        var sword = new GameObject("Sword");
        sword.transform.SetParent(go.transform);
        LuaTable inner = sword.AddComponentLua("ui/Hero.lua", "atk");
        // One tick runs Start and then Update once, for both components.
        EngineHost.Tick();
        // Deactivating and reactivating the parent also reaches the child's LuaMono, as its trace
        // shows.
        go.SetActive(false);
        go.SetActive(true);
        // Before the clear, the translator still holds userdata for the object.
        Assert.True(ObjectTranslator.Get().Getudata(go, out _));
        // ClearGameObject sends OnLuaClear and then OnDestroy to the outer LuaMono.
        DUtil.ClearGameObject(go);

        Assert.Equal("new:hp Awake Start Update OnDisable OnEnable OnLuaClear OnDestroy", hero["trace"]);
        // A LuaMono under another is cleared by the outer one: it only gets OnDestroy.
        Assert.Equal("new:atk Awake Start Update OnDisable OnEnable OnDestroy", inner["trace"]);
        // The outer component's table is found again by the object's name.
        Assert.Equal(hero, mgr.GetComponentLua("Hero"));
        // The clear releases what Lua holds of the object at the looper's next collect.
        EngineHost.Tick();
        Assert.False(ObjectTranslator.Get().Getudata(go, out _));
    }

    [Fact]
    public void LuaErrorsReachCSharpAsLuaException()
    {
        var mgr = StartLua("Broken.lua", "function Explode()\n  local t = nil\n  return t.x\nend\nfunction Misuse() Debugger.Line = 'x' end");
        mgr.AddFileSearchPath(dir);
        mgr.DoFile("Broken.lua");

        var e = Assert.Throws<LuaException>(() => mgr.CallFunction("Explode"));
        // The message carries the chunk name and the line within the source.
        Assert.Equal("Broken.lua:3: attempt to index a nil value (local 't')", e.Message);
        // An error a wrap reports points at the Lua line that called it.
        e = Assert.Throws<LuaException>(() => mgr.CallFunction("Misuse"));
        Assert.Equal("Broken.lua:5: bad argument #2 (number expected, got string)", e.Message);
        e = Assert.Throws<LuaException>(() => mgr.DoFile("Missing.lua"));
        // Only the start is compared, because the rest lists the paths searched, and those depend
        // on the machine.
        Assert.StartsWith("cannot open Missing.lua: No such file or directory\n\tno file '", e.Message);
    }

    [Fact]
    public void AWholeNumberThatCSharpHandsBackPrintsAsInLua51()
    {
        var mgr = StartLua("Sound.lua", "id = 191\nfunction Name(id, volume) return 'Sound_' .. id .. ' ' .. volume end");
        mgr.AddFileSearchPath(dir);
        mgr.DoFile("Sound.lua");

        // The 191 read from Lua reaches C# as a number and goes back in. Concatenation must print
        // it as 191, not 191.0, and the float 0.5f as 0.5.
        Assert.Equal("Sound_191 0.5", mgr.CallFunction("Name", mgr.lua["id"], 0.5f)[0]);
    }

    [Fact]
    public void ALuaListenerOnAFieldsOnSubmitGetsTheSubmittedText()
    {
        // Listen and Leave both pass the same global OnSubmit, so RemoveListener can match what
        // AddListener stored.
        var mgr = StartLua("Chat.lua", @"
function OnSubmit(text) said = text end
function Listen(field) field.onSubmit:AddListener(OnSubmit) end
function Leave(field) field.onSubmit:RemoveListener(OnSubmit) end");
        mgr.AddFileSearchPath(dir);
        mgr.DoFile("Chat.lua");
        var field = new GameObject("Input").AddComponent<TMPro.TMP_InputField>();
        mgr.CallFunction("Listen", field);

        field.text = "hello";
        field.ActivateInputField();
        // A Return key event on the activated field fires onSubmit with the field's text.
        field.ProcessEvent(new Event { keyCode = KeyCode.Return });
        Assert.Equal("hello", mgr.lua["said"]);

        mgr.CallFunction("Leave", field);
        // Invoking after Leave leaves said unchanged, which shows the Lua listener was removed.
        field.onSubmit.Invoke("bye");
        Assert.Equal("hello", mgr.lua["said"]);
    }
}
