/*
 * UI mesh effect that colors each vertex by its height, from bottomColor at the lowest vertex to
 * topColor at the highest. It copies the vertices out, finds the Y range, then writes each vertex
 * back with its blended color.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{

    [SerializeField]
    private Color32 topColor = Color.white;

    [SerializeField]
    private Color32 bottomColor = Color.black;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        int count = vh.currentVertCount;
        List<UIVertex> vertexList = new List<UIVertex>();
        for (int i = 0; i < count; i++)
        {
            UIVertex uiVertex = new UIVertex();
            vh.PopulateUIVertex(ref uiVertex, i);
            vertexList.Add(uiVertex);
        }

        if(count > 0) 
        {
            float _bottomY = vertexList[0].position.y;
            float _topY = vertexList[0].position.y;

            for (int i = 1; i < count; i++)
            {
                float y = vertexList[i].position.y;
                // The else-if is enough because both bounds start at the first vertex, so a new
                // maximum can never also be a new minimum.
                if (y > _topY)
                {
                    _topY = y;
                }
                else if (y < _bottomY)
                {
                    _bottomY = y;
                }
            }

            float uiElementHeight =_topY - _bottomY;

            for (int i = 0; i < count; i++)
            {
                UIVertex uiVertex = vertexList[i];
                // For example, with bottom 0 and top 40, a vertex at 10 gets a quarter of the way
                // to topColor; when all vertices share one Y, the height is zero.
                uiVertex.color = Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - _bottomY) / uiElementHeight);
                vh.SetUIVertex(uiVertex, i);
            }
        }
    }
}
