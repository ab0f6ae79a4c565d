using UnityEngine;

/// <summary>
/// Bakes the skinned mesh under Meshtrans into this object's MeshCollider (RaycastCharacter adds
/// it), each frame, so rays hit the animated pose.
/// </summary>
public class UpdateMeshCollider : MonoBehaviour
{
	public Transform Meshtrans;
	Mesh mesh;

	public void setCollider()
	{
		SkinnedMeshRenderer skin = Meshtrans.GetComponentInChildren<SkinnedMeshRenderer>();
		if (mesh == null)
		{
			mesh = new Mesh();
		}
		skin.BakeMesh(mesh);
		MeshCollider meshCollider = gameObject.GetComponent<MeshCollider>();
		meshCollider.sharedMesh = null;
		meshCollider.sharedMesh = mesh;
	}

	void LateUpdate()
	{
		if (Meshtrans != null)
		{
			setCollider();
		}
	}
}
