/*
 * Scrolls two UI images in a loop along one chosen direction. Start caches both images' starting
 * local positions and picks the direction. While the component is enabled, Update moves both
 * images by the same step each frame. Once both have passed the first image's start, the one
 * further ahead goes back to the second image's start, so the pair keeps cycling.
 */
using UnityEngine;

public class UIImageMove : MonoBehaviour
{
	private void Start()
	{
		this.uiOnesPosition = this.uiOnes.localPosition;
		this.uiScensPosition = this.uiScens.localPosition;
		this.CheckMovePosition();
	}

	/// <summary>
	/// This is only called from Start, so changing moveDir at runtime does not change the direction
	/// that Update and Along use.
	/// </summary>
	private void CheckMovePosition()
	{
		if (this.moveDir == UIImageMove.MoveDirection.Left)
		{
			this.direction = Vector3.left;
			this.uiMovePosition = new Vector3(-this.uiOnes.rect.width + this.uiOnesPosition.x, 0f, 0f);
		}
		else if (this.moveDir == UIImageMove.MoveDirection.Right)
		{
			this.direction = Vector3.right;
			this.uiMovePosition = new Vector3(-this.uiOnes.rect.width + this.uiOnesPosition.x, 0f, 0f);
		}
		else if (this.moveDir == UIImageMove.MoveDirection.Down)
		{
			this.direction = Vector3.down;
			this.uiMovePosition = new Vector3(0f, -this.uiOnes.rect.height + this.uiOnesPosition.y, 0f);
		}
		else if (this.moveDir == UIImageMove.MoveDirection.Up)
		{
			this.direction = Vector3.up;
			this.uiMovePosition = new Vector3(0f, -this.uiOnes.rect.height + this.uiOnesPosition.y, 0f);
		}
	}

	private void OnEnable()
	{
		this.isMove = true;
	}

	private void Update()
	{
		if (this.isMove)
		{
			// The step is direction × frame time × speed, so with speed 0.3 each image moves 0.3
			// units per second.
			this.UIMoveFunc(this.direction * Time.deltaTime * this.speed);
			// Positions are compared along the move direction; when both
			// images have gone past uiOnes' start, the one further behind is moved to uiScens'
			// start slot.
			if (this.Along(this.uiOnes.localPosition) > this.Along(this.uiOnesPosition) && this.Along(this.uiScens.localPosition) > this.Along(this.uiOnesPosition) && this.Along(this.uiOnes.localPosition) > this.Along(this.uiScens.localPosition))
			{
				// Example moving Left, with starts at x=0 and x=100: after 101 units the images
				// sit at -101 and -1. Both are past 0, and the first is further ahead, so it jumps
				// to 100.
				this.uiOnes.localPosition = this.uiScensPosition;
			}
			if (this.Along(this.uiOnes.localPosition) > this.Along(this.uiOnesPosition) && this.Along(this.uiScens.localPosition) > this.Along(this.uiOnesPosition) && this.Along(this.uiScens.localPosition) > this.Along(this.uiOnes.localPosition))
			{
				this.uiScens.localPosition = this.uiScensPosition;
			}
		}
	}

	/// <summary>
	/// This is the signed distance along direction. For Left, a position of (-5,0,0) gives 5, so a
	/// larger value means further ahead in the move.
	/// </summary>
	private float Along(Vector3 pos)
	{
		return Vector3.Dot(pos, this.direction);
	}

	private void UIMoveFunc(Vector3 MovePos)
	{
		this.uiOnes.Translate(MovePos);
		this.uiScens.Translate(MovePos);
	}

	private void OnDisable()
	{
		this.isMove = false;
	}

	public float speed = 0.3f;

	public UIImageMove.MoveDirection moveDir;

	public RectTransform uiOnes;

	public RectTransform uiScens;

	private Vector3 uiOnesPosition;

	private Vector3 uiScensPosition;

	private Vector3 uiMovePosition;

	private Vector3 direction = Vector3.left;

	private bool isMove;

	public enum MoveDirection
	{
		Left,
		Right,
		Up,
		Down
	}
}
