using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Placed on the "Build" scenery: the parts a HideEvent fades out (or back in) during a cutscene.
/// </summary>
public class HideNodes : MonoBehaviour
{
    public List<GameObject> nodes = new List<GameObject>();
}
