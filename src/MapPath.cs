/*
 * Describes a path between two map points and keeps the look of its generated curve mesh in step
 * with its direction and state. DoRefresh picks one of four materials from the type and state and
 * puts it on the child mesh renderer. It then sets a per-renderer Reverse flag for B-to-A paths
 * and passes the material to the volume mesh builder. GetString writes the endpoints, type and
 * state as a Lua-style table.
 */
using UnityEngine;

public class MapPath : MonoBehaviour
{
	[HideInInspector]public int id;
	[HideInInspector]public MapPoint pointA;
	[HideInInspector]public MapPoint pointB;
	public DCurve.CurveSpline path;
	[HideInInspector]public MapPath.PathType type;
	[HideInInspector]public MapPath.PathState state;

	/// <summary>
	/// Slots used by DoRefresh: 0 is two-way enabled, 1 two-way disabled, 2 one-way enabled and 3
	/// one-way disabled. Hide also uses slot 0.
	/// </summary>
	[HideInInspector]public Material[] materials = new Material[4];

	public enum PathType
	{
		TwoWay,	//	双向路径
		FromAtoB,	// 从A到B的单向路径
		FromBtoA,// 从B到A的单向路径
		Event_NoChange, //事件中，状态不变
	}
	
	public enum PathState
	{
		Enable, // 可通过
		Disable,// 禁用
		Hide,	// 隐藏
		Event_NoChange, //事件中，状态不变
	}
	
	public void Start()
	{
	}
		
	
	public void Refresh()
	{
		DoRefresh((int)type, (int)state);
	}

	/// <summary>
	/// Works on the given type and state rather than the stored fields; Refresh passes the stored
	/// ones.
	/// </summary>
	public void DoRefresh(int itype, int istate)
	{
		PathType type = (PathType)itype;
		PathState state = (PathState)istate;
		
		DCurve.Generator.Modules.CreateMesh modCreateMesh = this.GetComponentInChildren<DCurve.Generator.Modules.CreateMesh>(true);
		MeshRenderer meshRenderer = modCreateMesh == null ? null : modCreateMesh.transform.GetComponentInChildren<MeshRenderer>();
		// Nothing changes until the curve generator has built a mesh with a renderer under this
		// object.
		if (meshRenderer == null || modCreateMesh == null)
		{
			return;
		}
		DCurve.Generator.Modules.BuildVolumeMesh buildVolumeMesh = this.GetComponentInChildren<DCurve.Generator.Modules.BuildVolumeMesh>();
		Material material = buildVolumeMesh.GetMaterial(0);
		Material createMaterial = new Material(meshRenderer.sharedMaterial);
		// A state with no case here, such as Event_NoChange, keeps the new copy of the current
		// shared material.
		switch (state)
		{
		case PathState.Enable:
			// FromAtoB and FromBtoA share the one-way slots, and the Reverse flag below sets the
			// direction.
			if (type == PathType.TwoWay)
			{
				createMaterial = materials[0];
			}
			else
			{
				createMaterial = materials[2];
			}
			break;
		case PathState.Disable:
			if (type == PathType.TwoWay)
			{
				createMaterial = materials[1];
			}
			else
			{
				createMaterial = materials[3];
			}
			break;
		case PathState.Hide:
			{
				createMaterial = materials[0];
				if (material != null && meshRenderer.sharedMaterial != null)
				{
				}
			}
			break;
		}
		
		if (createMaterial != null)
		{
			// Comparing first leaves the renderer untouched when the material is already in place.
			if (meshRenderer.sharedMaterial != createMaterial)
			{
				meshRenderer.sharedMaterial = createMaterial;
			}
			// FromBtoA sets the shader's Reverse flag so the same one-way material is drawn in the
			// other direction. The flag is kept in this renderer's property block, so each path
			// that shares the material keeps its own direction.
			MaterialPropertyBlock block = new MaterialPropertyBlock();
			meshRenderer.GetPropertyBlock(block);
			if (type == PathType.FromBtoA)
			{
				block.SetInt("Reverse", 1);
			} 
			else
			{
				block.SetInt("Reverse", 0);
			}
			meshRenderer.SetPropertyBlock(block);

			if (Application.isPlaying)
			{
				SetMaterial(buildVolumeMesh,meshRenderer.sharedMaterial);
			}
			else
			{
				SetMaterial(buildVolumeMesh,createMaterial);
			}
		}
	}

	private void SetMaterial(DCurve.Generator.Modules.BuildVolumeMesh buildVolumeMesh, Material material)
	{
		if (material == null)
		{
			material = buildVolumeMesh.GetMaterial(0);
		}
		else
		{
			buildVolumeMesh.SetMaterial( 0 ,material);
		}
	}

	/// <summary>
	/// pointA and pointB must be set. A two-way enabled path between points 1 and 2 writes pointA =
	/// 1, pointB = 2, pathType = PathType.TwoWay and pathState = PathState.Enable, then a blank
	/// line and the closing brace.
	/// </summary>
	public string GetString()
	{
		string ret = string.Empty;
		ret = ret + "{" + SetEnd();
		ret = ret + WriteSpace (10) + "pointA = " +  this.pointA.id + "," + SetEnd();
		ret = ret + WriteSpace (10) + "pointB = " +  this.pointB.id + "," + SetEnd();
		ret = ret + WriteSpace (10) + "pathType = PathType." +  this.type + "," + SetEnd();
		ret = ret + WriteSpace (10) + "pathState = PathState." +  this.state + "," + SetEnd() 
			+ SetEnd() +  WriteSpace (8) + "},"+ SetEnd();
		return ret;
	}


	string SetEnd()
	{
		string ret = string.Empty;
		ret += "\r\n";
		return ret;
	}
	
	string WriteSpace(int index)
	{
		string ret = string.Empty;
		for (int i = 0; i < index; ++i)
		{
			ret += "\t";
		}
		return ret; 
	}
}
