/*
 * Mesh effect for UI text that alternately lowers and raises each glyph quad by 3 units, leaving
 * the first glyph in place.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

 public class TextFluctuate : BaseMeshEffect
    {
        private int topOffset = 3;
        private int bottomOffset = 3;

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }

            List<UIVertex> vertexList = new List<UIVertex>();
            vh.GetUIVertexStream(vertexList);
            int count = vertexList.Count;
            if (count == 0) return;

            ApplyGradient(vertexList, 0, count);
            vh.Clear();
            vh.AddUIVertexTriangleStream(vertexList);
        }

        void ApplyGradient(List<UIVertex> vertexList, int start, int end)
        {
            for (int i = start; i < end; i++)
            {
                UIVertex uiVertex = vertexList[i];

                // The vertex stream holds six vertices per quad, so indices 0 to 5 are the first
                // glyph.
                if (i < 6)
                {
                    continue;
                }

                // Example: indices 6 to 11 give quad 1, odd, so they rise by bottomOffset; 12 to
                // 17 give quad 2 and drop by topOffset.
                if (((i / 6) % 2) == 0)
                {
                    uiVertex.position.y -= this.topOffset;
                }
                else
                {
                    uiVertex.position.y += bottomOffset;
                }

                vertexList[i] = uiVertex;
            }
        }
    }
