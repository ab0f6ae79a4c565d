/*
 * Makes a UI element hop repeatedly with a squash-and-stretch effect, using DOTween. Start caches
 * the original position and scale and calls JumpDelay, which picks the wait, height and timings
 * and schedules Jump with Invoke. Jump runs a chain of tweens, each started from the previous
 * one's OnComplete, and the last tween calls JumpDelay again, so the cycle repeats. OnDestroy
 * kills any playing tween and restores the cached position and scale.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class UIItemJump : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Start()
	{
		this.jumpTrans = base.transform;
		this.oriPos = this.jumpTrans.localPosition;
		this.oriScale = this.jumpTrans.localScale;
		this.JumpDelay();
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
	}

	private void OnDestroy()
	{
		this.Deletween();
	}

	/// <summary>
	/// Kill(false) stops a tween without completing it, so its OnComplete does not run and the
	/// chain stops there. Tweens that have already finished are skipped by the IsPlaying checks.
	/// </summary>
	private void Deletween()
	{
		if (this.jumpTweenerBegin != null && this.jumpTweenerBegin.IsPlaying())
		{
			this.jumpTweenerBegin.Kill(false);
		}
		if (this.scaleTweenerBegin != null && this.scaleTweenerBegin.IsPlaying())
		{
			this.scaleTweenerBegin.Kill(false);
		}
		if (this.beginSTweenrBegin != null && this.beginSTweenrBegin.IsPlaying())
		{
			this.beginSTweenrBegin.Kill(false);
		}
		if (this.jumpTweenerEnd != null && this.jumpTweenerEnd.IsPlaying())
		{
			this.jumpTweenerEnd.Kill(false);
		}
		if (this.scaleTweenerEnd != null && this.scaleTweenerEnd.IsPlaying())
		{
			this.scaleTweenerEnd.Kill(false);
		}
		if (this.beginSTweenrEnd != null && this.beginSTweenrEnd.IsPlaying())
		{
			this.beginSTweenrEnd.Kill(false);
		}
		this.jumpTrans.localPosition = this.oriPos;
		this.jumpTrans.localScale = this.oriScale;
	}

	private void JumpDelay()
	{
		if (this.isFirstJump)
		{
			this.jumpInterval = this.m_firstJumpDelay;
		}
		else if (this.m_isRandomJump)
		{
			this.jumpInterval = UnityEngine.Random.Range(0f, this.m_JumpInterval);
		}
		else
		{
			this.jumpInterval = this.m_JumpInterval;
		}
		if (this.m_isRandomHeight)
		{
			this.jumpHeight = UnityEngine.Random.Range(this.m_JumpHeigtValue - this.m_jumpRandomVal, this.m_JumpHeigtValue + this.m_jumpRandomVal);
		}
		else
		{
			this.jumpHeight = this.m_JumpHeigtValue;
		}
		this.jumpTime = this.m_JumpTime;
		this.jumpScaleTime = this.m_ScaleTime;
		// JumpDelay runs from the last tween's OnComplete, so the wait counts from the end of the
		// previous jump. With defaults, a random 3 s plus 0.15×2 + 0.05×2 gives 3.4 s.
		this.jumpInterval += this.jumpTime * 2f + this.m_ScaleTime * 2f;
		if (this.OnDes)
		{
			// When OnDes is set, no next jump is scheduled and the loop ends here.
			return;
		}
		base.Invoke("Jump", this.jumpInterval);
	}

	private void Jump()
	{
		// Clearing the flag makes every later JumpDelay use m_JumpInterval instead of
		// m_firstJumpDelay.
		if (this.isFirstJump)
		{
			this.isFirstJump = !this.isFirstJump;
		}
		float fromPos = this.oriPos.y;
		float toPos = this.oriPos.y + this.jumpHeight;
		// Stage one lasts jumpScaleTime. (num - fromPos)/jumpHeight runs from 0 to 1, so with
		// m_JumpScaleValue 0.5 the scale goes from (1,1) to (0.5,1.5), narrow and tall. Scale is
		// set around 1, not from oriScale.
		this.beginSTweenrBegin = DOVirtual.Float(fromPos, toPos, this.jumpScaleTime, delegate(float num)
		{
			// A jumpHeight of zero causes a division by zero.
			this.jumpTrans.localScale = new Vector3(1f - (num - fromPos) / this.jumpHeight * this.m_JumpScaleValue, 1f + (num - fromPos) / this.jumpHeight * this.m_JumpScaleValue, 1f);
		});
		this.beginSTweenrBegin.OnComplete(delegate()
		{
			// Stage two runs two tweens at once. This one eases the scale back to (1,1) over
			// jumpScaleTime, while the next lifts y from fromPos to toPos over jumpTime.
			this.beginSTweenrEnd = DOVirtual.Float(toPos, fromPos, this.jumpScaleTime, delegate(float num)
			{
				this.jumpTrans.localScale = new Vector3(1f - (num - fromPos) / this.jumpHeight * this.m_JumpScaleValue, 1f + (num - fromPos) / this.jumpHeight * this.m_JumpScaleValue, 1f);
			});
			this.jumpTweenerBegin = DOVirtual.Float(fromPos, toPos, this.jumpTime, delegate(float num)
			{
				if (this.m_needHorizenMove)
				{
					// The horizontal offset grows with height and reaches m_horizenMoveDis at the
					// top.
					this.jumpHorizenMove = (num - fromPos) / this.jumpHeight * this.m_horizenMoveDis;
				}
				this.jumpTrans.localPosition = new Vector3(this.oriPos.x + this.jumpHorizenMove, num, this.oriPos.z);
			});
			this.jumpTweenerBegin.OnComplete(delegate()
			{
				this.jumpTweenerEnd = DOVirtual.Float(toPos, fromPos, this.jumpTime, delegate(float num)
				{
					if (this.m_needHorizenMove)
					{
						this.jumpHorizenMove = (toPos - num) / this.jumpHeight * this.m_horizenMoveDis;
					}
					// While falling, x goes on from oriPos.x + m_horizenMoveDis to oriPos.x + 2 ×
					// m_horizenMoveDis, which is +12 to +24 by default.
					this.jumpTrans.localPosition = new Vector3(this.m_needHorizenMove ? (this.oriPos.x + this.m_horizenMoveDis + this.jumpHorizenMove) : this.oriPos.x, num, this.oriPos.z);
				});
				this.jumpTweenerEnd.OnComplete(delegate()
				{
					// The landing squash runs over jumpTime. num goes from 0 to m_JumpScaleValue,
					// so the scale reaches (1.5,0.5) by default while x slides back from +2×dis to
					// +dis. The next tween undoes both, ending at oriPos.x with scale (1,1).
					this.scaleTweenerBegin = DOVirtual.Float(0f, this.m_JumpScaleValue, this.jumpTime, delegate(float num)
					{
						if (this.m_needHorizenMove)
						{
							this.jumpHorizenMove = num / this.m_JumpScaleValue * this.m_horizenMoveDis;
						}
						this.jumpTrans.localPosition = new Vector3(this.m_needHorizenMove ? (this.oriPos.x + this.m_horizenMoveDis * 2f - this.jumpHorizenMove) : this.oriPos.x, fromPos, this.oriPos.z);
						this.jumpTrans.localScale = new Vector3(1f + num, 1f - num, 1f);
					});
					this.scaleTweenerBegin.OnComplete(delegate()
					{
						this.scaleTweenerEnd = DOVirtual.Float(this.m_JumpScaleValue, 0f, this.jumpTime, delegate(float num)
						{
							if (this.m_needHorizenMove)
							{
								this.jumpHorizenMove = (this.m_JumpScaleValue - num) / this.m_JumpScaleValue * this.m_horizenMoveDis;
							}
							this.jumpTrans.localPosition = new Vector3(this.m_needHorizenMove ? (this.oriPos.x + this.m_horizenMoveDis - this.jumpHorizenMove) : this.oriPos.x, fromPos, this.oriPos.z);
							this.jumpTrans.localScale = new Vector3(1f + num, 1f - num, 1f);
						});
						this.scaleTweenerEnd.OnComplete(new TweenCallback(this.JumpDelay));
					});
				});
			});
		});
	}

	public bool m_isRandomJump = true;

	public bool m_isRandomHeight;

	public float m_JumpTime = 0.15f;

	public float m_ScaleTime = 0.05f;

	public float m_JumpInterval = 5f;

	public float m_JumpHeigtValue = 40f;

	public float m_jumpRandomVal = 5f;

	/// <summary>
	/// This fraction is added to or taken from each scale axis at the stretch and squash peaks.
	/// </summary>
	public float m_JumpScaleValue = 0.5f;

	public bool m_needHorizenMove;

	public float m_horizenMoveDis = 12f;

	public bool isFirstJump = true;

	public float m_firstJumpDelay;

	private float jumpInterval;

	private float firstJumpInterval = 8f;

	private float jumpHeight;

	private float jumpTime;

	private float jumpScaleTime;

	private float jumpHorizenMove;

	private Vector3 oriPos;

	private Vector3 oriScale;

	private Tweener jumpTweenerBegin;

	private Tweener scaleTweenerBegin;

	private Tweener beginSTweenrBegin;

	private Tweener jumpTweenerEnd;

	private Tweener scaleTweenerEnd;

	private Tweener beginSTweenrEnd;

	private Transform jumpTrans;

	private bool OnDes;
}
