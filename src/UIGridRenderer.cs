/*
 * Draws a grid of cell outlines as a UI graphic. OnPopulateMesh splits the RectTransform's width
 * and height evenly into gridSize cells and calls DrawCell for each cell in row-major order.
 * DrawCell appends a hollow square frame of eight vertices and eight triangles. The size fields
 * are shared between the two methods and are set before any cell is drawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGridRenderer : Graphic
{
    public Vector2Int gridSize = new Vector2Int(1, 1);
    public float thickness = 10;

    float width;
    float height;
    float cellWidth;
    float cellHeight;

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        // Clearing first makes vertex indices start at zero, which the index arithmetic in
        // DrawCell relies on.
        vh.Clear();

        width = rectTransform.rect.width;
        height = rectTransform.rect.height;
        cellWidth = width / gridSize.x;
        cellHeight = height / gridSize.y;

        // count is the order in which cells are added. With a zero grid size the loops draw
        // nothing.
        int count = 0;
        for(int y = 0; y < gridSize.y; y++)
        {
            for(int x = 0; x < gridSize.x; x++)
            {
                DrawCell(x, y, count, vh);
                count++;
            }
        }
    }

    void DrawCell(int x, int y, int index, VertexHelper vh)
    {
        float xPos = cellWidth * x;
        float yPos = cellHeight * y;

        UIVertex vertex = UIVertex.simpleVert;
        vertex.color = color;

        // Outer vertices
        vertex.position = new Vector3(xPos, yPos);
        vh.AddVert(vertex);

        vertex.position = new Vector3(xPos, yPos + cellHeight);
        vh.AddVert(vertex);

        vertex.position = new Vector3(xPos + cellWidth, yPos + cellHeight);
        vh.AddVert(vertex);
        
        vertex.position = new Vector3(xPos + cellWidth, yPos);
        vh.AddVert(vertex);

        // Inner Vertices
        float xThickness = Mathf.Sqrt((thickness * thickness) / 2);
        float yThickness = Mathf.Sqrt((thickness * thickness) / 2);

        vertex.position = new Vector3(xPos + xThickness, yPos + yThickness);
        vh.AddVert(vertex);

        vertex.position = new Vector3(xPos + xThickness, yPos + (cellHeight - yThickness));
        vh.AddVert(vertex);

        vertex.position = new Vector3(xPos + (cellWidth - xThickness), yPos + (cellHeight - yThickness));
        vh.AddVert(vertex);

        vertex.position = new Vector3(xPos + (cellWidth - xThickness), yPos + yThickness);
        vh.AddVert(vertex);

        // Each earlier cell added eight vertices in order, so cell n's first vertex is n*8. The
        // triangle pairs fill the left, top, right and bottom strips between the outer and inner
        // corners.
        index *= 8;
        vh.AddTriangle(index + 0, index + 1, index + 5);
        vh.AddTriangle(index + 5, index + 4, index + 0);

        vh.AddTriangle(index + 1, index + 2, index + 6);
        vh.AddTriangle(index + 6, index + 5, index + 1);

        vh.AddTriangle(index + 2, index + 3, index + 7);
        vh.AddTriangle(index + 7, index + 6, index + 2);

        vh.AddTriangle(index + 3, index + 0, index + 4);
        vh.AddTriangle(index + 4, index + 7, index + 3);
    }
}
