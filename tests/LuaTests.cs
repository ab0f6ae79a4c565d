using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Xunit;

// Lua runtime: the Lua state with the project's bindings, calls both ways, errors.
public class LuaTests
{
    // The state as LuaMgr builds it: bindings, then the Debugger library, then started.
    static LuaState NewState()
    {
        EngineHost.Reset();
        var l = new LuaState();
        LuaBinder.Bind(l);
        l.BeginModule(null);
        DebuggerWrap.Register(l);
        l.EndModule();
        l.Start();
        return l;
    }

    [Fact]
    public void LuaCallsWrappedCSharpAndHandsFunctionsAsDelegates()
    {
        using (var l = NewState())
        {
            var logs = new List<string>();
            Application.LogCallback onLog = (text, trace, type) => logs.Add(text);
            Application.logMessageReceived += onLog;
            try
            {
                object[] r = l.DoString(@"
                    local mode = EngineGlobal.LuaMode.IntToEnum(1)
                    Debugger.Log('mode {0}', mode)
                    Debugger.LogEnable = false
                    Debugger.Log('hidden')
                    function OnLoadError(file, msg) loaded = file .. ':' .. msg end
                    return mode == EngineGlobal.LuaMode.ResourceMode, mode, DUtil.FormatRfc822Date()");
                Assert.Equal(true, r[0]);
                Assert.Equal(EngineGlobal.LuaMode.ResourceMode, r[1]);
                Assert.EndsWith(" GMT", (string)r[2]);
                Assert.Equal(new[] { "mode ResourceMode" }, logs);
                Assert.False(Debugger.LogEnable);
            }
            finally
            {
                Application.logMessageReceived -= onLog;
                Debugger.LogEnable = true;
            }

            var onError = (Action<string, string>)DelegateFactory.CreateDelegate(typeof(Action<string, string>), l.GetFunction("OnLoadError"));
            onError("Main.lua", "boom");
            Assert.Equal("Main.lua:boom", l["loaded"]);
        }
    }

    [Fact]
    public void LuaErrorsReachCSharpAsLuaException()
    {
        using (var l = NewState())
        {
            var e = Assert.Throws<LuaException>(() => l.DoString("local t = nil\nreturn t.x", "Broken"));
            Assert.Equal("Broken:2: attempt to index a nil value (local 't')", e.Message);

            // An error a wrap reports reaches the caller with the place in Lua that called it.
            e = Assert.Throws<LuaException>(() => l.DoString("Debugger.Line = 'x'", "Bad"));
            Assert.Equal("Bad:1: bad argument #2 (number expected, got string)", e.Message);

            // A delegate type that no wrap hands over is refused.
            e = Assert.Throws<LuaException>(() => DelegateFactory.CreateDelegate(typeof(Action<Vector3>), l.GetFunction("print")));
            Assert.Contains("not register", e.Message);
        }
    }
}
