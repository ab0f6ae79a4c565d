/*
 * Sets the renderQueue of every material under a transform from its world z, so more negative z
 * draws later. While needUpdate is set, LateUpdate derives the level from position plus addLevel
 * and an offset interpolated between originLevel and finalLevel as z moves from originZ to finalZ.
 * SetLevel, StartSkill and setDead freeze the level instead. Materials are rewritten only when the
 * level changes or Dirty was called.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EffectRenderQueue : MonoBehaviour
{
	/// <summary>
	/// z from -14 to -22 maps linearly onto 3200 to 3800, e.g. z -18 gives 3500.
	/// </summary>
	static int maxLevel = 3800;
	public int curLevel = 0;
	static int minLevel = 3200;

	static float minZ = -22;
	static float maxZ = -14;

	public int offsetLevel = 0;
	private int addLevel = 0;

	/// <summary>
	/// 特效子层渲染shader排序
	/// </summary>
	public int extraLevel = 0;

	public Dictionary<string, int> equipmentLevel;


	private float originZ = 0;
	private float finalZ = 0;
	private int originLevel;
	private int finalLevel;
	private bool dirty = false;
	private bool needUpdate = true;
	private bool updated = true;
	private int preLevel = -1;

	protected void doSetRenderQueue(Transform ts,int level)
	{
		var ss = ts.GetComponentsInChildren<Renderer>(true);
		foreach(var component in ss)
		{
			foreach (var m in component.materials)
			{
					var t = 0;
					// Per-renderer offsets from SetEquipmentLevel, keyed by renderer name, apply
					// only while the level follows position.
					if (needUpdate && equipmentLevel != null && equipmentLevel.Count > 0)
					{
						equipmentLevel.TryGetValue(component.name, out t);
					}
					m.renderQueue = level + t;
					// _Zwrite is switched only when needUpdate has changed since the last
					// LateUpdate: off while following position, on while frozen.
					if(updated != needUpdate && m.HasProperty("_Zwrite"))
					{
						m.SetFloat("_Zwrite", needUpdate ? 0 : 1);
					}					
			}
		}
	}

	protected virtual void Set(int level){
		doSetRenderQueue(this.transform,level);
	}

	public void SetLevel(int i){
		curLevel = i;
		needUpdate = false;
	}

	public void SetAddLevel(int i, int originLevel, int finalLevel, float originZ, float finalZ, bool oIsLast, bool fIsLast){
		addLevel = i;
		needUpdate = true;
		
		// Stores the given levels relative to the positional level at their z, so LateUpdate adds
		// back only the difference; with oIsLast or fIsLast set the previous value is kept.
		float rate = GetRate(maxZ, minZ, originZ);
		int oLevelOffset = GetCurLevel(minLevel, maxLevel, rate);
		if (!oIsLast) {
			this.originLevel = originLevel - oLevelOffset;
		}

		rate = GetRate(maxZ, minZ, finalZ);
		int fLevelOffset = GetCurLevel(minLevel, maxLevel, rate);
		if (!fIsLast) {
			this.finalLevel = finalLevel - fLevelOffset;
		}

		this.originZ = originZ;
		this.finalZ = finalZ;
	}

	public int GetAddLevel(){
		return addLevel + offsetLevel;
	}

	public int GetLevel(){
		return curLevel + extraLevel;
	}

	public int SetExtraLevel(int i){
		return extraLevel = i;
	}

	private static float GetRate(float maxZ, float minZ, float nowPosZ){
		float rate = 0;
		float dis = Mathf.Abs(maxZ - minZ);
		if (dis != 0)
		{
			// Rate is 0 at maxZ and 1 at minZ; equal ends give 0.
			rate = (maxZ - nowPosZ) / (maxZ - minZ);
		}
		return rate;
	}

	private static int GetCurLevel(int oLevel, int tLevel, float rate){
		if (rate >= 0) {
			return (int)Mathf.Lerp(oLevel, tLevel, Mathf.Clamp01(rate));
		}else {
			// Negative rates mirror below minLevel, e.g. z -10 gives rate -0.5 and 6400 - 3500 =
			// 2900.
			return minLevel * 2 - (int)Mathf.Lerp(oLevel, tLevel, Mathf.Clamp01(Mathf.Abs(rate)));
		}
	}

	public void LateUpdate() {

		if(needUpdate)
		{
			var rate = GetRate(maxZ, minZ, transform.position.z);
			curLevel = GetCurLevel(minLevel, maxLevel, rate);
			curLevel += addLevel;

			rate = GetRate(originZ, finalZ, transform.position.z);
			offsetLevel = GetCurLevel(originLevel, finalLevel, rate);

			curLevel += offsetLevel;
		}

		var level = GetLevel();
		if(preLevel != level || dirty)
		{
			Set(level);
			preLevel = level;
		}

		// Lets doSetRenderQueue see when following position was switched on or off.
		updated = needUpdate;
		dirty = false;
	}

	public void Dirty()
	{
		dirty = true;
	}

	public void StartSkill()
	{
		// Fixed levels 3000 and 2999 sit below the positional range starting at 3200.
		curLevel = 3000;
		needUpdate = false;
	}

	public void StopSkill()
	{
		needUpdate = true;
	}

	public void setDead(bool dead){
		if(dead){
			curLevel = 2999;
			needUpdate = false;
		}else{
			needUpdate = true;
		}
	}

	public void ReSet()
	{
		needUpdate = true;
		extraLevel = 0;
	}

	public static int GetPosLv(float z)
	{
		var rate = GetRate(maxZ, minZ, z);
		return GetCurLevel(minLevel, maxLevel, rate);
	}

	/// <summary>
	/// Entries read as "path|level", keyed by the last '/' segment, e.g. "a/b/c|5" maps c to 5.
	/// Entries without '|' or with level 0 are skipped, and null or empty input keeps the existing
	/// table.
	/// </summary>
	public void SetEquipmentLevel(List<string> data)
	{
		if (data == null || data.Count == 0)
		{
			return;
		}
		equipmentLevel = new Dictionary<string, int>();
		foreach (var s in data)
		{
			var split = s.Split('|');
			if (split.Length == 1)
			{
				continue;
			}
			var level = int.Parse(split[1]);
			if (level == 0)
			{
				continue;
			}
			var l = split[0].Split('/');
			equipmentLevel[l[l.Length - 1]] = level;
		}
	}
}
