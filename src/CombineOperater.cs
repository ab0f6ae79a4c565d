/*
 * Merges static and skinned meshes under each child of BuildRoot to cut draw calls, running once
 * from Start. For each qualifying root, the mesh renderers under its first child are grouped by
 * shader name and object tag. Each group becomes one new object with a combined mesh and a
 * material whose main texture is an atlas packed from the group's distinct main textures, with UVs
 * remapped into the atlas rects. Groups whose texture lists hold the same names share one atlas
 * through curBuildTexture. Skinned meshes under an "AnimationNode" child are then merged the same
 * way, the new assets are passed to the import steps, and the source objects are destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CombineOperater : MonoBehaviour
{
    public bool isTest = false;
    public Transform BuildRoot;
    string texturePath1;
    string meshPath1;
    string materialsPath1;
    string modelPrePath1;
    /// <summary>
    /// Path templates; {0} is filled with the per-root name, e.g. "Stage_X_Battle" for a root
    /// tagged "X".
    /// </summary>
    static string meshPath = "Assets/Content/Model/Battle/{0}/fbx/";
    static string texturePath = "Assets/Content/Model/Battle/{0}/textures/";
    static string materialsPath = "Assets/Content/Model/Battle/{0}/Materials/";
    static string modelPrePath = "Assets/RawResources/Prefabs/Model/Battle/{0}";
    /// <summary>
    /// Maps each created material to the name of the atlas assigned to it, for both static groups
    /// and the skinned merge.
    /// </summary>
    Dictionary<Material, string> matTexPathDic = new Dictionary<Material, string>();
    List<Material> materialList = new List<Material>();
    List<Texture2D> texList = new List<Texture2D>();
    List<Mesh> meshList = new List<Mesh>();
    /// <summary>
    /// Atlas per packed texture list. The key is the List object itself, so a lookup only hits with
    /// the very list that was stored, not with another list holding the same textures.
    /// </summary>
    Dictionary<List<Texture2D>, Texture2D> curBuildTexture = new Dictionary<List<Texture2D>, Texture2D>();
	/// <summary>
	/// Per group key, the readable copies of the group's distinct main textures in packing order.
	/// Cleared per root, so GetSameTexture only compares groups of the current root.
	/// </summary>
	Dictionary<string, List<Texture2D>> shaderTexList = new Dictionary<string, List<Texture2D>>();

    string name;
    string originName;
    public void Start()
    {
        StartCombine();
    }
    public Material GetMaterial(Renderer render)
    {
        return render.sharedMaterial;
    }
    public Mesh GetMesh(MeshFilter mesh)
    {
        return mesh.sharedMesh;
    }
    public void StartCombine()
    {
        // Every field list is cleared at the top of each iteration, so state never carries from
        // one root to the next.
        for (int i = 0; i < BuildRoot.childCount; i++)
        {
            Transform r = BuildRoot.GetChild(i);
            name = r.name;
            originName = r.name;
            // Roots with fewer than two children are skipped; for the rest only child 0 is merged.
            if (r.childCount < 2)
            {
                continue;
            }
			int index = 0;
			int texI = 0;
            int matI = 0;
            matTexPathDic.Clear();
            materialList.Clear();
            texList.Clear();
            meshList.Clear();
            curBuildTexture.Clear();
            shaderTexList.Clear();
            string rootName = name;
            // A tagged root names its asset folders "Stage_<tag>_Battle" and has its tag reset;
            // the prefab path still uses the original name.
            string rootTag = r.gameObject.tag;
            if (!rootTag.Contains("Untagged"))
            {
                rootName = "Stage_" + rootTag + "_Battle";
                r.gameObject.tag = "Untagged";
            }
            texturePath1 = string.Format(texturePath, rootName);
            meshPath1 = string.Format(meshPath, rootName);
            materialsPath1 = string.Format(materialsPath, rootName); 
            modelPrePath1 = string.Format(modelPrePath, originName); 
			Texture2D tex = null;
			Mesh	mesh = null;
			Transform localRoot = r.GetChild(0);



			List<GameObject> deleteObjs = new List<GameObject>();
			List<GameObject> newObjs = new List<GameObject>();
			Dictionary<string,List<MeshFilter>> meshFilterDic = new Dictionary<string, List<MeshFilter>>();
			Dictionary<string,List<MeshRenderer>> meshRendererDic = new Dictionary<string, List<MeshRenderer>>();
			Dictionary<string,List<Material>> materialsDic = new Dictionary<string, List<Material>>();
			Dictionary<string,Shader> shaderDic = new Dictionary<string, Shader>();
			Dictionary<string,List<Texture2D>> texturesDic = new Dictionary<string,List<Texture2D>>();
			List<MeshFilterMap> filterMaps = new List<MeshFilterMap> ();

            for (int j = 0; j < localRoot.childCount; j++)
			{
				Transform t = localRoot.GetChild(j);
                // Objects tagged ProhibitMerger stay as they are; their tag is reset so a later
                // run merges them.
                if (t.gameObject.tag.Contains("ProhibitMerger"))
                {
                    t.gameObject.tag = "Untagged";
                    continue;
                }
				if (!t.gameObject.activeSelf)
                {
					continue;
                }
				MeshFilter[] meshFilters = t.GetComponentsInChildren<MeshFilter> ();
				MeshRenderer[] meshRenderer = t.GetComponentsInChildren<MeshRenderer> ();
				// Pairs the k-th MeshFilter with the k-th MeshRenderer found under t, so the
				// grouping relies on both arrays listing the same objects in the same order.
				for (int k = 0; k < meshRenderer.Length; k++)
                {                    
					Material mat = GetMaterial (meshRenderer [k]);
					Shader shader = mat.shader;
					string shaderStr = shader.name;
                    string trnaformTag =  meshRenderer [k].gameObject.tag;
                    // Group key is the shader name, plus the object's tag when tagged, e.g. shader
                    // "Mobile/Diffuse" on an object tagged "Ground" gives "Mobile/Diffuse_Ground".
                    string publicStr = shaderStr;
                    if (!trnaformTag.Contains("Untagged"))
                    {
                        publicStr = publicStr + "_" + trnaformTag;
                    }
					if (!materialsDic.ContainsKey (publicStr))
					{
						materialsDic.Add (publicStr, new List<Material> ());
						shaderTexList.Add (publicStr, new List<Texture2D> ());
						meshFilterDic.Add (publicStr, new List<MeshFilter> ());
						meshRendererDic.Add (publicStr, new List<MeshRenderer> ());
						texturesDic.Add (publicStr, new List<Texture2D> ());
						shaderDic.Add (publicStr, shader);
                    }
					meshFilterDic [publicStr].Add (meshFilters [k]);
					meshRendererDic [publicStr].Add (meshRenderer [k]);
					materialsDic [publicStr].Add (mat);
					// Only _MainTex is atlased; materials without it still join the group's mesh
					// but add no rect.
					Texture2D tex2D = mat.GetTexture ("_MainTex") as Texture2D;
					if (tex2D != null)
                    {
						// GetPixels needs a readable source, so an uncompressed ARGB32 copy is
						// made and that copy is what gets packed.
						Texture2D texDraw = new Texture2D (tex2D.width, tex2D.height, TextureFormat.ARGB32, false);
						texDraw.name = tex2D.name;
						texDraw.SetPixels (tex2D.GetPixels (0, 0, tex2D.width, tex2D.height));
						texDraw.Apply ();
						// texturesDic keeps the original textures so one texture used by several
						// renderers enters the atlas once; filterMap.index is its slot in the
						// packing list.
						if (!texturesDic [publicStr].Contains (tex2D))
						{
							texturesDic [publicStr].Add (tex2D);
							shaderTexList [publicStr].Add (texDraw);
							MeshFilterMap filterMap = new MeshFilterMap ();
							filterMap.shader = shader;
							filterMap.tex2D = tex2D;
							filterMap.index = shaderTexList [publicStr].IndexOf (texDraw);
							filterMaps.Add (filterMap);
						}
					}
				}


			}

            // Keys are copied into a list so groups can be walked by index.
            List<string>  listShaders = new List<string> (materialsDic.Keys);
            for (int shaderIdx = 0; shaderIdx < listShaders.Count; shaderIdx++)
			{
                Shader shader = null;
                if (!shaderDic.TryGetValue(listShaders[shaderIdx], out shader))
                {
                    return;
                }
				GameObject objNew = new GameObject ();
				newObjs.Add (objNew);
				objNew.transform.SetParent (localRoot);
				objNew.name = listShaders [shaderIdx];
				MeshRenderer rendererNew = objNew.AddComponent<MeshRenderer> ();
				MeshFilter filterNew = objNew.AddComponent<MeshFilter> ();
				CombineInstance[] tempCombs = new CombineInstance[meshFilterDic [listShaders [shaderIdx]].Count];
				matI++;
                // Only the first material's properties carry over; the main texture is then
                // replaced with the atlas.
                Material matNew = new Material(Shader.Find(shader.name));
                matNew.name = name + "_Mat" + matI;
                matNew.CopyPropertiesFromMaterial(materialsDic[listShaders[shaderIdx]][0]);
                rendererNew.material = matNew;
				// The search also sees this group's own list. In that case the list is not yet a
				// key of curBuildTexture, so a new atlas is made and stored under this group's
				// list.
				List<Texture2D> sameTexList = GetSameTexture (shaderTexList [listShaders [shaderIdx]]);
				bool isNewButler = false;
				if (sameTexList == null || (sameTexList != null && !curBuildTexture.ContainsKey (sameTexList)))
				{
					isNewButler = true;
					texI++;
					tex = new Texture2D (2048, 2048, TextureFormat.RGBA32, false);
					tex.name = name + "_Texture" + texI;
					curBuildTexture.Add (shaderTexList [listShaders[shaderIdx]], tex);
				}
				else
				{
					tex = curBuildTexture [sameTexList];
				}
				matTexPathDic.Add (matNew, tex.name);
				matNew.mainTexture = tex;
			    // Packing resizes tex to fit within 2048; packing again into a shared atlas
			    // repacks it with the stored list, so the layout stays the same.
			    List<Texture2D> packList = isNewButler ? shaderTexList [listShaders [shaderIdx]] : sameTexList;
			    Rect[] uvs = tex.PackTextures (packList.ToArray (), 0, 2048);
				List<MeshFilter> meshFilters = meshFilterDic [listShaders [shaderIdx]];
				for (int i1 = 0; i1 < meshFilters.Count; i1++)
				{
					Material mt = meshRendererDic [listShaders [shaderIdx]] [i1].material;
					Texture2D tex2D = mt.GetTexture ("_MainTex") as Texture2D;
					// Finds the texture's slot in this group's list; when the atlas is shared the
					// slot is looked up again by name in the stored list, whose order the rects
					// follow.
					int rectInList = GetRect (filterMaps, shader, tex2D);
					if (rectInList < 0)
					{
						continue;
					}
					if (!isNewButler)
					{
						rectInList = sameTexList.FindIndex (item => item.name == tex2D.name);
					}
					Rect rect = uvs [rectInList];
					Mesh meshUv = Instantiate (GetMesh (meshFilters [i1]));
					Vector2[] temp_uv = new Vector2[meshUv.uv.Length];
					for (int k = 0; k < temp_uv.Length; k++)
					{
						// Maps the 0..1 UVs into the atlas rect, e.g. u 0.5 in a rect x 0.25 width
						// 0.5 gives 0.5. This writes to a copy of the mesh.
						temp_uv [k].x = rect.x + meshUv.uv [k].x * rect.width;
						temp_uv [k].y = rect.y + meshUv.uv [k].y * rect.height;
					}
					meshUv.uv = temp_uv;
					tempCombs [i1].mesh = meshUv;
					// Vertices are baked in world space. objNew was created at the world origin
					// and parented with its world pose kept, so the merged mesh lands where the
					// sources were.
					tempCombs [i1].transform = meshFilters [i1].transform.localToWorldMatrix;
					// Sources are hidden now and destroyed in DestroyObj after all assets are
					// built.
					meshFilters [i1].gameObject.SetActive (false);
					deleteObjs.Add (meshFilters [ i1].gameObject);
				}
				index++;
				mesh = new Mesh ();
				mesh.name = name + "_Mesh" + index;
				// Merges all instances into one submesh using their matrices, matching the single
				// material on rendererNew.
				mesh.CombineMeshes (tempCombs, true, true);
				filterNew.mesh = mesh;
				// Only newly created atlases with at least one texture are queued for export, so a
				// shared atlas is exported once.
				if (isNewButler && sameTexList != null && sameTexList.Count > 0)
				{
					texList.Add (tex);
				}
				materialList.Add (matNew);
				meshList.Add (mesh);



			}

		

					// Only the first child named "AnimationNode" is merged as a skinned mesh.
					for (int j = 0; j < localRoot.childCount; j++)
					{
						Transform child = localRoot.GetChild (j);
						if (child.name.CompareTo ("AnimationNode") == 0)
						{
							CombineSkinMesh (child);
							break;
						}
					}




			// Passes the new atlases, materials and meshes to the import steps with the folder
			// paths built for this root.
			for (int k = 0; k < texList.Count; k++)
			{
				ImportPng (texList [k], texturePath1);
			}
			for (int k = 0; k < materialList.Count; k++)
			{
				ImportMat (materialList [k], materialsPath1,localRoot);
			}
			for (int k = 0; k < meshList.Count; k++)
			{
				ImportMesh (meshList [k], meshPath1);
			}
			// The child is reparented only when both objects are found.
			var tagObj = localRoot.FindInChild("Mobile/Diffuse_OutStageTag");
			var buildObj = localRoot.FindInChild("Stage_Building_Battle06");
			if (tagObj != null && buildObj != null)
			{
				Transform tagTrans = tagObj.transform;
				Transform buildTrans = buildObj.transform;
				Debugger.Log("childObj::::::::::::::::::" + tagTrans.ToString());
				Debugger.Log("parentObj::::::::::::::::::" + buildTrans.ToString());
				// SetParent with false keeps local values, so the world position is saved first
				// and restored after.
				Vector3 localPos = tagTrans.position;
				tagTrans.SetParent(buildTrans, false);
				tagTrans.position = localPos;
			}



			DestroyObj (deleteObjs, newObjs,localRoot,modelPrePath1, originName);


		}
        // Runs after all roots, releasing assets no longer referenced and collecting managed
        // memory.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// Linear search returning the stored slot of the first entry whose shader and texture both
    /// match, or -1 when none does.
    /// </summary>
    int GetRect(List<MeshFilterMap> map, Shader shader, Texture2D tex2D)
	{
		for (int i = 0; i < map.Count; i++)
		{
			MeshFilterMap filterMap = map [i];
            if (filterMap.shader == shader && filterMap.tex2D == tex2D)
			{
				return filterMap.index;
			}
		}
		return -1;
	}
	/// <summary>
	/// Returns the first list in shaderTexList whose texture names match list, in the dictionary's
	/// enumeration order, or null.
	/// </summary>
	List<Texture2D> GetSameTexture(List<Texture2D> list)
	{
		foreach (var i in shaderTexList)
		{
			List<Texture2D> localList = i.Value;
			if (IsSameTexture (localList, list))
			{
				return localList;
			}
		}
		return null;
	}
	/// <summary>
	/// Requires equal counts and every name in list to appear in list1; order is ignored, e.g. [a,
	/// b] matches [b, a].
	/// </summary>
	bool IsSameTexture(List<Texture2D> list, List<Texture2D> list1)
	{
		if (list.Count != list1.Count)
		{
			return false;
		}
		for (int i = 0; i < list.Count; i++)
		{
			bool iscontains = false;
			for (int i1 = 0; i1 < list1.Count; i1++)
			{
				if (list[i].name.CompareTo (list1 [i1].name) == 0)
				{
					iscontains = true;
					break;
				}
			}
			if (!iscontains)
			{
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Merges every SkinnedMeshRenderer under root, except those whose name contains "Front", into
	/// one SkinnedMeshRenderer on root. The material uses the last renderer's shader and the
	/// highest render queue, at least 2000. The atlas is packed from the distinct main textures.
	/// The sources' GameObjects are destroyed afterwards.
	/// </summary>
	void CombineSkinMesh(Transform root)
	{
		Texture2D tex = null;
		Mesh 	  mesh = null;
		var previousRealTime = Time.realtimeSinceStartup;;
		List<CombineInstance> combines = new List<CombineInstance>();
		List<Transform>bones = new List<Transform>();
		Transform[] transforms = root.GetComponentsInChildren<Transform>();
		List<Texture2D> textures = new List<Texture2D>();
		SkinnedMeshRenderer[] smr = root.GetComponentsInChildren<SkinnedMeshRenderer>();
		if(smr.Length == 0)
			return;
		Dictionary<SkinnedMeshRenderer, int> rectIndexDic = new Dictionary<SkinnedMeshRenderer, int> ();
		int maxWidth = 2048;
		int maxHeight = 2048;
		int maxRenderQuene = 2000;
		int uvLenght = 0;
		List<Vector2[]> vector2List = new List<Vector2[]> ();
		List<SkinnedMeshRenderer> rendererList = new List<SkinnedMeshRenderer> ();
		string shaderName = null;
		int indexTex = 0;
		foreach (var sk in smr)
		{
			string name = sk.transform.name;
			if (name.Contains ("Front"))
			{
				continue;
			}
			shaderName = sk.material.shader.name;
			// One entry per submesh; vector2List and rendererList stay parallel to combines, and
			// uvLenght sums their UV counts to size new_uv.
			for (int sub = 0; sub < sk.sharedMesh.subMeshCount; sub++)
			{
				CombineInstance ci = new CombineInstance();
				ci.mesh          = sk.sharedMesh;
				ci.subMeshIndex  = sub;
				combines.Add(ci);
				vector2List.Add (sk.sharedMesh.uv);
				rendererList.Add (sk);
				uvLenght += sk.sharedMesh.uv.Length;
			}
			if (sk.material.renderQueue > maxRenderQuene)
			{
				maxRenderQuene = sk.material.renderQueue;
			}
			// Renderers without a main texture get no rectIndexDic entry, so their UVs are left
			// at zero at the UV step.
			if (sk.material.mainTexture != null)
			{
				Material mat = sk.GetComponent<Renderer> ().material;
				Texture2D t = mat.mainTexture as Texture2D;
				// Each distinct texture gets the next atlas slot; a repeated texture reuses the
				// slot of its first use.
				if (!textures.Contains (t))
				{                                                        
					textures.Add (t);
					rectIndexDic.Add (sk, indexTex);
					indexTex++;
				} else
				{
					int temp = textures.FindIndex (item => item == t);
					rectIndexDic.Add (sk, temp);
				}
			}
			// Bones are matched by name to transforms under root, taking the first match for each.
			foreach (var bon in sk.bones)
			{
				foreach (var bonTrans in transforms)
				{
					if (bonTrans.name != bon.name)
						continue;
					bones.Add (bonTrans);
					break;
				}
			}
		}
		// Nothing was collected, e.g. every renderer's name contains "Front", so root is left
		// unchanged.
		if (vector2List.Count == 0)
			return;
		var skin = root.gameObject.GetComponent<SkinnedMeshRenderer>();
		if (!skin) {
			skin = root.gameObject.AddComponent<SkinnedMeshRenderer>();
		}
		mesh = new Mesh ();
		mesh.name = root.parent.name + "_MeshSkin";
		skin.sharedMesh = mesh;
		// Matrices are ignored, so vertices stay in each source mesh's own space for skinning with
		// the collected bones.
		skin.sharedMesh.CombineMeshes(combines.ToArray(), true, false);
		skin.bones  = bones.ToArray();
        Material mat1 = new Material(Shader.Find(shaderName));
		mat1.name = root.parent.name + "_MatSkin";
		List<Texture2D> tempTexList = GetSameTexture (textures);
		if (tempTexList == null)
		{
			// get2Pow(2048) returns 1024, so the fresh atlas starts at 1024×1024 before
			// PackTextures resizes it.
			tex = new Texture2D (get2Pow(maxWidth), get2Pow(maxHeight), TextureFormat.RGBA32, false);
			tex.name = root.parent.name + "_TextureSkin";
		} else
		{
			// Reusing a matched atlas packs the stored list, so the rect indices are remapped to
			// its order by texture name.
			tex = curBuildTexture [tempTexList];
			foreach (var key in new List<SkinnedMeshRenderer> (rectIndexDic.Keys))
			{
				string texName = textures [rectIndexDic [key]].name;
				rectIndexDic [key] = tempTexList.FindIndex (item => item.name == texName);
			}
			textures = tempTexList;
		}
		mat1.mainTexture = tex;
		Rect[] rects = tex.PackTextures (textures.ToArray (), 0, 2048);
		Vector2[] new_uv = new Vector2[uvLenght];
		int indexLenght = 0;
		for (int i2 = 0; i2 < vector2List.Count; i2++)
		{
			int rectInList;
			if (!rectIndexDic.TryGetValue (rendererList[i2], out rectInList))
			{
				indexLenght += vector2List[i2].Length;
				continue;
			}
			if (rectInList < 0)
			{
				continue;
			}
			Rect rect = rects [rectInList];
			foreach (var v in vector2List[i2])
			{
				// Lerp maps 0..1 UVs into the rect, e.g. v.x 0.5 in a rect with xMin 0.5 and xMax
				// 1 gives 0.75.
				new_uv [indexLenght].x = Mathf.Lerp (rect.xMin, rect.xMax, v.x);
				new_uv [indexLenght].y = Mathf.Lerp (rect.yMin, rect.yMax, v.y);
				indexLenght++;
			}

		}
		matTexPathDic.Add (mat1,tex.name);
		mat1.renderQueue = maxRenderQuene;
		skin.material = mat1;
		skin.sharedMesh.uv = new_uv;
		// A renderer appears once per submesh, so the check skips objects already destroyed on an
		// earlier pass.
		foreach (var s in rendererList)
		{
			if (s) {
				GameObject.DestroyImmediate (s.gameObject);
			}
		}
	}
	/// <summary>
	/// Doubles from 1 up to ten times and stops at the first value above into, e.g. 300 gives 512;
	/// any input of 1024 or more gives 1024.
	/// </summary>
	int get2Pow(int into)
	{
		int output = 1;
		for (int i = 0; i < 10; i++)
		{
			output *= 2;
			if (output > into)
			{
				break;
			}
		}
		return output;
	}
    void Update()
    {
	}
    public void EditorUpdate()
    {
        Update();
    }
	void ImportPng(Texture2D texture,string texturePath)
	{
    }
    void ImportMat(Material mat,string matPath,Transform build)
    {
    }
	void ImportMesh(Mesh mesh,string meshPath)
	{
    }
    /// <summary>
    /// Destroys each listed source object immediately.
    /// </summary>
    public void DestroyObj(List<GameObject> list, List<GameObject> newlist, Transform root, string savePath,string name)
	{
		for (int i = 0; i < list.Count; i++)
		{
			GameObject.DestroyImmediate(list[i]);
		}


		Transform[] ts = root.GetComponentsInChildren<Transform> ();
		for (int i = 0; i < ts.Length; i++)
		{
			if (ts [i].gameObject != null) {
				if (ts [i].childCount == 0) {
					if (!newlist.Contains (ts[i].gameObject)) {
					}
				}
			}
		}
	}
}
