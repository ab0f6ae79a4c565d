using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Holds the UI and scene cameras and canvases, taken from the scene by name (UICamera, UICanvas,
/// SceneCanvas) or made when absent, and the views opened with LoadUI under the UI canvas.
/// </summary>
public class UIManager : MonoSingleton<UIManager>
{
    public static Camera uiCamera;
    public static Camera hudCamera;
    public static Camera sceneCamera;
    public static Canvas uiCanvas;
    public static Canvas sceneCanvas;
    public static GameObject sceneRoot;

    private List<GameObject> uiList = new List<GameObject>();

    void Awake()
    {
        uiCamera = FindOrCreate<Camera>("UICamera");
        hudCamera = uiCamera;
        sceneCamera = Camera.main != null ? Camera.main : uiCamera;
        uiCanvas = FindOrCreateCanvas("UICanvas");
        sceneCanvas = FindOrCreateCanvas("SceneCanvas");
        sceneRoot = sceneCanvas.gameObject;
    }

    static T FindOrCreate<T>(string name) where T : Component
    {
        var go = GameObject.Find(name);
        if (go == null)
        {
            go = new GameObject(name);
            DontDestroyOnLoad(go);
        }
        var comp = go.GetComponent<T>();
        return comp != null ? comp : go.AddComponent<T>();
    }

    static Canvas FindOrCreateCanvas(string name)
    {
        var canvas = FindOrCreate<Canvas>(name);
        if (canvas.GetComponent<UnityEngine.UI.CanvasScaler>() == null)
        {
            canvas.gameObject.AddComponent<UnityEngine.UI.CanvasScaler>();
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = uiCamera;
        }
        return canvas;
    }

    public static Transform GetUIRoot()
    {
        return uiCanvas.transform;
    }

    /// <summary>
    /// Puts the tree on the layer of the canvas it belongs to (scene canvas or UI canvas).
    /// </summary>
    public static void SetLayerMask(Transform trans, bool isSceneUI)
    {
        int layer = (isSceneUI ? sceneCanvas : uiCanvas).gameObject.layer;
        foreach (var child in trans.GetComponentsInChildren<Transform>(true))
        {
            child.gameObject.layer = layer;
        }
    }

    /// <summary>
    /// Turns pointer input (the current EventSystem) off while a modal view loads, and back on.
    /// </summary>
    public static void ForceEnableInput(bool enable)
    {
        if (EventSystem.current != null)
        {
            EventSystem.current.enabled = enable;
        }
    }

    /// <summary>
    /// Loads the prefab through the resource loader, instantiates it under the UI canvas and hands
    /// the instance to onLoaded.
    /// </summary>
    public void LoadUI(string prefabPath, Action<GameObject> onLoaded)
    {
        ResManager.Instance.LoadObject<GameObject>(prefabPath, (ui) =>
        {
            ui.transform.SetParent(GetUIRoot(), false);
            SetLayerMask(ui.transform, false);
            uiList.Add(ui);
            if (onLoaded != null)
            {
                onLoaded(ui);
            }
        });
    }

    public void clearAllUI()
    {
        foreach (var ui in uiList)
        {
            DUtil.Destroy(ui);
        }
        uiList.Clear();
    }
}
