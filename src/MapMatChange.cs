/*
 * Shifts the map through a shader offset: ChangeMats writes a value into the y of _QOffset on
 * every material under Map_world and, once Init has run, into QOffset of each CurvePosUpdate under
 * mapClickRoot, inactive ones included.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapMatChange : MonoBehaviour {

	public GameObject mapClickRoot;
	public GameObject Map_world;

    private CurvePosUpdate[] curves;
	Vector4 vectorValue = new Vector4 (0, 0, 0, 0);
	Vector3 vector3 = new Vector3 (0, 0, 0);

	public float value = -20f;

	private Material[] mats;
	void Awake()
	{
		List<Material> matsList = new List<Material>();
		// Renderer.materials hands back per-renderer instances, so these edits leave shared
		// material assets alone.
		Renderer[] renderers = Map_world.GetComponentsInChildren<Renderer> ();
		for (int i = 0; i < renderers.Length; ++i) {
			foreach (Material mat in renderers [i].materials) {
				if (mat != null) {
					matsList.Add (mat);
				}
			}
		}
		mats = matsList.ToArray ();
	}

    bool isInit = false;

    void Update () {
	}

	public void ChangeMats(float value)
	{
        // Only y is written, so ChangeMats(-20) sets _QOffset to (0, -20, 0, 0).
        vectorValue.y = value;
		vector3.y = value;

		if (mats.Length > 0) {
			for (int i = 0; i < mats.Length; ++i) {
				Material mat = mats [i];
				if (mat != null) {
					mat.SetVector ("_QOffset", vectorValue);
				}
			}
        }
        if(isInit)
        {
            for(int i = 0 ; i < curves.Length ; i++)
            {
                curves [i].QOffset = vector3;
            }
        }
	}
    [ContextMenu("Init")]
    public void Init()
    {
        isInit = true;
        curves = mapClickRoot.GetComponentsInChildren<CurvePosUpdate>(true);
    }
}
