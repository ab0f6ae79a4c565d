using DCurve;
using DCurve.Generator;
using DCurve.Generator.Modules;
using UnityEngine;

public class SimpleGenerate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetCurveMaterial(Material material)
    {
        // Takes the first CurveGenerator found in this object or its children. It throws if none
        // exists.
        var volume = gameObject.GetComponentInChildren<CurveGenerator>();
        var mesh = volume.GetComponentInChildren<BuildVolumeMesh>();
        // Only material slot 0 is set.
        mesh.SetMaterial(0, material);
    }
}
