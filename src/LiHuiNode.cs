using UnityEngine;

/// <summary>
/// A portrait cut-in placed in a cutscene; LiHui2Event hands it to Lua with "LihuiStart".
/// </summary>
public class LiHuiNode : MonoBehaviour
{
}
