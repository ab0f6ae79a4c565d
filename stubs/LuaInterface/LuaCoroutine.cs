// Replacement for tolua's LuaCoroutine: Lua coroutines that wait on the engine's frame loop, run by a MonoBehaviour.
using System;
using System.Collections;
using UnityEngine;

namespace LuaInterface
{
    public static class LuaCoroutine
    {
        /// <summary>
        /// Only four functions are defined; tolua's LuaCoroutine also registers WaitForFixedUpdate,
        /// StopCoroutine and WrapLuaCoroutine.
        /// </summary>
        const string Script = @"
local wait = ...
local function running()
  local co, main = coroutine.running()
  if main then error('attempt to wait outside a coroutine', 3) end
  return co
end
function StartCoroutine(f, ...)
  local co = coroutine.create(f)
  local ok, err = coroutine.resume(co, ...)
  if not ok then error(err, 2) end
  return co
end
function WaitForSeconds(t) wait(running(), t) return coroutine.yield() end
function WaitForEndOfFrame() wait(running(), -1) return coroutine.yield() end
function Yield() wait(running(), 0) return coroutine.yield() end
";
        static MonoBehaviour runner;

        /// <summary>Defines StartCoroutine, WaitForSeconds, WaitForEndOfFrame and Yield in Lua; mb resumes the waits.</summary>
        public static void Register(LuaState state, MonoBehaviour mb)
        {
            runner = mb;
            state.Load(System.Text.Encoding.UTF8.GetBytes(Script), "=LuaCoroutine");
            state.PushFunction(Wait);
            state.Call(1, 0);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Wait(IntPtr L)
        {
            try
            {
                LuaDLL.lua_pushvalue(L, 1);
                int co = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
                double t = LuaDLL.luaL_checknumber(L, 2);
                object wait = t > 0 ? new WaitForSeconds((float)t) : t < 0 ? new WaitForEndOfFrame() : null;
                runner.StartCoroutine(Resume(LuaState.Get(L), co, wait));
                return 0;
            }
            catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
        }

        static IEnumerator Resume(LuaState state, int co, object wait)
        {
            yield return wait;
            if (state.L == IntPtr.Zero) yield break;
            state.PushRef(co);
            IntPtr thread = LuaDLL.lua_tothread(state.L, -1);
            LuaDLL.lua_pop(state.L, 1);
            LuaDLL.luaL_unref(state.L, LuaIndexes.LUA_REGISTRYINDEX, co);
            int status = LuaDLL.lua_resume(thread, state.L, 0, out int nres);
            if (status > 1) Debug.LogError(LuaDLL.lua_tostring(thread, -1));
            else LuaDLL.lua_pop(thread, nres);
        }
    }
}
