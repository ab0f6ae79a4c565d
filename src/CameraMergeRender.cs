/*
 * Packs registered Spine skeletons into shared 2048x2048 render textures so each can be drawn from
 * a region of one texture. Add stores a controller under a new id and queues it in objs (one grid
 * cell) or objsHight (a 2x2 block). GetRender calls renderObj, which takes the texture at
 * renderIndex, lets resetPosition place queued objects chosen by getRenderList, renders once and
 * records each object's UV offset, tiling and scale in renders. LateUpdate advances every skeleton
 * and requeues all ids, so packing starts over each frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;

public class CameraMergeRender :MonoSingleton<CameraMergeRender>
{
	private bool inited;
	public Transform parent;
	public Camera camera; 
	private int idIndex =0;
	private int renderIndex = 0;
	/// <summary>
	/// Reused by index: renderIndex names the next texture to fill and is reset to 0 every
	/// LateUpdate.
	/// </summary>
	private List<RenderTexture> rts = new List<RenderTexture>();
	private Dictionary<int,data> allObjs = new Dictionary<int, data>();
	/// <summary>
	/// Ids still waiting to be packed this frame; getRenderList removes each id it takes.
	/// </summary>
	private Dictionary<int,bool> objs = new Dictionary<int, bool>();
	private Dictionary<int,bool> objsHight = new Dictionary<int, bool>();
	/// <summary>
	/// Per-id result of the last render; rt stays null until the id has been packed this frame.
	/// </summary>
	private Dictionary<int,renderData> renders = new Dictionary<int, renderData>();
	
	private void CreateRT()
	{
		var rt  = new RenderTexture(2048,2048,0,RenderTextureFormat.ARGB32);
		rts.Add(rt);
	}

	private void ReleaseAllRT()
	{
		foreach (var rt in rts)
		{
			rt.Release();
		}
	}
	public class data
	{
		public int id;
		public AnimationControll obj;
		public float size;
		public bool high;
		public float pivotX;
		public float pivotY;
		public float offsetX;
	}

	/// <summary>
	/// Offset and tiling are fractions of the texture locating the object's region; scale is the
	/// factor applied to the skeleton to fit its cell.
	/// </summary>
	public class renderData
	{
		public RenderTexture rt;
		public int id;
		public float offsetX;
		public float offsetY;
		public float tilingX;
		public float tilingY;
		public float scale;
	}

	// Use this for initialization
	void Start () {
		Init();
	}

	public void Init()
	{
		if (inited)
			return;
		inited = true;
		CreateRT();
		parent = this.transform;

		if (Application.isPlaying)
		{
			GameObject.DontDestroyOnLoad(this.gameObject);
			GameObject.DontDestroyOnLoad(camera.gameObject);
		}

		camera.gameObject.SetActive(true);
	}

	private void OnDestroy()
	{
		ReleaseAllRT();
	}

	/// <summary>
	/// Returns the new id, or -1 without registering when the spine object has no
	/// SkeletonAnimation. The skeleton is paused, put on the manager's layer and parented under it
	/// at z -100.
	/// </summary>
	public int Add(AnimationControll controller,float size,bool high,float pivotX,float pivotY,float offsetX)
	{

		Init();
		var go = controller.spine.gameObject;
		go.layer = gameObject.layer;
		var skeletonMecanim = go.GetComponent<SkeletonAnimation>();
		if (skeletonMecanim)
		{

			skeletonMecanim.Pause = true;

			go.transform.localPosition = new Vector3(0,0,-100);
			var p = parent;
			go.transform.SetParent(p,false);
			data d = new data();
			d.obj = controller;
			d.id = idIndex;
			// Pads both sides by the horizontal offset, e.g. size 3 with offsetX -0.5 gives 4.
			d.size = size+Mathf.Abs(offsetX)*2;
			d.high = high;
			d.pivotX = pivotX;
			d.pivotY = pivotY;
			d.offsetX = offsetX;
			allObjs[d.id] = d;
			
			
			if (d.high)
			{
				objsHight[d.id] = true;
				
			}
			else
			{
				objs[d.id] = true;
				
			}

			renderData r = new renderData();
			r.id = d.id;
			r.rt = null;
			renders[r.id] = r;
			
			idIndex++;
			return d.id;
		}
		return -1;
	}

	/// <summary>
	/// Only the tables are cleared; the skeleton stays parented under the manager.
	/// </summary>
	public void Remove(int id)
	{
		if (allObjs.ContainsKey(id))
		{
			data obj = allObjs[id];
			allObjs.Remove(id);
			if (obj.high)
			{
				objsHight.Remove(id);
			}
			else
			{
				objs.Remove(id);
			}
		}

		if (renders.ContainsKey(id))
		{
			renders.Remove(id);
		}


	}

	public void AnimationUpdate(int id,float time)
	{
	}
	

	
	/// <summary>
	/// Renders on demand first; in play mode a second call in the same frame returns the already
	/// packed data.
	/// </summary>
	public renderData GetRender(int id)
	{
		//unity 编辑器模式，如果选中的是UI有可能不会重新渲染走canvas的world相机了
		renderObj(id);
		
		if (renders.ContainsKey(id))
		{
			return renders[id];
		}

		return null;
	}

	
	
	private List<int> l = new List<int>();
	/// <summary>
	/// Puts id plus as many queued objects as fit in 16 cells into l (high ones cost 4, others 1)
	/// and returns the cell size to use. For a high id the result is the mean size of the normal
	/// ones taken or, with none, half the mean high size, since a high object gets a double cell;
	/// e.g. high sizes 4 and 6 give 2.5.
	/// </summary>
	private float getRenderList(int id)
	{
		var mainData = allObjs[id];
		if (objs.ContainsKey(id))
		{
			objs.Remove(id);
		}
		if (objsHight.ContainsKey(id))
		{
			objsHight.Remove(id);
		}
		if (mainData == null)
			return 0;
		int count = 16;
		l.Add(id);
		count -= mainData.high ? 4 : 1;
		float sum = mainData.size;

		int sumnum = 1;
		if (mainData.high)
		{

			foreach (var i in new List<KeyValuePair<int, bool>>(objsHight))
			{
				if (count < 4)
					break;
				int keyId = i.Key;

				if (allObjs.ContainsKey(keyId))
				{
					l.Add(keyId);
					count -= 4;
					objsHight.Remove(keyId);
					sum += allObjs[keyId].size;
					sumnum ++;
				}
			}
			
			float normalSum = 0;
			float normalCount = 0;
			foreach (var i in new List<KeyValuePair<int, bool>>(objs))
			{
				if (count < 1)
					break;
				int keyId = i.Key;
				if (allObjs.ContainsKey(keyId))
				{
					l.Add(keyId);
					count -= 1;
					objs.Remove(keyId);
					normalSum += allObjs[keyId].size;
					normalCount++;
				}
			}

			if (normalCount == 0)
				return sum / sumnum / 2;
			return normalSum / normalCount;
			

		}
		else
		{
			foreach (var i in new List<KeyValuePair<int, bool>>(objs))
			{
				if (count < 1)
					break;
				int keyId = i.Key;
				if (allObjs.ContainsKey(keyId))
				{
					l.Add(keyId);
					count -= 1;
					objs.Remove(keyId);
					sum += allObjs[keyId].size;
					sumnum++;
				}
			}

			foreach (var i in new List<KeyValuePair<int, bool>>(objsHight))
			{
				if (count < 4)
					break;
				int keyId = i.Key;

				if (allObjs.ContainsKey(keyId))
				{
					l.Add(keyId);
					count -= 4;
					objsHight.Remove(keyId);
					sumnum++;
				}
			}
		}

		return sum/sumnum;
	}

	//[id] pass with id render  特殊情况下会修改position.z

	private bool resetPosition(int id,RenderTexture rt)
	{
		// Lays l out on a 4x4 grid of cells of side ceilsize, with the orthographic view 4 cells
		// high, e.g. maxsize 1.3 gives cells of 2, orthographicSize 4 and total 8. Placed
		// skeletons move to z 100. Returns false only when nothing was chosen.
		l.Clear();
		float maxsize = getRenderList(id);
		int ceilsize = Mathf.CeilToInt(maxsize);
		camera.orthographicSize = ceilsize*4/2;

		if (l.Count == 0)
			return false;
		float total = ceilsize * 4;
		int index = 0;
		float calcX = 0;
		float startX = total / 2;
		float calcY = startX;
		// Each i is one 2x2 quadrant: top-left, top-right, bottom-left, bottom-right.
		for (int i = 0; i < 4; ++i)
		{
			calcY = 2 * ceilsize - i / 2 * 2 * ceilsize;
			for (int j = 0; j < 2; ++j)
			{
				calcX = -2 * ceilsize + i % 2 * 2 * ceilsize;
				for (int jj = 0; jj < 2; ++jj)
				{
					if (l.Count > index)
					{
						var size = ceilsize;
						var renderData = allObjs[l[index]];
						// A high object needs a whole quadrant at double size; if the quadrant is
						// already partly used, j and jj are pushed past their ends without
						// advancing index, so the object is retried in the next quadrant.
						if (renderData.high)
						{
							if (j == 0 && jj == 0)
							{
								j = 2;
								jj = 2;
								size = ceilsize * 2;
							}
							else
							{
								j = 2;
								jj = 2;
								continue;
							}
						}

						var unitSize = renderData.size;
						float scale = 1;
						Transform s = renderData.obj.spine.transform;
						// Objects bigger than their cell are shrunk to fit, e.g. size 3 in a cell
						// of 2 gets scale 0.667 and counts as size 2 for UVs.
						if (size >= unitSize)
						{
							s.localScale = Vector3.one;
						}
						else
						{
							scale = size / unitSize;
							var v = s.localScale;
							v.x = scale;
							v.y = scale;
							v.z = 1;
							s.localScale = v;
							unitSize = size;
						}

						var p = s.localPosition;
						p.x = calcX + size*renderData.pivotX;
						p.y = calcY - size*(1-renderData.pivotY);
						p.z = 100;
						s.localPosition = p;
						calcX += size;
						
						var rd = renders[renderData.id];
						rd.rt = rt;
						rd.scale = scale;

						// Maps the region's lower-left corner from camera space, spanning -total/2
						// to total/2, into 0..1 texture coordinates; e.g. total 8 and a corner at
						// -4 give 0.
						var offsetX = (s.localPosition.x - unitSize*renderData.pivotX + total / 2) / total;
						var offsetY = (s.localPosition.y - unitSize*renderData.pivotY + total / 2) / total;
						var tilingX = unitSize * 1 / total;
						var tilingY = unitSize * 1 / total;

						rd.offsetX = offsetX;
						rd.offsetY = offsetY;
						rd.tilingX = tilingX;
						rd.tilingY = tilingY;
						
						index++;
					}

				}

				calcY -= ceilsize;


			}


		}

		return true;
	}

	private void renderObj(int id)
	{
		// In play mode an id already packed this frame is not rendered again.
		if (Application.isPlaying && renders[id].rt != null)
		{
			return;
		}
		
		RenderTexture rt = null;
		if (rts.Count>renderIndex)
		{
			rt = rts[renderIndex];
		}
		else
		{
			CreateRT();
			rt = rts[renderIndex];
		}
		bool hasGive = renders[id].rt != null;
		if ((!Application.isPlaying && hasGive) || resetPosition(id,rt))
		{
			// Outside play mode an already packed id is re-rendered in place: only objects sharing
			// its texture go to z 100, with no repacking.
			if (!Application.isPlaying && hasGive) 
			{
				Dictionary<int,bool> removeIds = new Dictionary<int, bool>();
				foreach (var r in renders.Values)
				{
					if (r.rt == renders[id].rt)
					{
						removeIds[r.id] = true;
					}
				}
				foreach (var o in allObjs.Values)
				{
					if (removeIds.ContainsKey(o.id))
					{
						var p = o.obj.spine.transform.localPosition;
						p.z = 100;
						o.obj.spine.transform.localPosition = p;
					}
				}
			}

			camera.targetTexture = rt;
			
			//从 canvas 下生成的物体的scaler可能导致重叠
            camera.Render();
            
            
			camera.targetTexture = null;


			// Every skeleton returns to z -100, the depth Add gives it.
			foreach (var o in allObjs)
			{
				data data = o.Value;
				if (data != null)
				{
					var p = data.obj.spine.transform.localPosition;
					p.z = -100;
					data.obj.spine.transform.localPosition = p;
				}
			}
			// Only a fresh pack in play mode moves on to the next texture.
			if (!hasGive && Application.isPlaying)
			{
				renderIndex++;	
			}
			
			
		}
		
	}
	
	
	/// <summary>
	/// Advances each skeleton through Update_Spine, then clears all texture assignments and
	/// requeues every id by its high flag.
	/// </summary>
	void LateUpdate ()
	{
		foreach (var v in allObjs)
		{
			data data = v.Value;
			if (data != null)
			{
				data.obj.Update_Spine();
			}
		}

		renderIndex = 0;
		objs.Clear();
		objsHight.Clear();
		foreach (var o in allObjs)
		{
			renders[o.Key].rt = null;

			if (allObjs[o.Key].high)
			{
				objsHight[o.Key] = true;	
			}
			else
			{
				objs[o.Key] = true;
			}
			
		}
	}

	/// <summary>
	/// idIndex keeps counting, so later ids do not repeat earlier ones.
	/// </summary>
	public void clear()
	{
		renderIndex = 0;
		renders.Clear();
		objs.Clear();
		objsHight.Clear();
		allObjs.Clear();
	}
	
}
