/*
 * Mesh effect that widens the gap between characters of a Text by _textSpacing per character,
 * counted from each line's start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

	[AddComponentMenu("UI/Effects/TextSpacing")]
	public class TextSpacing : BaseMeshEffect
	{
		public float _textSpacing = 1.0f;
		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive() || vh.currentVertCount == 0)
				return;
			Text textComponent = GetComponent<Text> ();
			if( textComponent == null)
				return;
			List<UIVertex> verts = new List<UIVertex> ();  
			vh.GetUIVertexStream (verts);  
			int count = vh.currentIndexCount;  
			string[] ss = textComponent.text.Split ('\n');
			Line[] lines = new Line[ss.Length];
			for (int i = 0; i < lines.Length; i++) 
			{
				if (i == 0) {
					// Every line but the last counts one extra character for its newline, so the
					// next line's vertices start after that quad.
					lines [i] = new Line (0, ss [i].Length+1);
				} else if (i > 0 && i < lines.Length - 1) {
					lines [i] = new Line (lines [i - 1].EndVertexIndex + 1,ss [i].Length+1);
				} else 
					lines [i] = new Line (lines [i - 1].EndVertexIndex + 1, ss [i].Length);
			}
			for (int j = 0; j < lines.Length; j++)
			{
				for (int n = lines[j].StartVertexIndex+6; n <= lines[j].EndVertexIndex; n++)
				{
					if (n < 0 || n >= verts.Count)
						continue;
					var v = verts [n];
					// Example: with spacing 2, vertices of a line's third character ((n - start)/6
					// = 2) shift right by 4.
					v.position += new Vector3(_textSpacing * ((n-lines[j].StartVertexIndex)/6),0,0);
					verts [n] = v;
					
					// Stream order per quad is 0,1,2,2,3,0, so stream slots 0 to 2 map to mesh
					// vertex 4q+slot and slot 4 maps to 4q+3; slots 3 and 5 repeat those.
					if (n%6<=2) 
					{
						//修改前两个txt的其它组件也需要更新  
						vh.SetUIVertex (v, ((n / 6) * 4 + (n % 6)));  
					}
					if (n % 6 == 4) 
					{  
						vh.SetUIVertex (v, ((n / 6) * 4 + (n % 6)-1));  
					}  
				}
			}
		}
	}

	public class Line
	{
		private int _startVertexIndex;
		private int _endVertexIndex;
		private int _vertexCount;

		public Line(int startVertexIndex, int length)
		{
			_startVertexIndex = startVertexIndex;
			// Example: start 0 and length 4 give end 23 and 24 vertices.
			_endVertexIndex = length*6 - 1 + startVertexIndex;
			_vertexCount = length*6;
		}

		public int StartVertexIndex
		{
			get{
				return _startVertexIndex;
			}
		}

		public int EndVertexIndex
		{
			get{
				return _endVertexIndex;
			}
		}

		public int VertexCount
		{
			get{
				return _vertexCount;
			}
		}
		
	}
