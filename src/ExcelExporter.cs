/*
 * Exports tabular data, either from an IDataReader or from result grid controls, into .xlsx
 * workbooks by writing the SpreadsheetML parts directly into a System.IO.Packaging package. Each
 * export first fills _columnsInfo with a header row, then produces data rows lazily as ExportTable
 * objects whose ExportColumn cells carry a type code and the text to write. WriteToExcelAsPackage
 * and CreateExcelFile consume those rows, and each sheet follows the same call order:
 * CreateFilesInPackage, CreateExcelSheetHeader, InsertRow for the header and then every data row,
 * CloseSheetAndSaveRelationship, and finally CreateTableFiles. Because _columnsInfo is shared
 * state, it must be set for a source before that source's rows are written and its table part is
 * built. _fileNumber numbers the overflow workbooks, and the worker receives progress reports
 * while a reader is exported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security;
using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.ExcelExport;

public partial class ExcelExporter
{
    /// <summary>
    /// Filled once by the static constructor and indexed by a cell's zero-based position in its
    /// row, so index 0 gives the letter of column A.
    /// </summary>
    private static IList<string> ColumnNames;
    /// <summary>
    /// Holds the header row of the current source. It is written as sheet row 1, and
    /// CreateTableFiles reads its column count and names, so it has to be replaced before each new
    /// source is written.
    /// </summary>
    private ExcelExporter.ExportTable _columnsInfo;
    /// <summary>
    /// Suffix for the overflow workbooks that WriteToExcelAsPackage starts once a sheet is full. It
    /// begins at the value passed to the constructor and grows by one per extra file.
    /// </summary>
    private int _fileNumber = 1000;
    private string _folderPath;
    /// <summary>
    /// Read from the settings once, when the object is built. It decides whether a table style is
    /// written into styles.xml and whether each sheet gets a table relationship and a table part.
    /// </summary>
    private bool _isExcelTable = ExcelExportSettings.Default().CreateExcelTable;
    /// <summary>
    /// Counted up by RowsFromStorage once per grid row it yields, and set back to zero before each
    /// grid in the separate-file exports.
    /// </summary>
    private long _gridRowCount;
    /// <summary>
    /// Number of reader rows yielded so far. RowsFromReader uses it for its progress text and for
    /// the every-123-rows reporting interval.
    /// </summary>
    private long _totalRows;
    /// <summary>
    /// Progress target for reader exports. It is cast to BackgroundWorker for ReportProgress, and
    /// each public export method sets it to null when it finishes.
    /// </summary>
    private Triple _worker;

    /// <summary>
    /// Builds spreadsheet column letters in order: A..Z first, then AA..ZZ, then AAA on. The first
    /// 16384, a sheet's most columns, are kept, so index 0 is "A", index 26 is "AA" and the last
    /// is "XFD".
    /// </summary>
    static ExcelExporter()
    {
        char[] source = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
        // Each length group is sorted alphabetically and the groups are joined shortest first.
        // That gives 26 single letters and 676 pairs, so index 701 is "ZZ" and index 702 is "AAA".
        ExcelExporter.ColumnNames = source.Select(c1 => c1.ToString()).OrderBy(s => s)
            .Concat(source.SelectMany(c1 => source.Select(c2 => "" + c1 + c2)).OrderBy(s => s)).
            Concat(source.SelectMany(c1 => source.SelectMany(c2 => source.Select(c3 => "" + c1 + c2 + c3))).OrderBy(s => s)).Take(16384).ToList();
    }

    /// <summary>
    /// Passes a null worker, so the main constructor creates a new Triple to receive progress.
    /// </summary>
    public ExcelExporter(string folderPath, int fileNumber)
        : this(folderPath, fileNumber, null)
    {
    }

    /// <summary>
    /// The folder path is used as the directory for every workbook written, and the file number
    /// seeds the overflow suffix.
    /// </summary>
    public ExcelExporter(string folderPath, int fileNumber, Triple worker)
    {
        this._folderPath = folderPath;
        this._fileNumber = fileNumber;
        this._worker = worker;
        // A worker is always present afterwards, so RowsFromReader can set Status and report
        // progress without checking for null.
        if (this._worker == null)
            this._worker = new Triple();
        // Receives the full path of each workbook after its package has been disposed, in the
        // order the workbooks were written.
        this.ExportedPaths = new List<string>();
    }

    public List<string> ExportedPaths { get; private set; }

    /// <summary>
    /// Builds the header from the reader's schema before any row is read. RowsFromReader is an
    /// iterator, so the reader is consumed only while WriteToExcelAsPackage writes, and the output
    /// may split across several workbooks.
    /// </summary>
    public void ExportReader(IDataReader dataReader, string fileName)
    {
        // Starts the progress count at zero, so the first row triggers a report.
        this._totalRows = 0L;
        this._columnsInfo = this.CreateColumnsInfo(dataReader);
        IEnumerable<ExcelExporter.ExportTable> rows = this.RowsFromReader(dataReader);
        this.WriteToExcelAsPackage(fileName, rows);
        this._worker = null;
    }

    /// <summary>
    /// Stamps the names with the local time as yyyyMMdd_HHmmss. With separate files, each grid goes
    /// through WriteToExcelAsPackage as Results_stamp_01, Results_stamp_02 and so on, and may split
    /// further by row count. Otherwise, all grids become sheets of one workbook, with no row cap
    /// per sheet.
    /// </summary>
    public void ExportAllGrids(IList<GridControl> gridControls, bool separateFiles)
    {
        string stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
        if (separateFiles)
        {
            int index = 1;
            foreach (GridControl gridControl in gridControls)
            {
                // Resets the grid row counter so it counts only the current grid's rows.
                this._gridRowCount = 0L;
                IEnumerable<ExcelExporter.ExportTable> rows = this.CreateRowsFromGridControl(gridControl, true);
                this.WriteToExcelAsPackage("Results_" + stamp + "_" + index.ToString("00"), rows);
                ++index;
            }
        }
        else
            this.CreateExcelFile("Results_" + stamp, gridControls, true);
        this._worker = null;
    }

    /// <summary>
    /// Same naming and layout as ExportAllGrids, but limited to the selected cells. In
    /// separate-file mode, a grid with no selected cells produces no file and does not use up an
    /// index, so the numbers stay consecutive.
    /// </summary>
    public void ExportSelectedGrids(IList<GridControl> gridControls, bool separateFiles)
    {
        string stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
        if (separateFiles)
        {
            int index = 1;
            foreach (GridControl gridControl in gridControls)
            {
                this._gridRowCount = 0L;
                if (gridControl.SelectedCells.Count != 0)
                {
                    IEnumerable<ExcelExporter.ExportTable> rows = this.CreateRowsFromGridControl(gridControl, false);
                    this.WriteToExcelAsPackage("Selection_" + stamp + "_" + index.ToString("00"), rows);
                    ++index;
                }
            }
        }
        else
            this.CreateExcelFile("Selection_" + stamp, gridControls, false);
        this._worker = null;
    }

    /// <summary>
    /// Writes one workbook in which sheet N holds grid N-1. For each grid,
    /// CreateRowsFromGridControl replaces _columnsInfo before the header row is written, so the
    /// sheet's header and its table part both describe that grid.
    /// </summary>
    private void CreateExcelFile(string fileName, IList<GridControl> gridControls, bool allCells)
    {
        string name = fileName + ".xlsx";
        string path = Path.Combine(this._folderPath, name);
        using (Package package = Package.Open(path, FileMode.Create))
        {
            // The sheet parts come back in sheet order, so the list index pairs each part with the
            // grid at the same index.
            List<PackagePart> source = this.CreateFilesInPackage(package, gridControls.Count);
            for (int index = 0; index < source.Count; ++index)
            {
                GridControl gridControl = gridControls[index];
                PackagePart sheetPart = source[index];
                int sheetNumber = index + 1;
                IEnumerable<ExcelExporter.ExportTable> rows = this.CreateRowsFromGridControl(gridControl, allCells);
                StreamWriter streamWriter;
                this.CreateExcelSheetHeader(sheetPart, out streamWriter);
                int rowNumber = 1;
                // Row 1 is always the header. Data rows start at 2, so rowNumber ends as the last
                // row number written.
                this.InsertRow(streamWriter, this._columnsInfo, rowNumber);
                foreach (ExcelExporter.ExportTable row in rows)
                {
                    ++rowNumber;
                    this.InsertRow(streamWriter, row, rowNumber);
                    // Flushes the package every 128 data rows, when the row number is a multiple
                    // of 128.
                    if (rowNumber % 128 == 0)
                        package.Flush();
                }
                this.CloseSheetAndSaveRelationship(sheetPart, sheetNumber, streamWriter);
                // rowNumber is now the last row written, header included, and it sets the bottom
                // of the table range.
                this.CreateTableFiles(package, sheetNumber, rowNumber);
            }
        }
        // Reached only after the package has been disposed, so a failure during writing adds no
        // path.
        this.ExportedPaths.Add(path);
    }

    /// <summary>
    /// Writes the rows into a workbook of one sheet, the header first, and goes on in further
    /// workbooks, numbered from the file number, when a sheet holds MaxRowsPerExcelFile rows.
    /// </summary>
    private void WriteToExcelAsPackage(string fileName, IEnumerable<ExcelExporter.ExportTable> rows)
    {
        // Counts data rows only, since the header row is not included.
        int maxRows = ExcelExportSettings.Default().MaxRowsPerExcelFile;
        using (IEnumerator<ExcelExporter.ExportTable> row = rows.GetEnumerator())
        {
            // Advances the enumerator once before any file is opened. The first pass of the loop
            // always runs, so a source with no rows still produces one workbook that holds only
            // the header.
            bool more = row.MoveNext();
            for (bool first = true; first || more; first = false)
            {
                // The first workbook uses the plain name, and later ones add the file number. With
                // file number 1000, the files are Results_01.xlsx, Results_01_1000.xlsx,
                // Results_01_1001.xlsx.
                string path = Path.Combine(this._folderPath, (first ? fileName : fileName + "_" + this._fileNumber++) + ".xlsx");
                using (Package package = Package.Open(path, FileMode.Create))
                {
                    PackagePart sheetPart = this.CreateFilesInPackage(package, 1)[0];
                    StreamWriter streamWriter;
                    this.CreateExcelSheetHeader(sheetPart, out streamWriter);
                    int rowNumber = 1;
                    this.InsertRow(streamWriter, this._columnsInfo, rowNumber);
                    // rowNumber starts at 1 for the header. With maxRows 3, rows 2 to 4 are
                    // written and the loop stops at rowNumber 4. The MoveNext in the loop step has
                    // already run by then, so the row it reached is carried in more and becomes
                    // the first data row of the next workbook.
                    for (; more && rowNumber <= maxRows; more = row.MoveNext())
                    {
                        this.InsertRow(streamWriter, row.Current, ++rowNumber);
                        if (rowNumber % 128 == 0)
                            package.Flush();
                    }
                    this.CloseSheetAndSaveRelationship(sheetPart, 1, streamWriter);
                    this.CreateTableFiles(package, 1, rowNumber);
                }
                this.ExportedPaths.Add(path);
            }
        }
    }

    /// <summary>
    /// Sets the header (_columnsInfo) at once, from all the grid's columns or from the columns of
    /// its selected cells, and gives the rows lazily: all of them, or those of the selected cells.
    /// </summary>
    private IEnumerable<ExcelExporter.ExportTable> CreateRowsFromGridControl(GridControl gridControl, bool allCells)
    {
        StorageViewBase storageView = (StorageViewBase)gridControl.GridStorage;
        // Column is stored one above the DataGridViewCell's ColumnIndex, and every reader of it
        // subtracts one, so the storage column used equals ColumnIndex.
        List<Union> selectedCells = gridControl.SelectedCells.Cast<System.Windows.Forms.DataGridViewCell>()
            .Select(cell => new Union { Row = cell.RowIndex, Column = cell.ColumnIndex + 1 }).ToList();
        this._columnsInfo = allCells ? this.CreateColumnInfo(storageView) : this.CreateColumnInfo(storageView, selectedCells);
        // Distinct, sorted columns and rows from the selection form a rectangle. For example,
        // selecting cells at row 0, column 1 and at row 2, column 3 exports rows 0 and 2, each
        // with columns 1 and 3.
        List<int> columns = allCells ? Enumerable.Range(0, storageView.NumColumns()).ToList()
            : selectedCells.Select(cell => cell.Column - 1).Distinct().OrderBy(column => column).ToList();
        IEnumerable<long> rowIndexes = allCells ? Enumerable.Range(0, (int)storageView.NumRows()).Select(row => (long)row)
            : selectedCells.Select(cell => cell.Row).Distinct().OrderBy(row => row);
        return this.RowsFromStorage(storageView, columns, rowIndexes);
    }

    /// <summary>
    /// An iterator, so cells are read from storage only while the writer enumerates. Each cell's
    /// type code comes from the runtime type of its value, and its SourceType comes from the
    /// column's lowercased data type name.
    /// </summary>
    private IEnumerable<ExcelExporter.ExportTable> RowsFromStorage(StorageViewBase storageView, IList<int> columns, IEnumerable<long> rowIndexes)
    {
        foreach (long rowIndex in rowIndexes)
        {
            ExcelExporter.ExportTable row = new ExcelExporter.ExportTable();
            foreach (int column in columns)
            {
                object value = storageView.GetCellData(rowIndex, column);
                Type fieldType = value.GetType();
                ExcelExporter.ExportColumn cell = new ExcelExporter.ExportColumn();
                cell.ExcelType = this.CreateFieldTypeString(fieldType);
                cell.SourceType = storageView.GetColumnInfo(column).GetDataTypeName().ToLower();
                this.CellsFromObject(cell, value, fieldType);
                row.Columns.Add(cell);
            }
            // Counted before the yield, so the count already includes the row being handed out.
            ++this._gridRowCount;
            yield return row;
        }
    }

    /// <summary>
    /// Uses the same distinct, ascending column order as CreateRowsFromGridControl, so header cell
    /// i lines up with data cell i. Each header cell is typed inlineStr, so InsertRow writes it as
    /// text.
    /// </summary>
    private ExcelExporter.ExportTable CreateColumnInfo(StorageViewBase storageView, IEnumerable<Union> selectedCells)
    {
        List<int> columns = selectedCells.Select(cell => cell.Column - 1).Distinct().OrderBy(column => column).ToList();
        ExcelExporter.ExportTable columnsInfo = new ExcelExporter.ExportTable();
        columnsInfo.HasHeader = true;
        Dictionary<string, int> dictionary = new Dictionary<string, int>();
        foreach (int column in columns)
        {
            IColumnInfo sourceColumn = storageView.GetColumnInfo(column);
            ExcelExporter.ExportColumn columnInfo = new ExcelExporter.ExportColumn();
            columnInfo.ExcelType = this.CreateFieldTypeString(typeof(string));
            columnInfo.SourceType = sourceColumn.GetDataTypeName().ToLower();
            string key = SecurityElement.Escape(sourceColumn.GetName());
            // Excel tables need unique column names, so repeated names get a counter suffix
            // starting at 2. For example, Id, Id, Id becomes Id, Id2, Id3. The counting uses the
            // escaped name. A column without a name is named by its place, such as Column2.
            if (ExcelExportSettings.Default().CreateExcelTable)
            {
                if (key == "")
                    key = "Column" + (column + 1);
                if (dictionary.ContainsKey(key))
                    dictionary[key] = dictionary[key] + 1;
                else
                    dictionary[key] = 0;
                int repeats = dictionary[key];
                string uniqueName;
                if (repeats <= 0)
                    uniqueName = key;
                else
                    uniqueName = key + (repeats + 1).ToString();
                columnInfo.CellText = uniqueName;
            }
            else
                columnInfo.CellText = key;
            columnsInfo.Columns.Add(columnInfo);
        }
        return columnsInfo;
    }

    /// <summary>
    /// Covers every storage column from 0 up to NumColumns - 1, in the same order RowsFromStorage
    /// uses when all cells are exported.
    /// </summary>
    private ExcelExporter.ExportTable CreateColumnInfo(StorageViewBase storageView)
    {
        ExcelExporter.ExportTable columnsInfo = new ExcelExporter.ExportTable();
        columnsInfo.HasHeader = true;
        int numColumns = storageView.NumColumns();
        Dictionary<string, int> dictionary = new Dictionary<string, int>();
        for (int index = 0; index < numColumns; ++index)
        {
            IColumnInfo sourceColumn = storageView.GetColumnInfo(index);
            ExcelExporter.ExportColumn columnInfo = new ExcelExporter.ExportColumn();
            columnInfo.ExcelType = this.CreateFieldTypeString(typeof(string));
            columnInfo.SourceType = sourceColumn.GetDataTypeName().ToLower();
            string key = SecurityElement.Escape(sourceColumn.GetName());
            // Same naming and duplicate-name suffixing as the selected-cells overload, applied to
            // every storage column.
            if (ExcelExportSettings.Default().CreateExcelTable)
            {
                if (key == "")
                    key = "Column" + (index + 1);
                if (dictionary.ContainsKey(key))
                    dictionary[key] = dictionary[key] + 1;
                else
                    dictionary[key] = 0;
                int repeats = dictionary[key];
                string uniqueName;
                if (repeats <= 0)
                    uniqueName = key;
                else
                    uniqueName = key + (repeats + 1).ToString();
                columnInfo.CellText = uniqueName;
            }
            else
                columnInfo.CellText = key;
            columnsInfo.Columns.Add(columnInfo);
        }
        return columnsInfo;
    }

    /// <summary>
    /// Builds the header from the reader's field names in field order. Each cell is typed inlineStr
    /// and keeps the lowercased source data type.
    /// </summary>
    private ExcelExporter.ExportTable CreateColumnsInfo(IDataReader dataReader)
    {
        ExcelExporter.ExportTable columnsInfo = new ExcelExporter.ExportTable();
        columnsInfo.HasHeader = true;
        Dictionary<string, int> dictionary = new Dictionary<string, int>();
        for (int i = 0; i < dataReader.FieldCount; ++i)
        {
            ExcelExporter.ExportColumn columnInfo = new ExcelExporter.ExportColumn();
            // Header names are XML-escaped here. InsertRow then writes them as inline strings
            // through EscapeText, and CreateTableFiles writes them unchanged as table column
            // names.
            string key = SecurityElement.Escape(dataReader.GetName(i));
            columnInfo.SourceType = dataReader.GetDataTypeName(i).ToLower();
            columnInfo.ExcelType = this.CreateFieldTypeString(typeof(string));
            // Same naming and duplicate-name suffixing as for grids, so table column names are
            // there and stay unique.
            if (ExcelExportSettings.Default().CreateExcelTable)
            {
                if (key == "")
                    key = "Column" + (i + 1);
                if (dictionary.ContainsKey(key))
                    dictionary[key] = dictionary[key] + 1;
                else
                    dictionary[key] = 0;
                int repeats = dictionary[key];
                string uniqueName;
                if (repeats <= 0)
                    uniqueName = key;
                else
                    uniqueName = key + (repeats + 1).ToString();
                columnInfo.CellText = uniqueName;
            }
            else
                columnInfo.CellText = key;
            columnsInfo.Columns.Add(columnInfo);
        }
        return columnsInfo;
    }

    /// <summary>
    /// An iterator that reads one reader row per yield. Cell types come from the field's schema
    /// type, not from the runtime value, and each value is formatted by CellsFromObject.
    /// </summary>
    private IEnumerable<ExcelExporter.ExportTable> RowsFromReader(IDataReader dataReader)
    {
        while (dataReader.Read())
        {
            ExcelExporter.ExportTable row = new ExcelExporter.ExportTable();
            for (int index = 0; index < dataReader.FieldCount; ++index)
            {
                ExcelExporter.ExportColumn cell = new ExcelExporter.ExportColumn();
                Type fieldType = dataReader.GetFieldType(index);
                string dataTypeName = dataReader.GetDataTypeName(index).ToLower();
                cell.ExcelType = this.CreateFieldTypeString(fieldType);
                cell.SourceType = dataTypeName;
                this.CellsFromObject(cell, dataReader.GetValue(index), fieldType);
                row.Columns.Add(cell);
            }
            // Checked before the count increases, so reports go out for rows 0, 123, 246 and so
            // on. The final report after the loop carries the full total.
            if (this._totalRows % 123L == 0L)
            {
                this._worker.Status = "Exported rows: " + this._totalRows.ToString();
                ((BackgroundWorker)this._worker).ReportProgress(this._worker.Percent);
            }
            ++this._totalRows;
            yield return row;
        }
        this._worker.Status = "Exported rows: " + this._totalRows.ToString();
        ((BackgroundWorker)this._worker).ReportProgress(this._worker.Percent);
    }

    /// <summary>
    /// Converts the value into CellText and may change ExcelType, and which branch runs depends on
    /// the type code already set. A null or DBNull value becomes either the text NULL, typed str,
    /// or an empty string, and InsertRow skips empty cells.
    /// </summary>
    private void CellsFromObject(ExcelExporter.ExportColumn cell, object value, Type type)
    {
        if (value == null || value is DBNull)
        {
            if (ExcelExportSettings.Default().ReplaceNullWithNullText)
            {
                cell.CellText = "NULL";
                cell.ExcelType = "str";
            }
            else
                cell.CellText = "";
            return;
        }
        // Handles numeric codes, where "" marks integers and "n" marks floating and decimal
        // values. Text longer than 27 characters, ignoring CRLF pairs, is switched to the str
        // type. Floating and decimal values use the invariant culture, so 1234.5 is written with a
        // dot whatever the current locale.
        if (cell.ExcelType == "n" || cell.ExcelType == "")
        {
            if (value.ToString().Replace("\r\n", "").Length > 27)
                cell.ExcelType = "str";
            if (type == typeof(Decimal))
                cell.CellText = Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture);
            else if (type == typeof(float))
                cell.CellText = Convert.ToSingle(value).ToString(CultureInfo.InvariantCulture);
            else if (type == typeof(double))
                cell.CellText = Convert.ToDouble(value).ToString(CultureInfo.InvariantCulture);
            else
                cell.CellText = value.ToString();
            return;
        }
        // Booleans become 1 or 0.
        if (cell.ExcelType == "b")
            cell.CellText = Convert.ToInt16(value).ToString();
        else if (cell.SourceType.Contains("date"))
        {
            DateTime utcDateTime;
            // A datetimeoffset is converted to UTC, and every other date type is cast straight to
            // DateTime.
            if (cell.SourceType == "datetimeoffset")
            {
                DateTimeOffset dateTimeOffset = (DateTimeOffset)value;
                utcDateTime = dateTimeOffset.UtcDateTime;
            }
            else
                utcDateTime = (DateTime)value;
            // Dates before 1900 have no Excel serial number, so they are written as ISO text,
            // typed inlineStr.
            if (utcDateTime < new DateTime(1900, 1, 1))
            {
                cell.ExcelType = this.CreateFieldTypeString(typeof(string));
                cell.CellText = utcDateTime.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            else if (utcDateTime.Ticks < new DateTime(1900, 3, 1).Ticks)
                cell.CellText = (utcDateTime.ToOADate() - 1.0).ToString(CultureInfo.InvariantCulture);
            else
                cell.CellText = utcDateTime.ToOADate().ToString(CultureInfo.InvariantCulture);
        }
        else if (cell.SourceType == "time")
        {
            // The TimeSpan's ticks become a DateTime within the first day, and ToOADate turns that
            // into a fraction of a day. For example, 06:00 gives 0.25.
            TimeSpan timeSpan = (TimeSpan)value;
            DateTime dateTime = new DateTime(timeSpan.Ticks);
            cell.CellText = dateTime.ToOADate().ToString(CultureInfo.InvariantCulture);
        }
        else if (type == typeof(byte[]))
        {
            cell.CellText = this.ConvertBytes(value as byte[]);
        }
        else
        {
            // Other values, including GUIDs and strings, are cut to 255 characters and then
            // XML-escaped, because EscapeText does not escape markup characters.
            string str = value.ToString();
            if (str.Length > byte.MaxValue)
                str = str.Substring(0, byte.MaxValue);
            cell.CellText = SecurityElement.Escape(str);
        }
    }

    /// <summary>
    /// Arrays longer than 256 bytes, or any array when binary export is off, give an empty string,
    /// so no cell is written. Otherwise each byte becomes two hex digits followed by a space, so
    /// {0x0A, 0xFF} gives "0X0A FF ".
    /// </summary>
    private string ConvertBytes(byte[] value)
    {
        if (value.Length > 256 || !ExcelExportSettings.Default().ExportBinaryData)
            return "";
        StringBuilder stringBuilder = new StringBuilder(value.Length * 2);
        for (int index = 0; index < value.Length; ++index)
        {
            stringBuilder.AppendFormat("{0:X2} ", value[index]);
        }
        return "0X" + stringBuilder.ToString();
    }

    /// <summary>
    /// Maps a CLR type to the code that InsertRow and CellsFromObject branch on. String, Guid and
    /// byte[] give inlineStr. Type names containing date or time, such as DateTime, DateTimeOffset
    /// and TimeSpan, give d. Float, double and decimal give n, bool gives b, and the listed integer
    /// types give "". Any other type falls back to inlineStr.
    /// </summary>
    private string CreateFieldTypeString(Type type)
    {
        bool flag = type == typeof(string);
        if (!flag)
            flag = type == typeof(Guid);
        if (!flag)
            flag = type == typeof(byte[]);
        if (flag)
            return "inlineStr";
        if (type.Name.ToLower().Contains("date") || type.Name.ToLower().Contains("time"))
            return "d";
        if (type == typeof(float) || type == typeof(double) || type == typeof(Decimal))
            return "n";
        if (type == typeof(bool))
            return "b";
        if (type == typeof(short) || type == typeof(int) || type == typeof(long) || type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong) || type == typeof(byte))
            return "";
        return "inlineStr";
    }

    /// <summary>
    /// Control characters other than tab, LF and CR, which XML cannot hold, are written in the
    /// sheet's own escaped form, such as _x000B_. Everything else is written unchanged, so the
    /// caller must have XML-escaped markup characters already.
    /// </summary>
    private void EscapeText(StreamWriter writer, string value)
    {
        StringReader stringReader = new StringReader(value);
        try
        {
            int code;
            // Reads one UTF-16 code unit at a time until Read returns -1 at the end of the string.
            while ((code = stringReader.Read()) >= 0)
            {
                char ch = (char)code;
                if (code >= 32 || ch == '\t' || ch == '\n' || ch == '\r')
                {
                    writer.Write(ch);
                    continue;
                }
                writer.Write("_x" + code.ToString("X4") + "_");
            }
        }
        finally
        {
            if (stringReader != null)
                stringReader.Dispose();
        }
    }

    /// <summary>
    /// Creates the workbook part and relates it to the package root. It then adds sheets Sheet1 to
    /// SheetN, each with its own part and a workbook relationship whose id is written into the
    /// sheets list, followed by the styles part. The returned list holds sheet N at index N-1.
    /// </summary>
    private List<PackagePart> CreateFilesInPackage(Package package, int sheets)
    {
        string mainNamespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        string bookViews = "<bookViews><workbookView xWindow=\"240\" windowWidth=\"14805\" windowHeight=\"8010\"/></bookViews>";
        string workbookContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
        string worksheetContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml";
        string stylesContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml";
        string officeDocumentRelationship = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
        string worksheetRelationship = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet";
        string stylesRelationship = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles";
        List<PackagePart> packagePartList = new List<PackagePart>();
        Uri workbookUri = PackUriHelper.CreatePartUri(new Uri("/xl/workbook.xml", UriKind.Relative));
        PackagePart workbookPart = package.CreatePart(workbookUri, workbookContentType, CompressionOption.Normal);
        package.CreateRelationship(workbookUri, TargetMode.Internal, officeDocumentRelationship);
        // The workbook XML is written while the loop creates the sheet parts, because each sheet
        // element needs the id of the relationship just created.
        using (StreamWriter streamWriter = new StreamWriter(workbookPart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            streamWriter.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><workbook xmlns=\"" + mainNamespace + "\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">" + bookViews + "<sheets>");
            for (int index = 1; index <= sheets; ++index)
            {
                Uri uri = PackUriHelper.CreatePartUri(new Uri(string.Format("/xl/worksheets/sheet{0}.xml", index), UriKind.Relative));
                PackagePart part = package.CreatePart(uri, worksheetContentType, CompressionOption.Normal);
                PackageRelationship relationship = workbookPart.CreateRelationship(uri, TargetMode.Internal, worksheetRelationship);
                streamWriter.Write(string.Format("<sheet name=\"Sheet{0}\" sheetId=\"{1}\" r:id=\"{2}\"/>", index, index, relationship.Id));
                packagePartList.Add(part);
            }
            streamWriter.Write("</sheets></workbook>");
        }
        Uri stylesUri = PackUriHelper.CreatePartUri(new Uri("/xl/styles.xml", UriKind.Relative));
        PackagePart stylesPart = package.CreatePart(stylesUri, stylesContentType, CompressionOption.Normal);
        workbookPart.CreateRelationship(stylesUri, TargetMode.Internal, stylesRelationship);
        using (StreamWriter writer = new StreamWriter(stylesPart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            // The table style element is added only when tables are on, and it names the style
            // that CreateTableFiles later applies.
            string insertTableAttribute = this._isExcelTable ? "<tableStyles count=\"0\" defaultTableStyle=\"TableStyleMedium2\" defaultPivotStyle=\"PivotStyleLight16\"/>" : "";
            // cellXfs entries 0, 1 and 2 are the default style, built-in number format 22 (date
            // and time) and built-in number format 21 (time). InsertRow refers to the last two as
            // s="1" and s="2".
            writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><styleSheet xmlns=\"" + mainNamespace + "\"><fonts count=\"1\"><font><sz val=\"11\"/><name val=\"Calibri\"/></font></fonts><fills count=\"2\"><fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill></fills><borders count=\"1\"><border><left/><right/><top/><bottom/><diagonal/></border></borders><cellStyleXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"/></cellStyleXfs><cellXfs count=\"3\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"/><xf numFmtId=\"22\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyNumberFormat=\"1\"/><xf numFmtId=\"21\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyNumberFormat=\"1\"/></cellXfs><cellStyles count=\"1\"><cellStyle name=\"Normal\" xfId=\"0\" builtinId=\"0\"/></cellStyles><dxfs count=\"0\"/>" + insertTableAttribute + "</styleSheet>");
        }
        return packagePartList;
    }

    /// <summary>
    /// Writes the worksheet root up to the opening sheetData element and hands back the still-open
    /// writer. The caller has to end the sheet with CloseSheetAndSaveRelationship, which writes the
    /// closing tags and closes the writer.
    /// </summary>
    private void CreateExcelSheetHeader(PackagePart worksheetPart, out StreamWriter writer)
    {
        string header = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:mc=\"http://schemas.openxmlformats.org/markup-compatibility/2006\" mc:Ignorable=\"x14ac\" xmlns:x14ac=\"http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac\"><sheetFormatPr defaultRowHeight=\"15\" x14ac:dyDescent=\"0.25\"/><cols><col min=\"1\" max=\"1\" width=\"10\" bestFit=\"1\" customWidth=\"1\"/></cols><sheetData>";
        writer = new StreamWriter(worksheetPart.GetStream(FileMode.Open, FileAccess.Write));
        writer.Write(header);
    }

    /// <summary>
    /// Cells with empty text are left out, so rows can be sparse. The column letter comes from the
    /// cell's position in row.Columns, not from its source column, so the first selected grid
    /// column always lands in column A.
    /// </summary>
    private void InsertRow(StreamWriter writer, ExcelExporter.ExportTable row, int rowNumber)
    {
        writer.Write("<row r=\"" + rowNumber.ToString() + "\" customHeight=\"1\" ht=\"18\">");
        for (int index = 0; index < row.Columns.Count; ++index)
        {
            ExcelExporter.ExportColumn cell = row.Columns[index];
            if (cell.CellText == "")
                continue;
            string columnName = ExcelExporter.ColumnNames[index];
            string cellType = cell.ExcelType;
            // Integer cells have no type attribute. inlineStr cells pass through EscapeText. d
            // cells are written as serial numbers with style 2 for time and style 1 for other
            // dates. Codes n, b and str are written as their t attribute.
            if (cellType == "")
                writer.Write("<c r=\"" + columnName + rowNumber.ToString() + "\"><v>" + cell.CellText + "</v></c>");
            else if (cellType == "inlineStr")
            {
                writer.Write("<c r=\"" + columnName + rowNumber.ToString() + "\" t=\"" + cellType + "\"><is><t>");
                this.EscapeText(writer, cell.CellText);
                writer.Write("</t></is></c>");
            }
            else if (cellType == "d")
            {
                if (cell.SourceType == "time")
                    writer.Write("<c r=\"" + columnName + rowNumber.ToString() + "\" s=\"2\"><v>" + cell.CellText + "</v></c>");
                else
                    writer.Write("<c r=\"" + columnName + rowNumber.ToString() + "\" s=\"1\"><v>" + cell.CellText + "</v></c>");
            }
            else
                writer.Write("<c r=\"" + columnName + rowNumber.ToString() + "\" t=\"" + cellType + "\"><v>" + cell.CellText + "</v></c>");
        }
        writer.Write("</row>");
    }

    /// <summary>
    /// When tables are on, this creates the sheet-to-table relationship before the table part
    /// exists. CreateTableFiles must later create a part at the same URI.
    /// </summary>
    private void CloseSheetAndSaveRelationship(PackagePart worksheetPart, int sheetNumber, StreamWriter writer)
    {
        // Stays empty when tables are off, so the worksheet ends right after sheetData.
        string tableParts = "";
        if (this._isExcelTable)
        {
            string relationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/table";
            Uri tableUri = PackUriHelper.CreatePartUri(new Uri(string.Format("/xl/tables/table{0}.xml", sheetNumber), UriKind.Relative));
            PackageRelationship relationship = worksheetPart.CreateRelationship(tableUri, TargetMode.Internal, relationshipType);
            tableParts = "<tableParts count=\"1\"><tablePart r:id=\"" + relationship.Id + "\"/></tableParts>";
        }
        string closing = "</sheetData>" + tableParts + "</worksheet>";
        writer.Write(closing);
        writer.Close();
    }

    /// <summary>
    /// Does nothing unless tables are on. The part URI matches the one
    /// CloseSheetAndSaveRelationship already related to the sheet, and the table id and name follow
    /// the sheet number, as in Table1.
    /// </summary>
    private void CreateTableFiles(Package package, int sheetNumber, long lastRowInSheet)
    {
        if (!this._isExcelTable)
            return;
        // A sheet with only its header is given a range that reaches row 2, so three columns with
        // no data become A1:C2.
        if (lastRowInSheet == 1L)
            ++lastRowInSheet;
        string contentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.table+xml";
        Uri uri = PackUriHelper.CreatePartUri(new Uri(string.Format("/xl/tables/table{0}.xml", sheetNumber), UriKind.Relative));
        PackagePart part = package.CreatePart(uri, contentType, CompressionOption.Normal);
        // The table range and column list come from _columnsInfo. The number of columns must match
        // the header row written for this sheet.
        string lastColumn = ExcelExporter.ColumnNames[this._columnsInfo.Columns.Count - 1];
        using (StreamWriter writer = new StreamWriter(part.GetStream(FileMode.Open, FileAccess.Write)))
        {
            // The table and its autoFilter cover A1 down to the last column and row. For example,
            // three columns with 100 data rows give lastRowInSheet 101 and the range A1:C101.
            writer.Write(string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><table xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" id=\"{0}\" name=\"Table{1}\" displayName=\"Table{2}\" ref=\"A1:{3}{4}\" totalsRowShown=\"0\"><autoFilter ref=\"A1:{5}{6}\"/><tableColumns count=\"{7}\">", sheetNumber, sheetNumber, sheetNumber, lastColumn, lastRowInSheet, lastColumn, lastRowInSheet, this._columnsInfo.Columns.Count));
            int index = 1;
            foreach (ExcelExporter.ExportColumn column in this._columnsInfo.Columns)
            {
                // Names come from the header's CellText unchanged, which is why the header
                // builders make them non-empty and unique when tables are on.
                writer.Write(string.Format("<tableColumn id=\"{0}\" name=\"{1}\"/>", index, column.CellText));
                ++index;
            }
            writer.Write("</tableColumns><tableStyleInfo name=\"TableStyleMedium2\" showFirstColumn=\"0\" showLastColumn=\"0\" showRowStripes=\"1\" showColumnStripes=\"0\"/></table>");
        }
    }

    /// <summary>
    /// One sheet row, either a header or data, whose cells are written left to right from column A.
    /// </summary>
    public class ExportTable
    {
        /// <summary>
        /// Set to true by the three header builders. Data rows leave it false.
        /// </summary>
        public bool HasHeader;
        public List<ExcelExporter.ExportColumn> Columns;

        public ExportTable()
        {
            this.Columns = new List<ExcelExporter.ExportColumn>();
        }
    }

    /// <summary>
    /// One cell. ExcelType is the code from CreateFieldTypeString or CellsFromObject, SourceType is
    /// the lowercased database type name, and CellText is the text written inside the cell.
    /// </summary>
    public class ExportColumn
    {
        public string ExcelType;
        public string SourceType;
        public string CellText;
    }
}
