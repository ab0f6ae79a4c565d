using System;
using UnityEngine;
	
public static class DUtil
{
    /// <summary>
    /// Walks or builds a slash-separated chain of child objects under the chosen UI root, reusing
    /// existing nodes; for "A/B" it returns B, parented under A.
    /// </summary>
    public static Transform createGameObjects(string path, bool bSceneUI)
    {
        Transform parent = null;
        if (bSceneUI == true)
        {
            parent = UIManager.sceneRoot.transform;
        }
        else
        {
            parent = UIManager.GetUIRoot();
        }

        Transform target = null;
        Transform first = null;
        string[] nodes = path.Split('/');
        for (int i = 0; i < nodes.Length; i++)
        {
            string name = nodes[i];
            // Find checks direct children only, so each segment is looked up under the node
            // resolved just before it.
            target = parent.Find(name);
            if (target == null)
            {
                GameObject obj = new GameObject(name);
                // Passing false keeps local position, rotation and scale as created instead of
                // preserving world values.
                obj.transform.SetParent(parent.transform, false);

                obj.AddComponent<RectTransform>();

                target = obj.transform;
            }
            parent = target;

            // The first segment is kept so the layer setup is applied once, at the top of the
            // chain.
            if(i == 0)
            { 
                first = target;
            }
        }

        UIManager.SetLayerMask(first, bSceneUI);

        return target;
    }

    public static string FormatRfc822Date()
    {
        // Converts to UTC before formatting, since the escaped GMT suffix is literal text;
        // invariant culture keeps day and month names in English on any locale.
        return System.DateTime.Now.ToUniversalTime().ToString("ddd, dd MMM yyyy HH:mm:ss \\G\\M\\T", System.Globalization.CultureInfo.InvariantCulture);
    }

    public static void ClearGameObject(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        // The true argument also collects components on inactive children; every one receives the
        // root object, not its own.
        IClear[] clears = target.GetComponentsInChildren<IClear>(true);
        foreach (var clear in clears)
        {
            clear.OnClear(target);
        }
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public static void Destroy(object obj)
    {
        UnityEngine.Object target = obj as UnityEngine.Object;
        if (target == null)
        {
            return;
        }

        GameObject gameObject = target as GameObject;
        // Non-GameObject targets reach here as null, so ClearGameObject returns at once and no
        // clear handlers run.
        ClearGameObject(gameObject);
        // Unity's bool conversion also treats an already destroyed object as false.
        if (gameObject)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        else
        {
            UnityEngine.Object.Destroy(target);
        }
    }
    /// <summary>
    /// 立即销毁
    /// </summary>
    public static void DestroyImmediate(object obj)
    {
        UnityEngine.Object target = obj as UnityEngine.Object;
        if (target == null)
        {
            return;
        }

        GameObject gameObject = target as GameObject;
        ClearGameObject(gameObject);
        if (gameObject)
        {
            UnityEngine.Object.DestroyImmediate(gameObject);
        }
        else
        {
            UnityEngine.Object.DestroyImmediate(target);
        }
    }
}
