/*
 * Extension methods for building, searching and restyling Unity scene hierarchies: parenting with
 * a transform reset, lookups by name or component, per-GameObject key/value data, attaching Lua
 * components, alpha and colour changes applied at once or tweened with DOTween, and RectTransform
 * moves, resizes and anchor or pivot edits. The fade and colour methods collect every Renderer and
 * Graphic under a GameObject, inactive ones included. Several of them skip elements marked with
 * DontFade or DontColor, and the alpha methods let FadeToThisAlpha on an element cap how opaque it
 * may become. Where one call starts many tweens, a callback is hooked only onto the last one
 * created. The anchor and pivot setters funnel into SetAnchorSmart and SetPivotSmart, which change
 * the value and then offset anchoredPosition and sizeDelta so the rect stays where it is on
 * screen.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LuaInterface;
using TMPro;

public static class MyExtensions
{
    /// <summary>
    /// Appends a CRLF pair after str whatever Environment.NewLine is on the running platform, so
    /// line endings are the same everywhere; with the default argument only the line break is
    /// appended.
    /// </summary>
    public static void AppendLineEx(this StringBuilder sb, String str = "")
    {
        sb.Append(str + "\r\n");
    }

    /// <summary>
    /// Truncates to zero length and leaves the allocated capacity in place. On runtimes where
    /// StringBuilder has its own Clear instance method, a call written as sb.Clear() binds to that
    /// method instead, because instance methods take precedence over extensions.
    /// </summary>
    public static void Clear(this StringBuilder sb)
    {
        sb.Length = 0;
    }

    // 動態建立UI
    public static void SetParent(this GameObject go, Transform par)
    {
        // Reparents with worldPositionStays false, so the local values are taken as given, then
        // resets position, rotation and scale to identity. A null go does nothing, and a null par
        // moves the object to the scene root.
        if (go != null)
        {
            go.transform.SetParent(par, false);
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;

            // For UI objects a zero localPosition does not put the pivot on the anchor reference
            // point, so anchoredPosition is zeroed as well; objects without a RectTransform skip
            // this.
            RectTransform rt = go.GetComponent<RectTransform>();
            if (rt)
            {
                rt.anchoredPosition = Vector3.zero;
            }
        }
    }

    // 恢復物件預設物件
    public static void Identity(this Transform trans)
    {
        // Same reset as SetParent, but the parent is left unchanged and anchoredPosition is not
        // touched.
        trans.localScale = Vector3.one;
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
    }

    // 給GameOjbect加入子物件
    public static void AddChild(this GameObject go, GameObject child)
    {
        // Unlike SetParent, neither argument is null-checked and anchoredPosition is not reset, so
        // a UI child ends with its pivot on go's local origin.
        child.transform.SetParent(go.transform, false);
        child.transform.localPosition = Vector3.zero;
        child.transform.localRotation = Quaternion.identity;
        child.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 在子物件中寻找name物件，递归查找效率慢
    /// </summary>
    public static Transform FindInChild(this Transform go, string name)
    {
        // The delegate is declared before it is assigned so that its body can call itself. The
        // search is depth-first: each child is tested by name, then its whole subtree is searched
        // before the next sibling, so a deep match under an earlier child wins over a later direct
        // child. go itself is never compared, and inactive children are searched too, since
        // Transform enumeration ignores active state.
        Func<Transform, Transform> findFunc = null;
        findFunc = delegate (Transform trans) {
            foreach (Transform child in trans)
            {
                if (child.gameObject.name == name)
                {
                    return child;
                }
                Transform childChild = findFunc(child);
                if (childChild)
                {
                    return childChild;
                }
            }
            return null;
        };

        if (go != null)
        {
            return findFunc(go);
        }
        return null;
    }

    /// <summary>
    /// 在父物件中寻找T組件
    /// </summary>
    public static T GetComponentInParent<T>(this Transform go, bool includeInactive, Transform root = null) where T : Component
    {
        // Walks from go itself up through its parents and stops before root, so root and
        // everything above it are never checked; a null root walks to the top. Only the nearest T
        // counts. With includeInactive false, if that nearest T is not active in the hierarchy the
        // result is null, even when an active T exists further up.
        for (Transform t = go; t != null && t != root; t = t.parent)
        {
            var comp = t.GetComponent<T>();
            if (comp)
            {
                if (includeInactive)
                {
                    return comp;
                }
                else
                {
                    if (comp.gameObject.activeInHierarchy)
                    {
                        return comp;
                    }
                    else
                    {
                        return default(T);
                    }
                }
            }
        }

        return default(T);
    }

    /// <summary>
    /// 遞回尋找
    /// </summary>
    public static List<Transform> FindAllChildrenWithName(this Transform go, string name)
    {
        // Uses the same pre-order walk as FindInChild, but collects every match and keeps
        // descending under matched children. Nested objects that share a name are all returned,
        // outer ones first. Returns an empty list when nothing matches, and null only when go is
        // null.
        Action<List<Transform>, Transform> findFunc = null;
        findFunc = delegate (List<Transform> list, Transform trans) {
            foreach (Transform child in trans)
            {
                if (child.gameObject.name == name)
                {
                    list.Add(child);
                }
                findFunc(list, child);
            }
            return;
        };
        if (go != null)
        {
            List<Transform> list = new List<Transform>();
            findFunc(list, go);
            return list;
        }
        return null;
    }

    public static Transform FindFirstChildWithName(this Transform trans, string name)
    {
        // Takes the first entry of the full match list, which is the same object FindInChild would
        // return, but the whole subtree is always walked.
        List<Transform> list = FindAllChildrenWithName(trans, name);
        if (list != null && list.Count > 0)
        {
            return list[0];
        }
        return null;
    }

    public static List<T> GetComponentsInDirectChildren<T>(this Transform trans)
    {
        // Looks one level down only and keeps at most one T per child, the one GetComponent
        // returns; grandchildren are not searched, and inactive children are included.
        List<T> list = new List<T>();
        // 这个不能包含自己本身，只能是子物件
        foreach (Transform child in trans)
        {
            T comp = child.GetComponent<T>();
            if (comp != null)
            {
                list.Add(comp);
            }
        }
        return list;
    }

    public static Component GetOrAddComponent(this GameObject go, Type type)
    {
        // Returns the existing component of the given type if there is one, otherwise adds one; a
        // null type returns null without touching go.
        Component comp = null;
        if (type != null)
        {
            comp = go.GetComponent(type);
            if (!comp)
            {
                comp = go.AddComponent(type);
            }
        }
        return comp;
    }

    public static T GetOrAddComponent<T>(this GameObject go) where T : class
    {
        // Routes through the Type overload and casts with as, which is why T only needs the class
        // constraint; SetUserData and FadeIn use this to get or add MonoData and CanvasGroup.
        return GetOrAddComponent(go, typeof(T)) as T;
    }

    /// <summary>
    /// 摧毀物件
    /// </summary>
    public static void DestroyIfExist<T>(this GameObject go) where T : Component
    {
        // Only the first T found on go is removed. In play mode Destroy defers removal to the end
        // of the frame, while edit-mode code has to use DestroyImmediate, which removes the
        // component at once.
        T com = go.GetComponent<T>();
        if (com)
        {
            if (Application.isPlaying)
            {
                UnityEngine.Object.Destroy(com);
            }
            else
            {
                UnityEngine.Object.DestroyImmediate(com);
            }
        }
    }

    //--------- 透明度設定 --- start ------------
    public static void SetAlpha(this Material mat, float alpha)
    {
        // Material.color reads and writes the material's _Color property. The colour is copied,
        // its alpha replaced and written back, so RGB is kept.
        Color newColor = mat.color;
        newColor.a = alpha;
        mat.color = newColor;
    }

    public static void SetColor(this Material mat, Color color)
    {
        mat.color = color;
    }

    public static void SetAlpha(this Graphic graphic, float alpha)
    {
        // Color is a struct, so the modified copy must be assigned back for the change to reach
        // the Graphic.
        Color newColor = graphic.color;
        newColor.a = alpha;
        graphic.color = newColor;
    }

    public static void SetColor(this Graphic graphic, Color color)
    {
        graphic.color = color;
    }

    public static void SetToAlpha(this GameObject go, float alpha)
    {
        // 設定renderer
        var rendererarray = go.GetComponentsInChildren<Renderer>(true);
        // Both arrays include inactive descendants and go itself. An element is left alone when an
        // enabled DontFade is on it, or when the DontFade returned by Unity's GetComponentInParent
        // is enabled; that search is not bounded by go, so a DontFade above go also exempts the
        // subtree.
        var graphicArray = go.GetComponentsInChildren<Graphic>(true);
        for (int i = 0; i < rendererarray.Length; i++)
        {
            Renderer rendererTemp = rendererarray[i];
            DontFade dontFadeTemp0 = rendererTemp.GetComponent<DontFade>();
            DontFade dontFadeTemp1 = rendererTemp.GetComponentInParent<DontFade>();
            if (dontFadeTemp0 != null && dontFadeTemp0.enabled) continue;
            if (dontFadeTemp1 != null && dontFadeTemp1.enabled) continue;
            // Reading Renderer.material gives this renderer its own material instance, so the
            // alpha change does not spread to other renderers that share the asset.
            Material mat = rendererarray[i].material;
            SetAlpha(mat, alpha);
        }
        for (int i = 0; i < graphicArray.Length; i++)
        {
            Graphic graphicTemp = graphicArray[i];
            DontFade dontFadeTemp0 = graphicTemp.GetComponent<DontFade>();
            DontFade dontFadeTemp1 = graphicTemp.GetComponentInParent<DontFade>();
            if (dontFadeTemp0 != null && dontFadeTemp0.enabled) continue;
            if (dontFadeTemp1 != null && dontFadeTemp1.enabled) continue;
            SetAlpha(graphicTemp, alpha);
        }
    }

    public static void SetToColor(this GameObject go, Color color)
    {
        // Replaces the whole colour, alpha included. The DontFade check here looks only at the
        // element's own GameObject and skips it whether or not that DontFade is enabled; DontColor
        // is not consulted.
        var renderers = go.GetComponentsInChildren<Renderer>(true);
        foreach (var renderer in renderers)
        {
            if (renderer.GetComponent<DontFade>())
            {
                continue;
            }
            renderer.material.color = color;
        }
        var graphics = go.GetComponentsInChildren<Graphic>(true);
        foreach (var graphic in graphics)
        {
            if (graphic.GetComponent<DontFade>())
            {
                continue;
            }
            graphic.color = color;
        }
    }

    public static void DDDDXXX(this GameObject go, GameObject child, params object[] dd)
    {
    }

    public static void SetAction(this GameObject go, int mm, Action<GameObject> ac)
    {
    }

    public static void SetUserData(this Behaviour go, string key, object obj)
    {
        {
            // Stores obj in the MonoData dictionary on the behaviour's GameObject and adds
            // MonoData on first use. The indexer overwrites any earlier value under the same key,
            // and all behaviours on one GameObject share the same store.
            MonoData comp = GetOrAddComponent<MonoData>(go.gameObject);
            if (comp)
            {
                comp.dict[key] = obj;
            }
        }
    }

    public static object GetUserData(this Behaviour go, string key)
    {
        {
            // Also adds MonoData when it is missing, so a read can change the GameObject. A
            // missing key and a key stored with null both return null.
            MonoData comp = GetOrAddComponent<MonoData>(go.gameObject);
            if (comp && comp.dict.ContainsKey(key))
            {
                return comp.dict[key];
            }
        }
        return null;
    }

    public static void SetLayer(this GameObject go, string layerName)
    {
        // GetComponentsInChildren without true returns only objects active in the hierarchy, go
        // included, so inactive descendants keep their old layer. NameToLayer returns -1 for an
        // unknown name, and then nothing changes.
        var children = go.transform.GetComponentsInChildren<Transform>();
        foreach (var child in children)
        {
            var layer = LayerMask.NameToLayer(layerName);
            if (layer >= 0)
            {
                child.gameObject.layer = layer;
            }
        }
    }

    /// <summary>
    /// NoToLua keeps this out of the generated Lua bindings. The method asks the Lua side, through
    /// LuaMgr calling DLuaUtil.GetMetatableLua, for obj's metatable, then calls that metatable's
    /// __index with obj and name, the same lookup Lua performs for obj[name].
    /// </summary>
    [NoToLua]
    public static LuaFunction GetCSharpLuaFunction(this LuaState lua, object obj, string name)
    {
        LuaTable table = (LuaTable)(Singleton<LuaMgr>.Instance.CallFunction("DLuaUtil.GetMetatableLua", new object[1] { obj })[0]);
        LuaFunction __indexls = (LuaFunction)table["__index"];
        object[] os = __indexls.Call(new object[2] { obj, name });
        // The first return value is handed back as the function; a null result array or a null
        // first value gives null.
        if (os != null && os[0] != null)
        {
            __indexls = (LuaFunction)os[0];
            return __indexls;
        }
        else
        {
            return null;
        }
    }

    public static LuaTable AddComponentLua(this GameObject go, string script, params object[] objects)
    {
        // Adds a LuaMono, assigns the script, runs Init with the extra arguments and returns the
        // Lua instance table. If any of this throws, the exception is swallowed, the component is
        // passed to Destroy and null is returned; Destroy is deferred, so the component stays on
        // go until the frame ends.
        LuaMono comp = go.AddComponent<LuaMono>();
        try
        {
            comp.LuaScript = script;
            comp.Init(objects);
            return comp.LuaScriptIns;
        }
        catch (Exception)
        {
            UnityEngine.Object.Destroy(comp);
            return null;
        }
    }

    public static LuaTable GetComponentLua(this GameObject go, string luaClass)
    {
        // Init is called on every LuaMono on go before any instance table is read. A null or empty
        // luaClass returns the first component's instance. Otherwise the first component whose
        // LuaClass matches ignoring case is used, so "playerview" matches "PlayerView". The result
        // is null when nothing matches or go has no LuaMono.
        var comps = go.GetComponents<LuaMono>();
        for (int i = 0; i < comps.Length; i++)
        {
            comps[i].Init();
        }
        if (comps.Length > 0 && string.IsNullOrEmpty(luaClass))
        {
            return comps[0].LuaScriptIns;
        }
        for (int i = 0; i < comps.Length; i++)
        {
            var comp = comps[i];
            if (comp.LuaClass.ToLower() == luaClass.ToLower())
            {
                return comp.LuaScriptIns;
            }
        }
        return null;
    }

    public static LuaTable GetComponentLua(this Transform trans, string luaClass)
    {
        return GetComponentLua(trans.gameObject, luaClass);
    }
    //--------- 透明度設定 --- end ------------

    //-------- [start] Tween ---------
    static float GetFadeToAlpha(Component comp, float alpha)
    {
        // A FadeToThisAlpha on the element's own GameObject caps how opaque fading may make it,
        // and targets at or below its ToAlpha pass through unchanged. Example: with ToAlpha 0.6, a
        // target of 1 becomes 0.6, while targets of 0 or 0.4 are kept.
        float setAlpha = alpha;
        FadeToThisAlpha fadeScript = comp.GetComponent<FadeToThisAlpha>();
        if (fadeScript && alpha > fadeScript.ToAlpha)
        {
            setAlpha = fadeScript.ToAlpha;
        }
        return setAlpha;
    }
    public static Tweener FadeIn(this GameObject go, float duration, TweenCallback onComplete = null)
    {
        // UI objects fade through a CanvasGroup on go, whose alpha multiplies every Graphic
        // beneath it, so one tween covers the whole subtree. That path applies neither DontFade
        // nor FadeToThisAlpha and leaves Renderers alone. Other objects are set to alpha 0 element
        // by element and then tweened toward 1 by FadeTo, which honours both; that path returns
        // null if no element was tweened.
        if (go.GetComponent<RectTransform>())
        {
            var ca = go.GetOrAddComponent<CanvasGroup>();
            // Alpha is forced to 0 first so the fade always starts from transparent, even if the
            // group was already visible.
            ca.alpha = 0;
            var ret = DOTweenModuleUI.DOFade(ca, 1, duration);
            ret.OnComplete(onComplete);
            return ret;
        }
        else
        {
            go.SetToAlpha(0);
            return go.FadeTo(1, duration, onComplete);
        }
    }
    public static Tweener FadeOut(this GameObject go, float duration, TweenCallback onComplete = null)
    {
        // The CanvasGroup alpha is not reset here, so the fade runs from its current alpha; a
        // newly added CanvasGroup starts at 1.
        if (go.GetComponent<RectTransform>())
        {
            var ca = go.GetOrAddComponent<CanvasGroup>();
            var ret = DOTweenModuleUI.DOFade(ca, 0, duration);
            ret.OnComplete(onComplete);
            return ret;
        }
        else
        {
            return go.FadeTo(0, duration, onComplete);
        }
    }
    public static Tweener FadeTo(this GameObject go, float alpha, float duration, TweenCallback onComplete = null)
    {
        // Starts one independent tween per eligible material and Graphic, all with the same
        // duration. Materials without _Color are skipped because DOFade on a material animates
        // that property.
        var rendererarray = go.GetComponentsInChildren<Renderer>(true);
        var graphicArray = go.GetComponentsInChildren<Graphic>(true);
        Tweener actObj = null;
        for (int i = 0; i < rendererarray.Length; i++)
        {
            Renderer rendererTemp = rendererarray[i];
            DontFade dontFadeTemp0 = rendererTemp.GetComponent<DontFade>();
            DontFade dontFadeTemp1 = rendererTemp.GetComponentInParent<DontFade>();
            if (dontFadeTemp0 != null && dontFadeTemp0.enabled) continue;
            if (dontFadeTemp1 != null && dontFadeTemp1.enabled) continue;
            var mat = rendererarray[i].material;
            if (mat.HasProperty("_Color"))
            {
                // Each new tween overwrites actObj. After both loops it holds the last Graphic's
                // tween, or the last renderer's if no Graphic was eligible; only that tween gets
                // onComplete and is returned, and the result is null when nothing was tweened.
                actObj = mat.DOFade(GetFadeToAlpha(rendererTemp, alpha), duration);
            }
        }
        for (int i = 0; i < graphicArray.Length; i++)
        {
            Graphic graphicTemp = graphicArray[i];
            DontFade dontFadeTemp0 = graphicTemp.GetComponent<DontFade>();
            DontFade dontFadeTemp1 = graphicTemp.GetComponentInParent<DontFade>();
            if (dontFadeTemp0 != null && dontFadeTemp0.enabled) continue;
            if (dontFadeTemp1 != null && dontFadeTemp1.enabled) continue;
            actObj = DOTweenModuleUI.DOFade(graphicTemp, GetFadeToAlpha(graphicTemp, alpha), duration);
        }
        if (actObj != null && onComplete != null)
        {
            actObj.OnComplete(onComplete);
        }
        return actObj;
    }
    public static void AllFadeTo(this GameObject go, float alpha, float duration, bool isSetUpdate = false, TweenCallback onComplete = null)
    {
        // Same as FadeTo but without the DontFade checks: every Renderer with a _Color material
        // and every Graphic under go is faded, still capped by FadeToThisAlpha.
        var rendererarray = go.GetComponentsInChildren<Renderer>(true);
        var graphicArray = go.GetComponentsInChildren<Graphic>(true);
        Tweener actObj = null;
        for (int i = 0; i < rendererarray.Length; i++)
        {
            Renderer rendererTemp = rendererarray[i];
            var mat = rendererarray[i].material;
            if (mat.HasProperty("_Color"))
            {
                actObj = mat.DOFade(GetFadeToAlpha(rendererTemp, alpha), duration);
            }
        }
        for (int i = 0; i < graphicArray.Length; i++)
        {
            Graphic graphicTemp = graphicArray[i];
            actObj = DOTweenModuleUI.DOFade(graphicTemp, GetFadeToAlpha(graphicTemp, alpha), duration);
        }
        // SetUpdate and onComplete reach only the last tween created; with isSetUpdate true that
        // tween runs independently of Time.timeScale, and the earlier tweens keep their default
        // update.
        actObj.SetUpdate(isSetUpdate); // 用無視遊戲時間參數刷新
        if (actObj != null && onComplete != null)
        {
            actObj.OnComplete(onComplete);
        }
    }
    public static void SetChildAlpha(this GameObject go, float alpha)
    {
        // Instant counterpart of FadeTo, with the same DontFade and _Color filters and the same
        // FadeToThisAlpha cap; the alpha is written at once, with no tween.
        var rendererarray = go.GetComponentsInChildren<Renderer>(true);
        var graphicArray = go.GetComponentsInChildren<Graphic>(true);
        for (int i = 0; i < rendererarray.Length; i++)
        {
            Renderer rendererTemp = rendererarray[i];
            DontFade dontFadeTemp0 = rendererTemp.GetComponent<DontFade>();
            DontFade dontFadeTemp1 = rendererTemp.GetComponentInParent<DontFade>();
            if (dontFadeTemp0 != null && dontFadeTemp0.enabled) continue;
            if (dontFadeTemp1 != null && dontFadeTemp1.enabled) continue;
            var mat = rendererarray[i].material;
            if (mat.HasProperty("_Color"))
            {
                mat.SetAlpha(GetFadeToAlpha(rendererTemp, alpha));
            }
        }
        for (int i = 0; i < graphicArray.Length; i++)
        {
            Graphic graphicTemp = graphicArray[i];
            DontFade dontFadeTemp0 = graphicTemp.GetComponent<DontFade>();
            DontFade dontFadeTemp1 = graphicTemp.GetComponentInParent<DontFade>();
            if (dontFadeTemp0 != null && dontFadeTemp0.enabled) continue;
            if (dontFadeTemp1 != null && dontFadeTemp1.enabled) continue;
            graphicTemp.SetAlpha(GetFadeToAlpha(graphicTemp, alpha));
        }
    }
    public static void SetAllChildAlpha(this GameObject go, float alpha)
    {
        // Instant counterpart of AllFadeTo: there are no DontFade checks, and FadeToThisAlpha
        // still caps the value.
        var rendererarray = go.GetComponentsInChildren<Renderer>(true);
        var graphicArray = go.GetComponentsInChildren<Graphic>(true);
        for (int i = 0; i < rendererarray.Length; i++)
        {
            Renderer rendererTemp = rendererarray[i];
            var mat = rendererarray[i].material;
            if (mat.HasProperty("_Color"))
            {
                mat.SetAlpha(GetFadeToAlpha(rendererTemp, alpha));
            }
        }
        for (int i = 0; i < graphicArray.Length; i++)
        {
            Graphic graphicTemp = graphicArray[i];
            graphicTemp.SetAlpha(GetFadeToAlpha(graphicTemp, alpha));
        }
    }
    public static void ColorTo(this GameObject go, Color color, float duration, TweenCallback onComplete = null)
    {
        // Tweens the full colour, alpha included, toward color. Elements are exempted by an
        // enabled DontColor on themselves or returned by GetComponentInParent, and DontFade has no
        // effect here. As in FadeTo, onComplete goes only on the last tween created, and nothing
        // is returned.
        var rendererarray = go.GetComponentsInChildren<Renderer>(true);
        var graphicArray = go.GetComponentsInChildren<Graphic>(true);
        Tweener actObj = null;
        for (int i = 0; i < rendererarray.Length; i++)
        {
            Renderer rendererTemp = rendererarray[i];
            DontColor dontColorTemp0 = rendererTemp.GetComponent<DontColor>();
            DontColor dontColorTemp1 = rendererTemp.GetComponentInParent<DontColor>();
            if (dontColorTemp0 != null && dontColorTemp0.enabled) continue;
            if (dontColorTemp1 != null && dontColorTemp1.enabled) continue;
            var mat = rendererarray[i].material;
            if (mat.HasProperty("_Color"))
            {
                actObj = mat.DOColor(color, duration);
            }
        }
        for (int i = 0; i < graphicArray.Length; i++)
        {
            Graphic graphicTemp = graphicArray[i];
            DontColor dontColorTemp0 = graphicTemp.GetComponent<DontColor>();
            DontColor dontColorTemp1 = graphicTemp.GetComponentInParent<DontColor>();
            if (dontColorTemp0 != null && dontColorTemp0.enabled) continue;
            if (dontColorTemp1 != null && dontColorTemp1.enabled) continue;
            actObj = DOTweenModuleUI.DOColor(graphicTemp, color, duration);
        }
        if (actObj != null && onComplete != null)
        {
            actObj.OnComplete(onComplete);
        }
    }
    public static void AllColorTo(this GameObject go, Color color, float duration, TweenCallback onComplete = null)
    {
        // ColorTo without any DontColor exemptions: every _Color material and every Graphic under
        // go is tweened.
        var rendererarray = go.GetComponentsInChildren<Renderer>(true);
        var graphicArray = go.GetComponentsInChildren<Graphic>(true);
        Tweener actObj = null;
        for (int i = 0; i < rendererarray.Length; i++)
        {
            Renderer rendererTemp = rendererarray[i];
            var mat = rendererarray[i].material;
            if (mat.HasProperty("_Color"))
            {
                actObj = mat.DOColor(color, duration);
            }
        }
        for (int i = 0; i < graphicArray.Length; i++)
        {
            Graphic graphicTemp = graphicArray[i];
            actObj = DOTweenModuleUI.DOColor(graphicTemp, color, duration);
        }
        if (actObj != null && onComplete != null)
        {
            actObj.OnComplete(onComplete);
        }
    }
    public static void SetChildColor(this GameObject go, Color color, string str = "_Color")
    {
        // Renderers are set through the shader property named by str, and only where their
        // material has that property. Graphics ignore str and always get their main colour. No
        // exemption components are checked.
        var rendererarray = go.GetComponentsInChildren<Renderer>(true);
        var graphicArray = go.GetComponentsInChildren<Graphic>(true);
        for (int i = 0; i < rendererarray.Length; i++)
        {
            Renderer rendererTemp = rendererarray[i];
            var mat = rendererarray[i].material;
            if (mat.HasProperty(str))
            {
                mat.SetColor(str, color);
            }
        }
        for (int i = 0; i < graphicArray.Length; i++)
        {
            Graphic graphicTemp = graphicArray[i];
            graphicTemp.SetColor(color);
        }
    }
    public static Tweener DoMoveDelta(this RectTransform rectTrans, Vector2 delta, float duration, bool snapping = false)
    {
        // The target is fixed from anchoredPosition at call time. Example: at (100, 50) with delta
        // (20, -10), the tween ends at (120, 40).
        Tweener ret = DOTweenModuleUI.DOAnchorPos(rectTrans, rectTrans.anchoredPosition + delta, duration, snapping);
        return ret;
    }
    public static Tweener DoMoveDeltaX(this RectTransform rectTrans, float delta, float duration, bool snapping = false)
    {
        Tweener ret = DOTweenModuleUI.DOAnchorPosX(rectTrans, rectTrans.anchoredPosition.x + delta, duration, snapping);
        return ret;
    }
    public static Tweener DoMoveDeltaY(this RectTransform rectTrans, float delta, float duration, bool snapping = false)
    {
        Tweener ret = DOTweenModuleUI.DOAnchorPosY(rectTrans, rectTrans.anchoredPosition.y + delta, duration, snapping);
        return ret;
    }

    public static Tweener DoSizeDeltaX(this RectTransform rectTrans, float delta, float duration, bool snapping = false)
    {
        // delta becomes the end value of sizeDelta.x rather than an increment, and y keeps its
        // current value. Example: sizeDelta (100, 40) with delta 150 tweens to (150, 40).
        var v = rectTrans.sizeDelta;
        v.x = delta;
        Tweener ret = DOTweenModuleUI.DOSizeDelta(rectTrans, v, duration, snapping);
        return ret;
    }
    public static Tweener DoSizeDeltaY(this RectTransform rectTrans, float delta, float duration, bool snapping = false)
    {
        // Same for y: the end value of sizeDelta.y is delta, and x is kept.
        var v = rectTrans.sizeDelta;
        v.y = delta;
        Tweener ret = DOTweenModuleUI.DOSizeDelta(rectTrans, v, duration, snapping);
        return ret;
    }
    public static Tweener DoMoveToX(this RectTransform rectTrans, float toX, float duration, bool snapping = false)
    {
        // Converts the absolute target into a delta from the current x, which DoMoveDeltaX adds
        // back, so the end value is toX. Example: x 30 and toX 100 give delta 70, and 30 + 70 =
        // 100.
        return rectTrans.DoMoveDeltaX(toX - rectTrans.anchoredPosition.x, duration, snapping);
    }
    public static Tweener DoMoveToY(this RectTransform rectTrans, float toY, float duration, bool snapping = false)
    {
        return rectTrans.DoMoveDeltaY(toY - rectTrans.anchoredPosition.y, duration, snapping);
    }
    public static Tweener DoMoveTo(this RectTransform rectTrans, Vector2 to, float duration, bool snapping = false)
    {
        // Same conversion on both axes at once.
        return rectTrans.DoMoveDelta(to - rectTrans.anchoredPosition, duration, snapping);
    }



    public static Tweener DoMoveOffsetMax(this RectTransform rectTrans, Vector2 v2, float duration)
    {
        // A generic DOTween.To with getter and setter lambdas drives offsetMax, the upper-right
        // corner measured from the upper-right anchor; the lambdas read and write rectTrans on
        // every update.
        Tweener ret = DOTween.To(() => { return rectTrans.offsetMax; }, (v) => { rectTrans.offsetMax = v; }, v2, duration);
        return ret;
    }
    public static Tweener DoMoveOffsetMin(this RectTransform rectTrans, Vector2 v2, float duration)
    {
        // Same for offsetMin, the lower-left corner measured from the lower-left anchor.
        Tweener ret = DOTween.To(() => { return rectTrans.offsetMin; }, (v) => { rectTrans.offsetMin = v; }, v2, duration);
        return ret;
    }

    public static Tweener DoPath(this RectTransform rectTransform, Vector2[] waypoints,
                float duration, PathType pathType, PathMode mode)
    {
        // DOPath on a Transform works with world positions. Each anchored-position waypoint is
        // converted by briefly placing the rect there and reading transform.position, and the
        // original anchoredPosition is restored before the tween is created. The conversion uses
        // the parent layout at call time.
        List<Vector3> argWayPoints = new List<Vector3>();
        Vector2 saveV = rectTransform.anchoredPosition;
        foreach (var v in waypoints)
        {
            rectTransform.anchoredPosition = v;
            argWayPoints.Add(new Vector3(rectTransform.position.x, rectTransform.position.y, rectTransform.position.z));
        }
        rectTransform.anchoredPosition = saveV;
        return rectTransform.DOPath(argWayPoints.ToArray(), duration, pathType, mode);
    }

    public static Tweener DoLocalPath(this RectTransform rectTransform, Vector2[] waypoints,
                float duration, PathType pathType, PathMode mode)
    {
        // Waypoints are offsets from the anchoredPosition at call time rather than absolute
        // values, then converted to world positions the same way. Example: starting at (10, 0),
        // waypoint (5, 5) is measured at anchoredPosition (15, 5); the tween is still the
        // world-space DOPath.
        List<Vector3> argWayPoints = new List<Vector3>();
        Vector2 saveV = rectTransform.anchoredPosition;
        foreach (var v in waypoints)
        {
            rectTransform.anchoredPosition = saveV + v;
            argWayPoints.Add(new Vector3(rectTransform.position.x, rectTransform.position.y, rectTransform.position.z));
        }
        rectTransform.anchoredPosition = saveV;
        return rectTransform.DOPath(argWayPoints.ToArray(), duration, pathType, mode);
    }

    public static Tweener DoText(this Text text, string content, float duration, TweenCallback onComplete = null)
    {
        // The text is revealed with rich-text tags interpreted, no scrambling and a linear ease,
        // so characters appear at a steady rate over duration.
        Tweener ret = text.DOText(content, duration, true, ScrambleMode.None, null);
        ret.SetEase(Ease.Linear);
        if (ret != null && onComplete != null)
        {
            ret.OnComplete(onComplete);
        }
        return ret;
    }
    public static Tweener DoText(this TextMeshProUGUI text, string content, float duration, TweenCallback onComplete = null)
    {
        // Same settings for TextMeshPro text.
        Tweener ret = text.DOText(content, duration, true, ScrambleMode.None, null);
        ret.SetEase(Ease.Linear);
        if (ret != null && onComplete != null)
        {
            ret.OnComplete(onComplete);
        }
        return ret;
    }
    public static void ChangeMaterial(this TextMeshProUGUI text, string path)
    {
        // Assigns the material loaded synchronously from path through ResManager as the text's
        // shared font material, so no per-text material copy is made.
        text.fontSharedMaterial = ResManager.Instance.LoadSync<Material>(path);
    }

    public static void EndDrag(this ScrollRect rect)
    {
        // Builds a synthetic pointer event with the left button, because ScrollRect.OnEndDrag
        // ignores events from other buttons; passing it ends the scroll rect's drag state, as when
        // the user releases.
        var p = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        p.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
        rect.OnEndDrag(p);
    }

    /// <summary>
    /// 調整RectTransform的大小比例 trans:RectTransform, newSize:最终大小
    /// </summary>
    public static void SetSize(this RectTransform trans, Vector2 newSize)
    {
        if (trans != null)
        {
            // Moves both edges through offsetMin and offsetMax, splitting the size change by the
            // pivot so the pivot point stays put; this also works with stretched anchors, where
            // sizeDelta is not the size. Example: width 100 to 160 with pivot x 0.5 gives
            // deltaSize.x 60, so the left edge moves 30 left and the right edge 30 right; with
            // pivot x 0 only the right edge moves, by 60.
            Vector2 oldSize = trans.rect.size;
            Vector2 deltaSize = newSize - oldSize;
            trans.offsetMin = trans.offsetMin - new Vector2(deltaSize.x * trans.pivot.x, deltaSize.y * trans.pivot.y);
            trans.offsetMax = trans.offsetMax + new Vector2(deltaSize.x * (1f - trans.pivot.x), deltaSize.y * (1f - trans.pivot.y));
        }
    }
    // 改变UI原点
    public static void setPivot(this RectTransform trans, Vector2 pivot)
    {
        if (trans != null)
        {
            // Sets each axis separately with smart on, so anchoredPosition is compensated and the
            // rect stays in the same place on screen while its pivot moves; parentSpace false
            // makes the comparison use world corners.
            SetPivotSmart(trans, pivot.x, 0, true, false);
            SetPivotSmart(trans, pivot.y, 1, true, false);
        }
    }

    public static void setAnchorMin(this RectTransform trans, Vector2 anchor)
    {
        if (trans != null)
        {
            // Both axes go through SetAnchorSmart with compensation on and exact values enforced,
            // so the anchor takes exactly the given value while anchoredPosition and sizeDelta
            // keep the rect's size and place.
            SetAnchorPointSmart(trans, anchor, false);
        }
    }

    public static void setAnchorMax(this RectTransform trans, Vector2 anchor)
    {
        if (trans != null)
        {
            // Same as setAnchorMin, for anchorMax.
            SetAnchorPointSmart(trans, anchor, true);
        }
    }

    static void SetAnchorPointSmart(RectTransform rct, Vector2 anchor, bool isMax)
    {
        // Axis 0 is x and axis 1 is y. moveTogether false moves only this anchor, and min/max
        // ordering is not enforced, so anchorMin may end up larger than anchorMax.
        SetAnchorSmart(rct, anchor.x, 0, isMax, true, true, false, false);
        SetAnchorSmart(rct, anchor.y, 1, isMax, true, true, false, false);
    }

    static bool ShouldDoIntSnapping(RectTransform rect)
    {
        // Pixel snapping applies only under a Canvas that is not world-space; GetComponentInParent
        // includes rect's own GameObject in the search.
        Canvas canvas = rect.gameObject.GetComponentInParent<Canvas>();
        return (canvas != null && canvas.renderMode != RenderMode.WorldSpace);
    }

    static float Round(float value)
    {
        // Rounds halves upward: 2.5 becomes 3 and -2.5 becomes -2, whereas Mathf.Round sends
        // halves to the even neighbour, so 2.5 becomes 2.
        return Mathf.Floor(0.5f + value);
    }

    static bool AnchorAllowedOutsideParent(int axis, int minmax, Vector2 startAnchorMin, Vector2 startAnchorMax)
    {
        // minmax 0 reads the min anchor and 1 reads the max anchor on the given axis. The result
        // is true when that anchor already lies outside 0..1 beyond a 0.001 tolerance, such as 1.2
        // or -0.5, while 1.0005 still counts as inside.
        float startAnchor = (minmax == 0) ? startAnchorMin[axis] : startAnchorMax[axis];
        return startAnchor < -0.001f || startAnchor > 1.001f;
    }

    static void SetAnchorSmart(RectTransform rect, float value, int axis, bool isMax, bool smart, bool enforceExactValue, bool enforceMinNoLargerThanMax, bool moveTogether)
    {
        RectTransform parent = null;
        // Compensation needs the parent's rect size, so smart is turned off when there is no
        // parent or the parent has no RectTransform; the anchor is then set with no position or
        // size adjustment.
        if (rect.transform.parent == null)
        {
            smart = false;
        }
        else
        {
            parent = rect.transform.parent.GetComponent<RectTransform>();
            if (parent == null)
                smart = false;
        }

        Vector2 oldAnchorMin = rect.anchorMin;
        Vector2 oldAnchorMax = rect.anchorMax;
        // When the current anchor is inside the parent, the new value is clamped to 0..1 so it
        // stays inside, while an anchor already outside may move freely. Example: anchorMin.x 0.5
        // asked to go to 1.2 ends at 1, but one at 1.5 may move to 1.2.
        bool hasNegativeSize = !AnchorAllowedOutsideParent(axis, isMax ? 1 : 0, oldAnchorMin, oldAnchorMax);
        if (hasNegativeSize)
            value = Mathf.Clamp01(value);

        if (enforceMinNoLargerThanMax)
        {
            if (isMax)
                value = Mathf.Max(value, rect.anchorMin[axis]);
            else
                value = Mathf.Min(value, rect.anchorMax[axis]);
        }

        float originalSizeAlongAxis = 0;
        float newSizeAlongAxis = 0;

        if (smart)
        {
            float oldValue = isMax ? rect.anchorMax[axis] : rect.anchorMin[axis];
            // originalSizeAlongAxis is how far the anchor moves, in parent pixels. Example: parent
            // width 800 with anchorMax.x going from 0.5 to 0.75 gives 200.
            originalSizeAlongAxis = (value - oldValue) * parent.rect.size[axis];
            float snap = 0;

            if (ShouldDoIntSnapping(rect))
            {
                // In screen-space canvases that distance is rounded to whole pixels, and snap
                // holds the correction: 200.4 becomes 200 with snap -0.4.
                snap = Mathf.Round(originalSizeAlongAxis) - originalSizeAlongAxis;
            }
            originalSizeAlongAxis += snap;
            // With enforceExactValue false, the anchor value itself is nudged by the snap so it
            // lands on a whole pixel, then clamped and ordered again under the same rules as
            // before.
            if (!enforceExactValue)
            {
                // Modify the actual value to be exact
                value += snap / parent.rect.size[axis];

                // Fix accumulated float point error (these correspond to 1/3rd and 2/3rds increments)
                if (Mathf.Abs(Round(value * 1000f) - value * 1000f) < 0.1f)
                    value = Round(value * 1000f) * 0.001f;

                if (hasNegativeSize)
                    value = Mathf.Clamp01(value);

                if (enforceMinNoLargerThanMax)
                {
                    if (isMax)
                        value = Mathf.Max(value, rect.anchorMin[axis]);
                    else
                        value = Mathf.Min(value, rect.anchorMax[axis]);
                }
            }

            // With moveTogether both anchors shift by the same amount, so the point the rect is
            // positioned from moves the full distance.
            if (moveTogether)
            {
                newSizeAlongAxis = originalSizeAlongAxis;
            }
            else
            {
                // Otherwise that reference point lies between the two anchors, weighted by pivot.
                // Moving only the max anchor shifts it by distance times pivot, and moving only
                // the min anchor by distance times (1 - pivot). Example: 200 pixels with pivot 0.5
                // gives 100.
                newSizeAlongAxis = isMax ? (originalSizeAlongAxis * rect.pivot[axis]) : (originalSizeAlongAxis * (1 - rect.pivot[axis]));
            }
        }

        if (isMax)
        {
            // The local named sizeDelta holds the anchor vector, and only the chosen axis is
            // replaced. With moveTogether, the opposite anchor is shifted by the same change so
            // the anchor span keeps its width.
            Vector2 sizeDelta = rect.anchorMax;
            sizeDelta[axis] = value;
            rect.anchorMax = sizeDelta;

            Vector2 newAnchorMin = rect.anchorMin;

            if (moveTogether)
                newAnchorMin[axis] = oldAnchorMin[axis] + (sizeDelta[axis] - oldAnchorMax[axis]);
            rect.anchorMin = newAnchorMin;
        }
        else
        {
            // Mirror of the max branch, for anchorMin.
            Vector2 sizeDelta = rect.anchorMin;
            sizeDelta[axis] = value;
            rect.anchorMin = sizeDelta;

            Vector2 newAnchorMax = rect.anchorMax;
            if (moveTogether)
                newAnchorMax[axis] = oldAnchorMax[axis] + (sizeDelta[axis] - oldAnchorMin[axis]);
            rect.anchorMax = newAnchorMax;
        }

        if (smart)
        {
            // Subtracting the reference-point shift from anchoredPosition puts the rect back where
            // it was on screen; in the example above, anchoredPosition.x drops by 100.
            Vector2 anchoredPosition = rect.anchoredPosition;
            anchoredPosition[axis] -= newSizeAlongAxis;
            rect.anchoredPosition = anchoredPosition;

            if (!moveTogether)
            {
                // Only one anchor moved, so the anchor span changed, and sizeDelta is adjusted the
                // opposite way to keep the actual size. Example: anchorMax widening the span by
                // 200 gives sizeDelta -200; anchorMin moving right by 200 narrows the span and
                // gives +200.
                Vector2 sizeDelta = rect.sizeDelta;
                sizeDelta[axis] += originalSizeAlongAxis * (isMax ? -1 : 1);
                rect.sizeDelta = sizeDelta;
            }
        }
    }

    static Vector3 GetRectReferenceCorner(RectTransform gui, bool worldSpace, Vector3[] corners)
    {
        // Both branches return the rect's lower-left corner in the parent's space. The local
        // branch adds rect.min, which is measured from the pivot, to localPosition without
        // applying the rect's rotation or scale. The world branch takes world corner 0, the
        // lower-left one, and converts it back through the parent. corners is only a buffer
        // supplied by the caller.
        if (!worldSpace)
        {
            Rect rect = gui.rect;
            return (Vector3)rect.min + gui.transform.localPosition;
        }
        else
        {
            Transform xform = gui.transform;
            gui.GetWorldCorners(corners);
            if (xform.parent != null)
                return xform.parent.InverseTransformPoint(corners[0]);
            else
                return corners[0];
        }
    }

    static void SetPivotSmart(RectTransform rect, float value, int axis, bool smart, bool parentSpace)
    {
        // This doesn't handle RectTransforms with pivots that are to be used for anchors
        Vector3[] corners = new Vector3[4];
        // The reference corner is measured before and after the pivot change: changing the pivot
        // moves the drawn rect around its position, and subtracting the difference from
        // anchoredPosition moves it back. Example: width 100 at scale 1 with pivot x going from 0
        // to 1 shifts the lower-left corner 100 to the left, so anchoredPosition.x grows by 100.
        rect.GetWorldCorners(corners);

        Vector3 origReferenceCorner = GetRectReferenceCorner(rect, !parentSpace, corners);

        Vector2 pivot = rect.pivot;
        pivot[axis] = value;
        rect.pivot = pivot;

        if (smart)
        {
            Vector3 newReferenceCorner = GetRectReferenceCorner(rect, !parentSpace, corners);
            rect.anchoredPosition -= (Vector2)(newReferenceCorner - origReferenceCorner);

            // Change position in z as well as x/y to make perspective-correct.
            Vector3 pos = rect.transform.position;
            // anchoredPosition is only two-dimensional, so the z part of the shift is applied
            // separately through the world position.
            pos.z -= (newReferenceCorner - origReferenceCorner).z;
            rect.transform.position = pos;
        }
    }
}
