// Replacement for the DCurve create-mesh module: its children are the generated mesh objects.
using UnityEngine;

namespace DCurve.Generator.Modules
{
    public class CreateMesh : MonoBehaviour
    {
        /// <summary>
        /// The stand-in renderers draw one submesh, so they take slot 0.
        /// </summary>
        public void SetMaterials(Material[] materials)
        {
            foreach (MeshRenderer renderer in GetComponentsInChildren<MeshRenderer>(true))
            {
                renderer.sharedMaterial = materials[0];
            }
        }
    }
}
