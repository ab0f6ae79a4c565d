using UnityEngine;

public partial class UTableView
{
    /// <summary>
    /// Finds the line (row when vertical, column when horizontal) that holds the content-space
    /// point pos, the viewport's top-left corner, and that line's top-left start position, laid
    /// out as ResetChildPosition lays the lines out. Past the last line, the last line is given.
    /// </summary>
    private void getPositionIndex(Vector3 pos, out int rowColIndex, out Vector2 lineStartPos)
    {
        int all = 0;
        if (this.getNumberOfCells != null)
        {
            all = this.getNumberOfCells();
        }
        int lines = (all + this.ConstraintCount - 1) / this.ConstraintCount;

        rowColIndex = 0;
        if (this.direction == DirectionType.Horizontal)
        {
            lineStartPos = new Vector2(-this.startPos.x + this.LeftPadding, this.startPos.y - this.TopPadding);
        }
        else
        {
            lineStartPos = new Vector2(this.startPos.x + this.LeftPadding, -this.startPos.y - this.TopPadding);
        }

        float maxWidth, maxHeight;
        while (rowColIndex < lines - 1)
        {
            this.getRowColData(rowColIndex, all, out maxWidth, out maxHeight);
            if (this.direction == DirectionType.Horizontal)
            {
                if (lineStartPos.x + maxWidth > pos.x)
                {
                    break;
                }
                lineStartPos.x += maxWidth;
            }
            else
            {
                if (lineStartPos.y - maxHeight < pos.y)
                {
                    break;
                }
                lineStartPos.y -= maxHeight;
            }
            rowColIndex++;
        }
    }
}
