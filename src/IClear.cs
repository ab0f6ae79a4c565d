using UnityEngine;

/// <summary>
/// Implemented by components that release what they hold when their tree is cleared (DUtil.ClearGameObject).
/// </summary>
public interface IClear
{
    void OnClear(GameObject root);
}
