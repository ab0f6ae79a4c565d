/*
 * Recolors a UI graphic's vertices after Unity builds its mesh, blending between bottomColor and
 * topColor. In MultiLine mode it paints groups of four stream entries two top and two bottom, then
 * copies those colors onto the helper's vertices by index. Otherwise it finds the lowest and
 * highest vertex y and interpolates each vertex by its height between them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
 
[AddComponentMenu("UI/Effects/Gradient")]
public class RichTextGradient : BaseMeshEffect
{
    public Color32 topColor = (Color32)Color.white;
    public Color32 bottomColor = (Color32)Color.black;
    public bool MultiLine = true;
    public RichTextGradient()
    {
    }
 
    public override void ModifyMesh(VertexHelper helper)
    {
   
        // With the component disabled or no vertices built, the mesh is left as it is.
        if (!IsActive() || helper.currentVertCount == 0)
        {
            return;
        }
 
        List<UIVertex> vertexList = new List<UIVertex>();
        helper.GetUIVertexStream(vertexList);
        
        //按行设置颜色, 只适合多行文本的垂直渐变
        if (MultiLine == true)
        {
            // Steps by four and stops once fewer than six entries remain; with 12 entries it
            // paints groups at 0 and 4 and leaves 8 to 11 alone.
            for (int i = 0; i < vertexList.Count; i += 4)
            {
                if (vertexList.Count - i < 6)
                {
                    break;
                }
 
                // 1
                ChangeColor(ref vertexList, i, topColor);
                // 2
                ChangeColor(ref vertexList, i + 1, topColor);
                // 3
                ChangeColor(ref vertexList, i + 2, bottomColor);
                // 4
                ChangeColor(ref vertexList, i + 3, bottomColor);
            }
 
            UIVertex vertex = new UIVertex();
            // Vertex i takes the color that stream entry i received above.
            for (int i = 0; i < helper.currentVertCount; ++i)
            {
                helper.PopulateUIVertex(ref vertex, i);
                vertex.color = vertexList[i].color;
                helper.SetUIVertex(vertex, i);
            }
        }
        else
        {
            UIVertex vertex = vertexList[0];
            float bottomY =vertex.position.y, topY = vertex.position.y;
           

            for (int i = 1; i < vertexList.Count; i++)
            {
                float y = vertexList[i].position.y;
               if (y > topY)
                { 
                    topY = y; 
                }
                else if(y < bottomY)
                { 
                    bottomY = y;
                }
            }
 
            float uiElementHeight = topY - bottomY;
 
            UIVertex vertexTemp = new UIVertex();
            for (int i = 0; i < helper.currentVertCount; i++)
            {
                helper.PopulateUIVertex(ref vertexTemp, i);
                // Height above the bottom sets the blend: bottom -10, top 30 and y 10 give t = 20
                // / 40 = 0.5, a halfway mix.
                vertexTemp.color = Color32.Lerp(bottomColor, topColor, (vertexTemp.position.y - bottomY) / uiElementHeight);
                helper.SetUIVertex(vertexTemp, i);
            }
        }
    }
    private void ChangeColor(ref List<UIVertex> verList, int index, Color color)
    { 
        // UIVertex is a struct, so a copy is changed and written back into the list.
        UIVertex vertex = verList[index];
        vertex.color = (Color32)color;
        verList[index] = vertex;
    }
}
