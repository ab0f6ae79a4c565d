using UnityEngine;

/// <summary>
/// Base of the project's data assets (ListAsset, TableAsset).
/// </summary>
public class DragonScriptableObject : ScriptableObject
{
}
