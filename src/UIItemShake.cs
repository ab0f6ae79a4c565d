/*
 * Shakes a UI element out and back along y, x or both with DOTween, in runs of mShakeTimes shakes.
 * Awake caches the original position and sets the period between runs. OnEnable starts a run when
 * auto shake is on, and Update starts another each time the period passes. CalShake counts shakes
 * and passes itself as the callback of Shake until the count is reached, so the shakes in a run
 * follow one another.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class UIItemShake : MonoBehaviour
{
	private void Awake()
	{
		this.mShakeObj = base.transform;
		this.mOriPos = this.mShakeObj.localPosition;
		// mMoveDis is set here but never read when shaking, so the random-weight setting does not
		// change the motion.
		this.mGlobalLastTime = Time.time;
		this.mMoveDis = this.mShakeWeight;
		if (this.mIsAllShake)
		{
			// With mIsAllShake, every instance uses the same period, the midpoint (5 + 10)/2 = 7.5
			// s by default. Otherwise each instance picks its own value between the two bounds, so
			// instances drift apart.
			this.mShakeDeltaTime = (this.mMinShakeDeltaTime + this.mMaxShakeDeltaTime) / 2f;
		}
		else
		{
			this.mShakeDeltaTime = UnityEngine.Random.Range(this.mMinShakeDeltaTime, this.mMaxShakeDeltaTime);
		}
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
		if (this.mIsAutoShake)
		{
			this.mGlobalLastTime = Time.time;
			this.CalShake();
		}
	}

	private void Update()
	{
		// Auto shake starts a fresh run of mShakeTimes shakes every mShakeDeltaTime seconds.
		if (this.mIsAutoShake && Time.time - this.mGlobalLastTime >= this.mShakeDeltaTime)
		{
			this.mGlobalLastTime = Time.time;
			this.curShakeIndex = 0;
			this.CalShake();
		}
	}

	private void OnDisable()
	{
		if (this.mShakeTweener != null)
		{
			// Kill(false) does not run OnComplete, so a pending callback to CalShake is dropped,
			// and the element stays wherever the tween left it.
			this.mShakeTweener.Kill(false);
		}
		if (this.mShakeBackTweener != null)
		{
			this.mShakeBackTweener.Kill(false);
		}
	}

	public void CalShake()
	{
		// Example with mShakeTimes 3: counts 1 and 2 chain back into CalShake, count 3 passes null
		// and the run stops. The count is reset to 0 only in Update.
		this.curShakeIndex++;
		// A run ends after mShakeTimes shakes; with mIsAutoShake on, Update starts the next one.
		if (this.curShakeIndex >= this.mShakeTimes)
		{
			this.Shake(this.curShakeIndex, null);
		}
		else
		{
			this.Shake(this.curShakeIndex, new Action(this.CalShake));
		}
	}

	/// <summary>
	/// Each shake moves from the cached original position by mShakeWeight and back, with each half
	/// taking mShakeTimePerOnce/2 (0.1 s by default). The callback runs after the return half. With
	/// neither axis flag set, nothing moves and the callback is not called.
	/// </summary>
	private void Shake(int shakeIndex, Action callback)
	{
		if (this.mIsRandomShake)
		{
			this.mMoveDis = UnityEngine.Random.Range(0f, this.mShakeWeight);
		}
		if (shakeIndex % 2 == 0)
		{
			this.mMoveDis = -this.mShakeWeight;
		}
		if (this.mIsVerticalShake && !this.mIsHorizontalShake)
		{
			this.fromPos = this.mOriPos.y;
			this.toPos = this.fromPos + this.mShakeWeight;
			this.mShakeTweener = DOVirtual.Float(this.fromPos, this.toPos, this.mShakeTimePerOnce / 2f, delegate(float num)
			{
				// Only y is tweened; x and z keep their current values.
				this.mShakeObj.localPosition = new Vector3(this.mShakeObj.localPosition.x, num, this.mShakeObj.localPosition.z);
			});
			this.mShakeTweener.OnComplete(delegate()
			{
				this.mShakeBackTweener = DOVirtual.Float(this.toPos, this.fromPos, this.mShakeTimePerOnce / 2f, delegate(float num)
				{
					this.mShakeObj.localPosition = new Vector3(this.mShakeObj.localPosition.x, num, this.mShakeObj.localPosition.z);
				});
				this.mShakeTweener = null;
				this.mShakeBackTweener.OnComplete(delegate()
				{
					if (callback != null)
					{
						callback();
					}
					this.mShakeBackTweener = null;
				});
			});
		}
		else if (!this.mIsVerticalShake && this.mIsHorizontalShake)
		{
			this.fromPos = this.mOriPos.x;
			this.toPos = this.fromPos + this.mShakeWeight;
			this.mShakeTweener = DOVirtual.Float(this.fromPos, this.toPos, this.mShakeTimePerOnce / 2f, delegate(float num)
			{
				this.mShakeObj.localPosition = new Vector3(num, this.mShakeObj.localPosition.y, this.mShakeObj.localPosition.z);
			});
			this.mShakeTweener.OnComplete(delegate()
			{
				this.mShakeBackTweener = DOVirtual.Float(this.toPos, this.fromPos, this.mShakeTimePerOnce / 2f, delegate(float num)
				{
					this.mShakeObj.localPosition = new Vector3(num, this.mShakeObj.localPosition.y, this.mShakeObj.localPosition.z);
				});
				this.mShakeTweener = null;
				this.mShakeBackTweener.OnComplete(delegate()
				{
					if (callback != null)
					{
						callback();
					}
					this.mShakeBackTweener = null;
				});
			});
		}
		else if (this.mIsVerticalShake && this.mIsHorizontalShake)
		{
			float fromPosX = this.mOriPos.x;
			float toPosX = fromPosX + this.mShakeWeight;
			float fromPosY = this.mOriPos.y;
			float toPosY = fromPosY + this.mShakeWeight;
			// Both axes move together under one 0-to-1 tween scaled by mShakeWeight, so the
			// element moves diagonally, by (8,8) and back with the default weight.
			this.mShakeTweener = DOVirtual.Float(0f, 1f, this.mShakeTimePerOnce / 2f, delegate(float num)
			{
				this.mShakeObj.localPosition = new Vector3(fromPosX + this.mShakeWeight * num, fromPosY + this.mShakeWeight * num, this.mShakeObj.localPosition.z);
			});
			this.mShakeTweener.OnComplete(delegate()
			{
				this.mShakeBackTweener = DOVirtual.Float(0f, 1f, this.mShakeTimePerOnce / 2f, delegate(float num)
				{
					this.mShakeObj.localPosition = new Vector3(toPosX - this.mShakeWeight * num, toPosY - this.mShakeWeight * num, this.mShakeObj.localPosition.z);
				});
				this.mShakeTweener = null;
				this.mShakeBackTweener.OnComplete(delegate()
				{
					if (callback != null)
					{
						callback();
					}
					this.mShakeBackTweener = null;
				});
			});
		}
	}

	public bool mIsVerticalShake = true;

	public bool mIsHorizontalShake;

	public bool mIsAllShake = true;

	public bool mIsRandomShake;

	public float mShakeWeight = 8f;

	public int mShakeTimes = 1;

	public float mShakeTimePerOnce = 0.2f;

	public float mMinShakeDeltaTime = 5f;

	public float mMaxShakeDeltaTime = 10f;

	/// <summary>
	/// When this is off, shakes happen only through calls to CalShake.
	/// </summary>
	public bool mIsAutoShake = true;

	private Transform mShakeObj;

	private Tweener mShakeTweener;

	private Tweener mShakeBackTweener;

	private Vector3 mOriPos;

	private float mShakeDeltaTime = 5f;

	private float mMoveDis;

	private float fromPos;

	private float toPos;

	private int curShakeIndex;

	private float mGlobalLastTime;

	private int mShakeCounts;
}
