/*
 * Stand-in for the System.Data.OleDb members that ExcelDataAccess calls. The Jet provider
 * (Microsoft.Jet.OLEDB.4.0, "Excel 8.0") exists only on Windows, so this file is compiled into
 * Sytavex.Conn.Excel in its place and does the work on the .xls workbook named by "Data Source="
 * with NPOI. It understands the two statements ExcelDataAccess sends: "select * from [Name$]" and
 * "Insert into Name(col, ...) values (?, ...)".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    internal class OleDbConnection : IDisposable
    {
        private readonly string connectionString;
        internal HSSFWorkbook Workbook;

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        internal string DataSource => Setting("Data Source");

        internal bool Header => !Regex.IsMatch(connectionString, @"HDR\s*=\s*NO", RegexOptions.IgnoreCase);

        private string Setting(string key)
        {
            Match m = Regex.Match(connectionString, Regex.Escape(key) + @"\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value.Trim() : null;
        }

        public void Open()
        {
            using (FileStream stream = File.OpenRead(DataSource))
                Workbook = new HSSFWorkbook(stream);
        }

        public void Close()
        {
            Workbook = null;
        }

        public void Dispose()
        {
            Close();
        }

        internal ISheet Sheet(string name)
        {
            ISheet sheet = Workbook.GetSheet(name);
            if (sheet == null)
                throw new InvalidOperationException("'" + name + "' is not a valid name.");
            return sheet;
        }

        internal void Save()
        {
            using (FileStream stream = File.Create(DataSource))
                Workbook.Write(stream);
        }
    }

    internal class OleDbDataAdapter
    {
        private readonly string selectCommand;
        private readonly string connectionString;

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            selectCommand = selectCommandText;
            connectionString = selectConnectionString;
        }

        public int Fill(DataSet dataSet)
        {
            Match m = Regex.Match(selectCommand, @"^\s*select\s+\*\s+from\s+\[(.*)\$\]\s*$", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new NotSupportedException(selectCommand);
            OleDbConnection connection = new OleDbConnection(connectionString);
            connection.Open();
            ISheet sheet = connection.Sheet(m.Groups[1].Value);
            connection.Close();
            DataTable table = dataSet.Tables.Add("Table");
            DataFormatter formatter = new DataFormatter();
            int first = sheet.FirstRowNum;
            IRow header = sheet.GetRow(first);
            int width = 0;
            for (int r = first; r <= sheet.LastRowNum; r++)
                if (sheet.GetRow(r) != null)
                    width = Math.Max(width, sheet.GetRow(r).LastCellNum);
            for (int c = 0; c < width; c++)
            {
                string name = connection.Header && header != null ? formatter.FormatCellValue(header.GetCell(c)) : "";
                // Every column is typed string here and each cell becomes its formatted text,
                // whereas the Jet provider guesses column types such as numbers and dates from the
                // sheet's data.
                table.Columns.Add(name == "" ? "F" + (c + 1) : name, typeof(string));
            }
            for (int r = connection.Header ? first + 1 : first; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                    continue;
                DataRow dataRow = table.NewRow();
                for (int c = 0; c < width; c++)
                {
                    ICell cell = row.GetCell(c);
                    if (cell != null && cell.CellType != CellType.Blank)
                        dataRow[c] = formatter.FormatCellValue(cell);
                }
                table.Rows.Add(dataRow);
            }
            return table.Rows.Count;
        }
    }

    internal class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        public void Clear()
        {
            Values.Clear();
        }

        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }
    }

    internal class OleDbCommand : IDisposable
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public void Dispose()
        {
            Connection = null;
        }

        public int ExecuteNonQuery()
        {
            // Only INSERT with a VALUES list is understood, and any other statement throws
            // NotSupportedException, whereas the Jet provider also runs statements such as UPDATE.
            Match m = Regex.Match(CommandText, @"^\s*insert\s+into\s+(\[(.*)\$\]|\S+?)\s*\(([^)]*)\)\s*values\s*\(([^)]*)\)", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new NotSupportedException(CommandText);
            ISheet sheet = Connection.Sheet(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[1].Value);
            string[] columns = m.Groups[3].Value.Split(',');
            if (columns.Length != Parameters.Values.Count)
                throw new InvalidOperationException("No value given for one or more required parameters.");
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            DataFormatter formatter = new DataFormatter();
            int[] cells = new int[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                cells[i] = -1;
                for (int c = 0; header != null && c < header.LastCellNum; c++)
                    if (formatter.FormatCellValue(header.GetCell(c)) == columns[i].Trim())
                        cells[i] = c;
                if (cells[i] == -1)
                    throw new InvalidOperationException("The field '" + columns[i].Trim() + "' is not in the sheet.");
            }
            IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
            for (int i = 0; i < cells.Length; i++)
                row.CreateCell(cells[i]).SetCellValue(Convert.ToString(Parameters.Values[i]));
            Connection.Save();
            return 1;
        }
    }
}
