/*
 * Collects the color-bearing components under a transform so their alpha can be faded and later
 * restored. GetTransitionData walks the renderers, legacy GUITextures and GUITexts, lights, UI
 * Images, RawImages and Texts below a node, inactive ones included. It records a TransitionData
 * holding the current alpha and a target alpha for each light, GUITexture and UI element, and for
 * each renderer or GUIText whose material has a color property; setAplha later writes an alpha
 * back through that entry. GetRevertTransitionData walks the same component kinds and stores whole
 * colors as RevertInfo so they can be restored. In play mode, renderer materials are reached
 * through the per-object instance properties; in the editor, through the shared ones, which are
 * the material assets themselves.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DDirector;

namespace DDirector
{
    using Helpers;

    /// <summary>
    /// One fade target. GetTransitionData fills exactly one of the component fields per entry.
    /// revertAlpha is that component's alpha when it was collected, and toAlpha is the alpha to
    /// fade to; setAplha does not read either field itself.
    /// </summary>
    public struct TransitionData
    {
        public Renderer renderer;
        public GUITexture guiTexture;
        public GUIText guiText;
        public Light light;
        public UnityEngine.UI.Image image;
        public UnityEngine.UI.RawImage rawImage;
        public UnityEngine.UI.Text text;

        public float revertAlpha;
        public float toAlpha;
        /// <summary>
        /// Writes alpha into each component field that is set, keeping red, green and blue as they
        /// are. For a renderer, every material slot is changed, each on the first of _Color or
        /// _TintColor it has, so a material with both has only _Color changed.
        /// </summary>
        public void setAplha(float alpha)
        {
            if (renderer)
            {
                // In play mode, renderer.materials gives this renderer its own material instances,
                // so other objects sharing the assets are untouched. The editor branch writes to
                // sharedMaterials, so the change lands on the assets.
                if (Application.isPlaying)
                {
                    for (int i = 0; i < renderer.materials.Length; ++i)
                    {
                        var mat = renderer.materials[i];
                        if (mat)
                        {
                            foreach (string shaderColorName in TransitionData.shaderColorName)
                            {
                                if (mat.HasProperty(shaderColorName))
                                {
                                    Color color = mat.GetColor(shaderColorName);
                                    mat.SetColor(shaderColorName, new Color(color.r, color.g, color.b, alpha));
                                    // Stops after the first property name that matches, so a
                                    // material is never written twice.
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < renderer.sharedMaterials.Length; ++i)
                    {
                        var mat = renderer.sharedMaterials[i];
                        if (mat)
                        {
                            foreach (string shaderColorName in TransitionData.shaderColorName)
                            {
                                if (mat.HasProperty(shaderColorName))
                                {
                                    Color color = mat.GetColor(shaderColorName);
                                    mat.SetColor(shaderColorName, new Color(color.r, color.g, color.b, alpha));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            if (guiTexture)
            {
                guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, alpha);
            }
            if (guiText)
            {
                if (Application.isPlaying)
                {
                    // The GUIText's material is used the same way in both modes; it has no
                    // separate shared-material path.
                    Material material = guiText.material;
                    if (material)
                    {
                        foreach (string shaderColorName in TransitionData.shaderColorName)
                        {
                            if (material.HasProperty(shaderColorName))
                            {
                                Color color = material.GetColor(shaderColorName);
                                material.SetColor(shaderColorName, new Color(color.r, color.g, color.b, alpha));
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Material material = guiText.material;
                    if (material)
                    {
                        foreach (string shaderColorName in TransitionData.shaderColorName)
                        {
                            if (material.HasProperty(shaderColorName))
                            {
                                Color color = material.GetColor(shaderColorName);
                                material.SetColor(shaderColorName, new Color(color.r, color.g, color.b, alpha));
                                break;
                            }
                        }
                    }
                }
            }
            if (light)
            {
                // Only the alpha of the light color is replaced.
                light.color = new Color(light.color.r, light.color.g, light.color.b, alpha);
            }
            if (image)
            {
                image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
            }
            if (rawImage)
            {
                rawImage.color = new Color(rawImage.color.r, rawImage.color.g, rawImage.color.b, alpha);
            }
            if (text)
            {
                text.color = new Color(text.color.r, text.color.g, text.color.b, alpha);
            }
        }

        /// <summary>
        /// Property names are tried in this order; the first one a material has is the only one
        /// read or written.
        /// </summary>
        private static string[] shaderColorName = new string[] { "_Color", "_TintColor" };
    }

    /// <summary>
    /// Static helpers that fill lists passed in by the caller. The constructor holds no state.
    /// </summary>
    public class TransitionUtil
    {

        /// <summary>
        /// Same names in the same order as TransitionData's list, so the property read here is the
        /// one setAplha later writes.
        /// </summary>
        private static string[] shaderColorName = new string[] { "_Color", "_TintColor" };

        public TransitionUtil()
        {

        }

        /// <summary>
        /// TransitionDataのリストを得る
        /// </summary>
        /// <param name="Data">データリストコンテナ</param>
        /// <param name="t">検索トランスフォーム</param>
        /// <param name="toAlpha">目的の透明度</param>
        public static void GetTransitionData(ref List<TransitionData> Data, Transform t, float toAlpha)
        {
            Func<List<TransitionData>, Transform, bool> work = delegate(List<TransitionData> data, Transform node) 
            {
                if (node)
                {
                    // Passing true includes inactive objects. GetComponentsInChildren also
                    // searches the node itself, not only its descendants.
                    var rendererlist = node.GetComponentsInChildren<Renderer>(true);
                    var miscontrolllist = node.GetComponentsInChildren<global::AnimationControll>(true);
                    foreach (var child in rendererlist)
                    {
                        if (Application.isPlaying)
                        {
                            // material is only the first slot, and in play mode reading it makes a
                            // per-renderer copy. Only one entry is added per renderer, using that
                            // slot's alpha, while setAplha writes every slot. For example, a
                            // renderer with slots at alpha 0.5 and 1 records 0.5, and a later fade
                            // sets both slots to the same value.
                            var objmat = child.material;
                            if (objmat)
                            {
                                foreach (string shaderColorName in TransitionUtil.shaderColorName)
                                {
                                    if (objmat.HasProperty(shaderColorName))
                                    {
                                        Color color = objmat.GetColor(shaderColorName);
                                        TransitionData d = new TransitionData();
                                        d.renderer = child;
                                        d.revertAlpha = color.a;
                                        d.toAlpha = toAlpha;
                                        data.Add(d);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Material objmat = null;
                            if(Application.isPlaying)
                            {
                                objmat = child.material;
                            }
                            else
                            {
                                // In the editor the shared material is read, so no instance is
                                // created just by collecting.
                                objmat = child.sharedMaterial;
                            }
                            // A renderer with no material, or whose material has neither color
                            // property, adds no entry and so is never faded.
                            if (objmat)
                            {
                                foreach (string shaderColorName in TransitionUtil.shaderColorName)
                                {
                                    if (objmat.HasProperty(shaderColorName))
                                    {
                                        Color color = objmat.GetColor(shaderColorName);
                                        TransitionData d = new TransitionData();
                                        d.renderer = child;
                                        d.revertAlpha = color.a;
                                        d.toAlpha = toAlpha;
                                        data.Add(d);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A GUITexture always adds an entry, taking its alpha from the component color
                    // rather than from a material.
                    var guiTexturelist = node.GetComponentsInChildren<GUITexture>(true);
                    foreach (var child in guiTexturelist)
                    {
                        TransitionData d = new TransitionData();
                        d.guiTexture = child;
                        d.revertAlpha = child.color.a;
                        d.toAlpha = toAlpha;
                        data.Add(d);
                    }
                    // A GUIText is collected only when its material has one of the color
                    // properties; otherwise it adds no entry.
                    var guiTextlist = node.GetComponentsInChildren<GUIText>(true);
                    foreach (var child in guiTextlist)
                    {
                        if (Application.isPlaying)
                        {
                            var objmat = child.material;
                            if (objmat)
                            {
                                foreach (string shaderColorName in TransitionUtil.shaderColorName)
                                {
                                    if (objmat.HasProperty(shaderColorName))
                                    {
                                        Color color = objmat.GetColor(shaderColorName);
                                        TransitionData d = new TransitionData();
                                        d.guiText = child;
                                        d.revertAlpha = color.a;
                                        d.toAlpha = toAlpha;
                                        data.Add(d);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            var objmat = child.material;
                            if (objmat)
                            {
                                foreach (string shaderColorName in TransitionUtil.shaderColorName)
                                {
                                    if (objmat.HasProperty(shaderColorName))
                                    {
                                        Color color = objmat.GetColor(shaderColorName);
                                        TransitionData d = new TransitionData();
                                        d.guiText = child;
                                        d.revertAlpha = color.a;
                                        d.toAlpha = toAlpha;
                                        data.Add(d);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Lights, UI Images, RawImages and Texts each add one entry unconditionally,
                    // taking the alpha of their color property.
                    var lightlist = node.GetComponentsInChildren<Light>(true);
                    foreach (var child in lightlist)
                    {
                        TransitionData d = new TransitionData();
                        d.light = child;
                        d.revertAlpha = child.color.a;
                        d.toAlpha = toAlpha;
                        data.Add(d);
                    }
                    var imagelist = node.GetComponentsInChildren<UnityEngine.UI.Image>(true);
                    foreach (var child in imagelist)
                    {
                        TransitionData d = new TransitionData();
                        d.image = child;
                        d.revertAlpha = child.color.a;
                        d.toAlpha = toAlpha;
                        data.Add(d);
                    }
                    var rawImagelist = node.GetComponentsInChildren<UnityEngine.UI.RawImage>(true);
                    foreach (var child in rawImagelist)
                    {
                        TransitionData d = new TransitionData();
                        d.rawImage = child;
                        d.revertAlpha = child.color.a;
                        d.toAlpha = toAlpha;
                        data.Add(d);
                    }
                    var textlist = node.GetComponentsInChildren<UnityEngine.UI.Text>(true);
                    foreach (var child in textlist)
                    {
                        TransitionData d = new TransitionData();
                        d.text = child;
                        d.revertAlpha = child.color.a;
                        d.toAlpha = toAlpha;
                        data.Add(d);
                    }
                }
                return true;
            };
            
            // A null or destroyed t leaves Data as it is. Otherwise entries are appended after
            // whatever Data already holds, so Data must already be a list.
            if (t)
            {
                work(Data, t);
            }
        }

        /// <summary>
        /// Records whole colors, not just alpha, as RevertInfo entries tied to monoBehaviour, under
        /// the member name "color" of each object. Unlike GetTransitionData, it adds one entry per
        /// material slot and checks only _Color, which is the property Material.color reads.
        /// Materials that have only _TintColor are therefore not recorded.
        /// </summary>
        public static void GetRevertTransitionData(MonoBehaviour monoBehaviour, ref List<RevertInfo> Data, Transform t)
        {
            Func<List<RevertInfo>, Transform, bool> work = delegate(List<RevertInfo> data, Transform node) 
            {
                if (node)
                {
                    var rendererlist = node.GetComponentsInChildren<Renderer>(true);
                    foreach (var child in rendererlist)
                    {
                        if (Application.isPlaying)
                        {
                            // In play mode the instance materials are recorded, so restoring them
                            // does not touch the assets. The editor branch records
                            // sharedMaterials, the same objects that setAplha edits there.
                            for(int i=0;i<child.materials.Length;++i)
                            {
                                var objmat = child.materials[i];
                                if (objmat)
                                {
                                    if (objmat.HasProperty("_Color"))
                                    {
                                        data.Add(new RevertInfo(monoBehaviour, objmat, "color", objmat.color));
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < child.sharedMaterials.Length; ++i)
                            {
                                var objmat = child.sharedMaterials[i];
                                if (objmat)
                                {
                                    if (objmat.HasProperty("_Color"))
                                    {
                                        data.Add(new RevertInfo(monoBehaviour, objmat, "color", objmat.color));
                                    }
                                }
                            }
                        }
                    }
                    var guiTexturelist = node.GetComponentsInChildren<GUITexture>(true);
                    foreach (var child in guiTexturelist)
                    {
                        // The GUITexture itself is stored, because its color lives on the
                        // component and not on a material.
                        data.Add(new RevertInfo(monoBehaviour, child, "color", child.color));
                    }
                    var guiTextlist = node.GetComponentsInChildren<GUIText>(true);
                    foreach (var child in guiTextlist)
                    {
                        if (Application.isPlaying)
                        {
                            if (child.material && child.material.HasProperty("_Color"))
                            {
                                // For a GUIText the material is the stored target, and its color
                                // is saved only when it has _Color.
                                data.Add(new RevertInfo(monoBehaviour, child.material, "color", child.material.color));
                            }
                        }
                        else
                        {
                            if (child.material && child.material.HasProperty("_Color"))
                            {
                                data.Add(new RevertInfo(monoBehaviour, child.material, "color", child.material.color));
                            }
                        }
                    }
                    // Lights and the three UI component kinds store the component itself with its
                    // full current color.
                    var lightlist = node.GetComponentsInChildren<Light>(true);
                    foreach (var child in lightlist)
                    {
                        data.Add(new RevertInfo(monoBehaviour, child, "color", child.color));
                    }
                    var imagelist = node.GetComponentsInChildren<UnityEngine.UI.Image>(true);
                    foreach (var child in imagelist)
                    {
                        data.Add(new RevertInfo(monoBehaviour, child, "color", child.color));
                    }
                    var rawImagelist = node.GetComponentsInChildren<UnityEngine.UI.RawImage>(true);
                    foreach (var child in rawImagelist)
                    {
                        data.Add(new RevertInfo(monoBehaviour, child, "color", child.color));
                    }
                    var textlist = node.GetComponentsInChildren<UnityEngine.UI.Text>(true);
                    foreach (var child in textlist)
                    {
                        data.Add(new RevertInfo(monoBehaviour, child, "color", child.color));
                    }
                }
                return true;
            };
            // As in GetTransitionData, a null t adds nothing; otherwise entries are appended to
            // the existing list.
            if (t)
            {
                work(Data, t);
            }
        }
    }
}
