// Stand-in for SSMS's result grid (not served): a grid that holds one result set and shows its
// rows, and the storage that its rows, columns and cells are read from.
using System.Data;
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public interface IGridStorage
    {
        long NumRows();
    }

    public interface IColumnInfo
    {
        string GetName();

        /// <summary>The column's type in the database.</summary>
        string GetDataTypeName();
    }

    /// <summary>The rows of a result set.</summary>
    public class StorageViewBase : IGridStorage
    {
        private readonly DataTable rows;

        public StorageViewBase(DataTable rows) => this.rows = rows;

        public long NumRows() => rows.Rows.Count;

        public int NumColumns() => rows.Columns.Count;

        public IColumnInfo GetColumnInfo(int column) => new ColumnInfo(rows.Columns[column]);

        /// <summary>A cell's value, DBNull for NULL.</summary>
        public object GetCellData(long row, int column) => rows.Rows[(int)row][column];

        private sealed class ColumnInfo : IColumnInfo
        {
            private readonly DataColumn column;

            public ColumnInfo(DataColumn column) => this.column = column;

            public string GetName() => column.Caption;

            public string GetDataTypeName() => (string)column.ExtendedProperties["DataTypeName"];
        }
    }

    /// <summary>A block of a grid's cells, here one cell: its row and its column.</summary>
    public class BlockOfCells
    {
        public BlockOfCells(long row, int column)
        {
            Top = row;
            Left = column;
        }

        public long Top { get; }

        public int Left { get; }
    }

    public class GridControl : DataGridView
    {
        public GridControl(DataTable rows)
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            DataSource = rows;
            GridStorage = new StorageViewBase(rows);
        }

        public IGridStorage GridStorage { get; }

        /// <summary>The grid's columns, the row numbers' column first.</summary>
        public int ColumnsNumber => ((StorageViewBase)GridStorage).NumColumns() + 1;
    }
}
