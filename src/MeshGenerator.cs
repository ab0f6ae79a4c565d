/*
 * Builds flat meshes in the XY plane whose normals face −Z. SplitMesh takes a four-vertex mesh,
 * cuts its bounding rectangle into a row×col grid, and asks CreateTriangleMeshes for two triangles
 * per cell. Each cell's UVs are proportional to its place in the rectangle. The square builders
 * make a two-triangle quad, optionally offset by a pivot, and GetTriangleInner computes the
 * incenter of a mesh's first three vertices.
 */
using UnityEngine;
using System.Collections.Generic;

public class MeshGenerator
{
	public static List<Mesh> SplitMesh(Mesh mesh, int row, int col)
    {
	    Vector3[] vecs = mesh.vertices;
		
		//顶点长度判断
		if (vecs.Length!=4)
        {
		    return null;
		}
		
		Vector3 lt,rt,lb,rb;
		
	    lt = vecs[0];
		rt = vecs[1];
		rb = vecs[2];
		lb = vecs[3];
		
		// Only the XY bounding box is used, so vertex order and z do not matter.
		float left = Mathf.Min(Mathf.Min(lt.x, rt.x), Mathf.Min(rb.x, lb.x));
		float bottom = Mathf.Min(Mathf.Min(lt.y, rt.y), Mathf.Min(rb.y, lb.y));
		
		float right =  Mathf.Max(Mathf.Max(lt.x, rt.x), Mathf.Max(rb.x, lb.x));
		float top =  Mathf.Max(Mathf.Max(lt.y, rt.y), Mathf.Max(rb.y, lb.y));
		
		float meshWidth = right - left;
		float meshHeight = top - bottom;
		
		List<Mesh> meshs = new List<Mesh>();
		
		float subWidth = meshWidth / col;
		float subHeight = meshHeight / row;
		
		// Cells are laid out from (0,0) rather than from `left`/`bottom`. Example: a 4×2 rectangle
		// with `row`=`col`=2 gives 2×1 cells; the cell at i=1, j=1 sits at (2,1) with UVs
		// (0.5,0.5)–(1,1). Eight meshes are returned in total.
		float curx = 0.0f;
		float cury = 0.0f;
		
		for (int i = 0; i < row; i++)
        {
			curx = 0.0f;
			
			for (int j = 0; j < col; j++)
            {
				meshs.AddRange(MeshGenerator.CreateTriangleMeshes(curx, cury, subWidth, subHeight
                    , new Vector2(curx/meshWidth, cury/meshHeight) , new Vector2((curx + subWidth)/meshWidth, (cury + subHeight)/meshHeight)));
				curx += subWidth;
			}
			
			cury += subHeight;
		}
		
		return meshs;
	}
	
	
	/// <summary>
	/// Weights each vertex by the length of the opposite side, which gives the incenter in XY; z is
	/// left at 0. Example: (0,0), (3,0), (0,4) give sides 5, 4, 3 and a perimeter of 12, so the
	/// result is (1,1).
	/// </summary>
	public static Vector3 GetTriangleInner(Mesh mesh)
    {
		Vector3[] vecs = mesh.vertices;
		
		Vector3 lt;
		Vector3 rt;
		Vector3 lb;
		
		lt = vecs[0];
		rt = vecs[1];
		lb = vecs[2];
		
		float lenA = Vector3.Distance(rt, lb);
		float lenB = Vector3.Distance(lt, lb);
		float lenC = Vector3.Distance(lt, rt);
		
		float lenP = lenA + lenB + lenC;
		
		Vector3 inner = new Vector3(lenA * lt.x / lenP + lenB  * rt.x / lenP + lenC  * lb.x / lenP,
			lenA * lt.y / lenP + lenB  * rt.y / lenP + lenC  * lb.y / lenP);
		
		return inner;
	}
	
	
	
	/// <summary>
	/// Returns the upper-left and lower-right triangles of a cell, each wound clockwise as seen
	/// from −Z, matching the normals. `lb` and `rt` are the UVs of the cell's bottom-left and
	/// top-right corners.
	/// </summary>
	public static List<Mesh> CreateTriangleMeshes(float x, float y, float width, float height, Vector2 lb, Vector2 rt)
    {
		List<Mesh> meshs = new List<Mesh>();
		
		Mesh mesh = null;
		
		mesh = new Mesh();
		
		mesh.vertices = new Vector3[]{
				new Vector3(x, y, 0),
				new Vector3(x, y + height, 0),
				new Vector3(x + width, y  + height, 0)
			};
		
		mesh.triangles = new int[]{0, 1, 2};
        mesh.normals = new Vector3[] { -Vector3.forward, -Vector3.forward, -Vector3.forward };
		mesh.uv = new Vector2[]{
				lb,
				new Vector2(lb.x, rt.y),
				rt
			};
		
		meshs.Add(mesh);
		
		
		mesh = new Mesh();
        mesh.vertices = new Vector3[] { 
				new Vector3(x, y, 0),
				new Vector3(x + width, y + height, 0),
				new Vector3(x + width, y, 0)
			};
		
		mesh.triangles = new int[]{0, 1, 2};
        mesh.normals = new Vector3[] { -Vector3.forward, -Vector3.forward, -Vector3.forward }; 
		mesh.uv = new Vector2[]{
				lb,
				rt,
				new Vector2(rt.x, lb.y)
			};
		
		meshs.Add(mesh);
		
		return  meshs;
	}
	
	public static Mesh CreateSquareMesh(float width, float height , float u = 1f, float v = 1f)
    {
		Mesh mesh = new Mesh();
		
		mesh.vertices = new Vector3[]{
				new Vector3(0, 0, 0),
				new Vector3(width, 0, 0),
				new Vector3(0, height, 0 ),
				new Vector3(width, height, 0)
			};
		
		// Both triangles are clockwise as seen from −Z, Unity's front-face side.
		mesh.triangles = new int[]{0, 2, 1, 2, 3, 1};
		
        mesh.normals = new Vector3[] { -Vector3.forward, -Vector3.forward, -Vector3.forward, -Vector3.forward };
		
		// `u` and `v` set the UV at the far edges, so 2 maps the texture twice across when the
		// texture repeats.
		mesh.uv = new Vector2[]{
				new Vector2(0 , 0),
				new Vector2(u, 0),
				new Vector2(0, v),
				new Vector2(u, v)
			
			};
		
		return mesh;
	}
	
	public static Mesh CreateSquareMeshWithPivot(float width, float height , float u = 1f, float v = 1f, float pivotX = 0, float pivotY = 0)
	{
		Mesh mesh = new Mesh();

        // The pivot is a fraction of the size placed at the origin. Example: width 4 and `pivotX`
        // 0.5 span x from −2 to 2, while pivot (0,0) reproduces CreateSquareMesh.
        mesh.vertices = new Vector3[]{
                new Vector3(-width * pivotX, 0 - height * pivotY,0),
                new Vector3(width * (1f - pivotX), - height * pivotY,0),
                new Vector3(-width * pivotX, height * (1f - pivotY), 0),
                new Vector3(width * (1f - pivotX), height * (1f - pivotY), 0)
            };
		
		mesh.triangles = new int[]{0, 2, 1, 2, 3, 1};
		
        mesh.normals = new Vector3[] { -Vector3.forward, -Vector3.forward, -Vector3.forward, -Vector3.forward };
		
		mesh.uv = new Vector2[]{
				new Vector2(0 , 0),
				new Vector2(u, 0),
				new Vector2(0, v),
				new Vector2(u, v)
			
			};
		
		return mesh;
	}
}
