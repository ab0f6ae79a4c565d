// Replacement for the DCurve create-mesh module: its children are the generated mesh objects.
using UnityEngine;

namespace DCurve.Generator.Modules
{
    public class CreateMesh : MonoBehaviour
    {
        public void SetMaterials(Material[] materials)
        {
            foreach (MeshRenderer renderer in GetComponentsInChildren<MeshRenderer>(true))
            {
                renderer.sharedMaterials = materials;
            }
        }
    }
}
