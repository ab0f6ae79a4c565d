/*
 * Draws a two-part guide from a start point toward an end point with two LineRenderers, advancing
 * one step per frame. Show sets the step sizes and whether the motion rises first or only falls,
 * then creates or reactivates the lines. Update grows line1 by one point, redraws line2 as a short
 * pointer from the current point toward the end, and moves the second child to that point. Free
 * stops the motion and hides the lines until the next Show. The up, down, index and lastPos fields
 * carry the motion from frame to frame.
 */
using UnityEngine;

public class NewParabola : MonoBehaviour{
	static readonly object m_lockHelper = new object();
	private static NewParabola m_instance = null;
	public Camera uiCamera;//显示ui的摄像机
	public Material material;//第一段的材质
	public Material material2;//第二段的材质
	// Use this for initialization
	void Awake () {
		// Only the first component to wake claims the shared static reference; later ones leave it
		// as it is.
		if (m_instance == null)
		{
			lock (m_lockHelper)
			{
				if (m_instance == null)
				{
					m_instance = this;
				}
			}
		}
	}
	private bool up = false;
	private bool down = false;
	private Rect ui_straightline = new Rect(0, 0, 0, 0);
	private Vector3 m_endpos = Vector3.zero;	// 终点位置
	private Vector3 m_top = new Vector3(0,0,0);  //初始化最高点
	private float length_y = 200;//初始化振幅
	private float length_x = 0;//初始化振幅
	private float index =0;
	private LineRenderer line1;
	private LineRenderer line2;
	
	public void Show(Vector3 start_pos,Vector3 endpos)
	{
		this.m_endpos = endpos;//抛物线最后的重点
		lastPos = start_pos;
		ui_straightline = new Rect(start_pos.x-20, start_pos.y-20,135,40); //绘制抛物线的半径
		length_y = endpos.y - start_pos.y;//两点高度查，也就是振幅高度
		// When the end is higher, the motion rises for 31 steps and then falls; otherwise it only
		// falls.
		if (length_y > 0) {
			m_top = new Vector3(start_pos.x + (m_endpos.x - start_pos.x) / 2, start_pos.y + length_y, 0); //最高点的位置
			length_x = endpos.x - start_pos.x;
			down = false;
			up = true;
			index = 0;
		}else
		{
			m_top = new Vector3(m_endpos.x, start_pos.y + 50, 0);
			// A drop of 30 (start y 100, end y 70) gives 2*30+50 = 110.
			length_y = -length_y * 2 + 50;
			length_x = endpos.x - start_pos.x;
			down = true;
			up = false;
			index = 0;
		}

		if (line1 == null)
		{
			GameObject go = new GameObject();
			go.layer = LayerMask.NameToLayer("UI");
			go.name = "line1";
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			line1 = go.AddComponent<LineRenderer>();
			line1.material = material;
			line1.startWidth = 0.07f;
			line1.endWidth = 0.07f;
			line1.sortingLayerName = "hero";
			line1.sortingOrder = 7;
		}
		else
		{
			line1.gameObject.SetActive(true);
		}
		// One block of 60 points per whole 30 units of amplitude, e.g. 170 gives 5*60 = 300
		// points. An amplitude below 30 still gets one block of 60 points, as rising writes 31.
		line1.positionCount = Mathf.Max(60, 60 * (int)(length_y/30));
		if (line2 == null)
		{
			GameObject go = new GameObject();
			go.layer = LayerMask.NameToLayer("UI");
			go.name = "line2";
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			line2 = go.AddComponent<LineRenderer>();
			line2.material = material2;
			line2.startWidth = 0.07f;
			line2.endWidth = 0.07f;
			line2.sortingLayerName = "hero";
			line2.sortingOrder = 6;
		}
		else
		{
			line2.gameObject.SetActive(true);
		}
		// This can be 0 for an amplitude under 30; Update sets it to 10 on every moving frame
		// anyway.
		line2.positionCount = 60 * (int)(length_y/30);
	}

	void OnDestroy () {
		m_instance = null;
	}

	public void Free()
	{
		index = 0;
		up = false;
		down = false;
		if (line1 != null)
		{
			line1.gameObject.SetActive(false);
		}
		if (line2 != null)
		{
			line2.gameObject.SetActive(false);
		}
	}
	
	public  Vector3 GetWorldPositionOnPlane(Vector3 screenPosition, float z)
	{
		Ray ray = uiCamera.ScreenPointToRay(screenPosition);
		Plane xy = new Plane(Vector3.forward, new Vector3(0, 0, z));
		float distance;
		xy.Raycast(ray, out distance);
		return ray.GetPoint(distance);
	}

	private Vector3 lastPos;
	void Update () 
	{
		if (up || down)
		{
			float length_x1 = m_endpos.x - lastPos.x;
			float length_y1 = m_endpos.y - lastPos.y;
			Vector3 vector3 = new Vector3(1.4f,0,0);
			// Direction from the current point to the end, in degrees, folded into 0..360.
			float angle = Mathf.Atan2(length_y1, length_x1);
			angle = angle * 180 / (float)System.Math.PI;
			if(angle<0)
			{
				angle = 360 + angle;
			}
			line2.positionCount = 10;
			// Ten points 1.4 apart give a straight pointer 12.6 long, aimed at the end.
			for (int i = 0; i < line2.positionCount; ++i)
			{
				line2.SetPosition(i, lastPos + Quaternion.Euler(0, 0, angle) * vector3 * i);
			}
			line2.sortingLayerName = "hero";
			// Needs a second child with a Renderer; both lines draw one sorting order below it.
			line2.sortingOrder =  gameObject.transform.GetChild(1).GetComponent<Renderer>().sortingOrder - 1;
			if(up)
			{
				index++;
				// Step k rises by 2k and moves length_x/60 sideways, e.g. a length_x of 120 gives
				// 2 per step; when x is exactly 0, the step adds no height.
				float y = lastPos.x==0?0:2 * index ;
				Vector3 pos = lastPos + new Vector3(length_x / 60, y  , 0);
				line1.sortingLayerName = "hero";
				line1.sortingOrder = gameObject.transform.GetChild(1).GetComponent<Renderer>().sortingOrder - 1;
				line1.SetPosition((int)index-1, pos);
				lastPos = pos;
				// Ends after 31 steps; the falling block below then runs in this same frame.
				if(index>30)
				{
					lastPos = pos;
					up = false;
					down = true;
					index = 0;
				}
			}
			if(down)
			{
				index++;
				float y = lastPos.x==0?0:-2 * index;
				Vector3 pos = lastPos + new Vector3(length_x / 60, y, 0);
				line1.sortingLayerName = "hero";
				line1.sortingOrder = gameObject.transform.GetChild(1).GetComponent<Renderer>().sortingOrder - 1;
				line1.SetPosition((int)index-1, pos);
				lastPos = pos;
				// Falling stops once index reaches the point count set in Show.
				if(index >= line1.positionCount)
				{
					down = false;
				}
			}
			// The point is read as local to line2's transform; the child takes that x, that y plus
			// 0.015, and a z of 0.
			Vector3 worldpos = line2.transform.TransformPoint(lastPos);
			gameObject.transform.GetChild(1).transform.position = new Vector3(worldpos.x, worldpos.y+0.015f);
		}

	}
}
