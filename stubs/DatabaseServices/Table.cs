// Stand-in for the host CAD program's tables and table styles (Autodesk.AutoCAD.DatabaseServices): only the members the parts call.
// A table keeps its cells as text, row by row; a cell linked to a data link is filled from the link's data adapter.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum CellClass { Data = 1, Label = 2 }

    [Flags]
    public enum TableCopyOptions { FillTarget = 0x40, ColumnWidth = 0x80000, RowHeight = 0x100000 }

    public enum DataType { Long = 1, Double = 2, String = 4, Date = 8, General = 0x200 }

    public enum UnitType { Unitless = 0 }

    public enum ReservedStringEnumType { GeneralFormat = 18 }

    public sealed partial class CellRange
    {
        public CellRange(int topRow, int leftColumn, int bottomRow, int rightColumn)
        {
            TopRow = topRow; LeftColumn = leftColumn; BottomRow = bottomRow; RightColumn = rightColumn;
        }
        public int TopRow { get; }
        public int LeftColumn { get; }
        public int BottomRow { get; }
        public int RightColumn { get; }
    }

    public sealed partial class TableStyle : DBObject
    {
        public string Name { get; set; } = "";
        public bool IsTitleSuppressed { get; set; }
        public ObjectId Template { get; set; }
        public CellClass CellClass(string cellStyle) => cellStyle == "Data" ? DatabaseServices.CellClass.Data : DatabaseServices.CellClass.Label;
    }

    /// <summary>The rows a table style starts its tables with: each row's cell style and height.</summary>
    public sealed partial class TableTemplate : DBObject
    {
        internal List<string> rowStyles = new List<string>();
        internal List<double> rowHeights = new List<double>();
        public int NumberOfRows => rowStyles.Count;
        public int NumberOfColumns { get; set; } = 1;
        public string GetCellStyle(int row, int column) => rowStyles[row];
        public double GetRowHeight(int row) => rowHeights[row];
    }

    public sealed partial class Table : Entity
    {
        private int rows = 1, columns = 1;
        internal List<string> cells = new List<string> { "" };
        internal List<string> rowStyles = new List<string> { "" };
        internal List<double> widths = new List<double> { 2.5 };
        internal List<double> heights = new List<double> { 0.01 };
        internal List<string> merged = new List<string>();
        internal ObjectId dataLink;
        /// <summary>An old data extraction table's template, its lines apart by '|' (the host keeps it in the table's extension dictionary).</summary>
        internal string extractionTemplate;
        [NonSerialized] private Vector3d normal = new Vector3d(0, 0, 1);

        public ObjectId TableStyle { get; set; }
        public Point3d Position { get; set; }
        public Vector3d Normal { get => normal; set => normal = value; }

        public int NumRows
        {
            get => rows;
            set { while (rows < value) InsertRows(rows, 0.01, 1); if (value < rows) DeleteRows(value, rows - value); }
        }

        public int NumColumns
        {
            get => columns;
            set { while (columns < value) InsertColumn(columns); if (value < columns) DeleteColumns(value, columns - value); }
        }

        public double Width { get => widths.Sum(); set { } }
        public double Height { get => heights.Sum(); set { } }

        /// <summary>From the insertion point at the top left, the columns going right and the rows going down.</summary>
        public override Extents3d GeometricExtents =>
            new Extents3d(new Point3d(Position.X, Position.Y - Height, Position.Z), new Point3d(Position.X + Width, Position.Y, Position.Z));

        /// <summary>The text of a cell (the stand-in's way to look at a table).</summary>
        public string TextString(int row, int column) => cells[row * columns + column];
        public void SetTextString(int row, int column, string text) => cells[row * columns + column] = text ?? "";
        public void DeleteCellContent(int row, int column) => SetTextString(row, column, "");

        public void InsertRows(int row, double height, int count)
        {
            for (int i = 0; i < count; i++)
            {
                cells.InsertRange((row + i) * columns, Enumerable.Repeat("", columns));
                rowStyles.Insert(row + i, "");
                heights.Insert(row + i, height);
            }
            rows += count;
        }

        public void DeleteRows(int row, int count)
        {
            cells.RemoveRange(row * columns, count * columns);
            rowStyles.RemoveRange(row, count);
            heights.RemoveRange(row, count);
            rows -= count;
        }

        private void InsertColumn(int column)
        {
            for (int r = rows - 1; r >= 0; r--) cells.Insert(r * columns + column, "");
            widths.Insert(column, 2.5);
            columns++;
        }

        public void DeleteColumns(int column, int count)
        {
            for (int r = rows - 1; r >= 0; r--) cells.RemoveRange(r * columns + column, count);
            widths.RemoveRange(column, count);
            columns -= count;
        }

        public double ColumnWidth(int column) => widths[column];
        public void SetColumnWidth(int column, double width) => widths[column] = width;
        public void SetRowHeight(int row, double height) => heights[row] = height;
        public void SetRowHeight(double height) { for (int r = 0; r < rows; r++) heights[r] = height; }

        /// <summary>The cell style of a row (a column of -1 means the whole row); the stand-in keeps one style a row.</summary>
        public void SetCellStyle(int row, int column, string cellStyle) => rowStyles[row] = cellStyle ?? "";
        public void ClearTableStyleOverrides(int options) { }
        public void MergeCells(CellRange range) => merged.Add(range.TopRow + " " + range.LeftColumn + " " + range.BottomRow + " " + range.RightColumn);

        /// <summary>Copies the template's row styles and heights into the target range.</summary>
        public void CopyFrom(TableTemplate source, TableCopyOptions options, CellRange sourceRange, CellRange targetRange)
        {
            for (int r = 0; r <= sourceRange.BottomRow - sourceRange.TopRow && targetRange.TopRow + r < rows; r++)
            {
                rowStyles[targetRange.TopRow + r] = source.rowStyles[sourceRange.TopRow + r];
                if ((options & TableCopyOptions.RowHeight) != 0) heights[targetRange.TopRow + r] = source.rowHeights[sourceRange.TopRow + r];
            }
        }

        /// <summary>Links the cell to the data link: the link's data fills the table from that cell on, rows and columns growing to fit.</summary>
        public void SetDataLink(int row, int column, ObjectId dataLinkId, bool update)
        {
            dataLink = dataLinkId;
            if (!update) return;
            string[][] data = ((DataLink)dataLinkId.GetObject(OpenMode.ForRead)).Fetch();
            if (data.Length == 0) return;
            NumColumns = Math.Max(columns, column + data[0].Length);
            NumRows = Math.Max(rows, row + data.Length);
            for (int r = 0; r < data.Length; r++)
                for (int c = 0; c < data[r].Length; c++) SetTextString(row + r, column + c, data[r][c]);
        }

        public void RecomputeTableBlock(bool forceUpdate) { }
        public void GenerateLayout() { }
    }
}
