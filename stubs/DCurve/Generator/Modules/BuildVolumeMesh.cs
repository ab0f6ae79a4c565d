// Replacement for the DCurve volume mesh module: holds the materials of the generated mesh.
using System.Collections.Generic;
using UnityEngine;

namespace DCurve.Generator.Modules
{
    public class BuildVolumeMesh : MonoBehaviour
    {
        public List<Material> Materials = new List<Material>();

        public Material GetMaterial(int index)
        {
            return index < Materials.Count ? Materials[index] : null;
        }

        /// <summary>
        /// Hands the materials on to the meshes created under the same generator.
        /// </summary>
        public void SetMaterial(int index, Material material)
        {
            while (Materials.Count <= index) Materials.Add(null);
            Materials[index] = material;
            CurveGenerator generator = GetComponentInParent<CurveGenerator>();
            if (generator == null) return;
            foreach (CreateMesh create in generator.GetComponentsInChildren<CreateMesh>(true))
            {
                create.SetMaterials(Materials.ToArray());
            }
        }
    }
}
