using UnityEngine;

namespace DCurve.DevTools
{
    /// <summary>
    /// Usefull when added as a component to prefabs that use the same mesh.
    /// When placing multiple prefabs in level editor, they all point to same mesh asset
    /// and moving meshes in one of the prefabs will affect all others
    /// dupplicating these meshes ensures each prefab has it's own instance of the mesh
    /// </summary>
	[ExecuteInEditMode]
	public class DuplicateEditorMesh : MonoBehaviour 
	{
	    private MeshFilter mFilter;

	    /// <summary>
	    /// Cached lazily, but looked up again on each call while no MeshFilter is found.
	    /// </summary>
	    public MeshFilter Filter
	    {
	        get
	        {
	            if (mFilter == null)
	            {
	                mFilter = GetComponent<MeshFilter>();
	            }
	            return mFilter;
	        }
	    }

        protected virtual void Awake()
	    {
	        // ExecuteInEditMode makes Awake run in the editor too. Play mode leaves shared meshes
	        // untouched.
	        if (!Application.isPlaying)
	        {
	            var filter = Filter;
                if (filter && filter.sharedMesh != null)
	            {
	                // Scans every instance in the scene, so the cost grows with their count.
	                var others = FindObjectsOfType<DuplicateEditorMesh>();
	                foreach (var other in others)
	                {
	                    if (other != this)
	                    {
	                        var otherFilter = other.Filter;
                            if(otherFilter && otherFilter.sharedMesh == filter.sharedMesh)
	                        {
                                var newMesh = Instantiate(otherFilter.sharedMesh);
                                newMesh.name = otherFilter.sharedMesh.name;
                                // Assigning filter.mesh gives only this object a new mesh, named
                                // after the shared one. The others keep the shared asset.
                                filter.mesh = newMesh;
	                        }
	                    }
	                }
	            }
	        }
	    }

	}
}
