using UnityEngine;

/// <summary>
/// Per-cell layout data UTableView keeps on each cell it positions.
/// </summary>
public class UTableCell : MonoBehaviour
{
    public RectTransform rectTrans;

    /// <summary>
    /// Top-left corner, in content space, of the line (row or column) the cell belongs to.
    /// </summary>
    public Vector2 startPos;

    /// <summary>
    /// Size of that line.
    /// </summary>
    public float maxWidth;
    public float maxHeight;

    public int index;
    public int row;
    public int col;

    /// <summary>
    /// Index of the line along the scroll axis.
    /// </summary>
    public int rowCol;
}
