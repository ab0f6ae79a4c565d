/*
 * Maps each registered delegate type to a factory that wraps a Lua function in a delegate of that
 * type. Register fills dict through Add, and CreateDelegate looks the type up with Find, which
 * throws a LuaException for any type never added, so Register has to run before the first
 * CreateDelegate. Create then picks a Handler subclass by parameter count and by whether Invoke
 * returns a value, and closes its generic parameters over the delegate's types. It then binds the
 * new delegate to that handler's Call method.
 */
using System;
using System.Linq;
using System.Reflection;
using LuaInterface;
using UnityEngine;

/// <summary>
/// The generated half of DelegateFactory: the delegate types a wrap may build from a Lua function. Each area
/// registers the delegate types its wraps hand to CreateDelegate in its own block of Register.
/// </summary>
public static partial class DelegateFactory
{
    /// <summary>
    /// flag says whether self is kept for the call; when flag is false, Add's factory passes null
    /// instead.
    /// </summary>
    public delegate Delegate DelegateValue(LuaFunction func, LuaTable self, bool flag);

    public static void Register()
    {
        // Lua runtime
        Add<Action>();
        Add<Action<int>>();
        Add<Action<float>>();
        Add<Action<bool>>();
        Add<Action<string>>();
        Add<Action<string, string>>();
        Add<Action<string, string, int>>();
        Add<Action<int, object[]>>();
        Add<Action<Vector2>>();
        Add<Func<bool>>();
        // sockets
        Add<Action<Protocol2>>();
        // UI
        Add<Action<ClickLongPressListener.Gesture, Vector2, float>>();
        // boot
        Add<Action<DecompressRoot>>();
        // rich text
        Add<TMPro.TMP_InputField.OnValidateInput>();
        Add<UnityEngine.Events.UnityAction<string>>();
        // rendering
        Add<Action<CameraTransitions.CameraTransitionEffects>>();
        Add<Action<CameraTransitions.CameraTransitionEffects, float>>();
    }

    static void Add<T>() where T : Delegate
    {
        // Only typeof(T) is captured here, so the reflection in Create runs each time a delegate
        // is built, not once at registration.
        dict.Add(typeof(T), (func, self, flag) => Create(typeof(T), func, flag ? self : null));
    }

    public static Delegate CreateDelegate(Type t, LuaFunction func = null)
    {
        return Find(t)(func, null, false);
    }

    /// <summary>The function is then called with self as its first argument.</summary>
    public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
    {
        return Find(t)(func, self, true);
    }

    static DelegateValue Find(Type t)
    {
        DelegateValue create;
        if (!dict.TryGetValue(t, out create))
            throw new LuaException(string.Format("Delegate {0} not register", t.FullName));
        return create;
    }

    // The delegate's target is a LuaDelegate whose Call matches the delegate's Invoke.
    static readonly Type[] actions = { typeof(Call0), typeof(Call1<>), typeof(Call2<,>), typeof(Call3<,,>) };
    static readonly Type[] funcs = { typeof(Ret0<>), null, null, typeof(Ret3<,,,>) };

    static Delegate Create(Type t, LuaFunction func, LuaTable self)
    {
        MethodInfo invoke = t.GetMethod("Invoke");
        Type[] args = invoke.GetParameters().Select(p => p.ParameterType).ToArray();
        bool ret = invoke.ReturnType != typeof(void);
        // Action<string, string, int> has three parameters and no result, so it gets Call3<string,
        // string, int>. Func<bool> has none and a result, so it gets Ret0<bool>. Plain Action gets
        // Call0, which is not generic and is used as it is.
        Type handler = (ret ? funcs : actions)[args.Length];
        if (handler.IsGenericTypeDefinition)
            handler = handler.MakeGenericType(ret ? args.Append(invoke.ReturnType).ToArray() : args);
        // The handler's constructor takes (func, self), and the delegate binds to its instance
        // method Call, whose signature must match Invoke.
        return Delegate.CreateDelegate(t, Activator.CreateInstance(handler, func, self), "Call");
    }

    abstract class Handler : LuaDelegate
    {
        protected Handler(LuaFunction func, LuaTable self) : base(func, self) { }

        protected object[] Invoke(params object[] args)
        {
            // When self is set it goes first, so a Lua function defined with a colon receives it
            // as self.
            return self == null ? func.Call(args) : func.Call(new object[] { self }.Concat(args).ToArray());
        }

        protected R Result<R>(params object[] args)
        {
            object[] r = Invoke(args);
            object v = r == null ? null : r[0];
            if (v == null) return default(R);
            // Lua numbers arrive as double, and Convert.ChangeType cannot turn a double into a
            // char, so char results, as for OnValidateInput, are cast through double. A missing or
            // nil result gives default(R).
            if (typeof(R) == typeof(char)) return (R)(object)(char)(double)v;
            return (R)Convert.ChangeType(v, typeof(R));
        }
    }

    class Call0 : Handler
    {
        public Call0(LuaFunction func, LuaTable self) : base(func, self) { }
        public void Call() { Invoke(); }
    }

    class Call1<T1> : Handler
    {
        public Call1(LuaFunction func, LuaTable self) : base(func, self) { }
        public void Call(T1 a1) { Invoke(a1); }
    }

    class Call2<T1, T2> : Handler
    {
        public Call2(LuaFunction func, LuaTable self) : base(func, self) { }
        public void Call(T1 a1, T2 a2) { Invoke(a1, a2); }
    }

    class Call3<T1, T2, T3> : Handler
    {
        public Call3(LuaFunction func, LuaTable self) : base(func, self) { }
        public void Call(T1 a1, T2 a2, T3 a3) { Invoke(a1, a2, a3); }
    }

    class Ret0<R> : Handler
    {
        public Ret0(LuaFunction func, LuaTable self) : base(func, self) { }
        public R Call() { return Result<R>(); }
    }

    class Ret3<T1, T2, T3, R> : Handler
    {
        public Ret3(LuaFunction func, LuaTable self) : base(func, self) { }
        public R Call(T1 a1, T2 a2, T3 a3) { return Result<R>(a1, a2, a3); }
    }
}
