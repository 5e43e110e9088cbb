/*
 * Runs the library end to end against the server, login and database that SqlGetConnect supplies.
 * It drops and recreates the table example and prints its create script. It backs the database up
 * into the backup folder and lists the files there, then prints a few Function helper results.
 * Next it appends two rows to a copy of an Excel template and reads them back, and last it opens a
 * property grid on a Summary. Nothing is caught, so the first failing step ends the program.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using Sytavex.Common;
using Sytavex.Conn.Excel;
using Sytavex.SqlAdmin;

namespace Sytavex.Example
{
    /// <summary>The object the property grid edits: one string picked with DataTypeEditor.</summary>
    public class Summary
    {
        /// <summary>
        /// The property grid opens DataTypeEditor to edit Aggregate, which starts as Sum.
        /// </summary>
        [Editor(typeof(DataTypeEditor), typeof(UITypeEditor))]
        public string Aggregate { get; set; } = "Sum";
    }

    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the form and property grid shown at
        /// the end.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            SqlGetConnect connect = new SqlGetConnect();
            string server = connect.SytavexSqlServer(), login = connect.SytavexSqluid(), database = connect.SytavexSqlDatabase();
            Console.WriteLine("Server {0}, login {1}, database {2}", server, login, database);

            SqlDatabase db = new SqlDatabase(server, login, connect.SytavexSqlpwd(), database);
            // Any table named example that is left over is dropped so that Add can create it
            // again.
            if (db.Tables["example"] != null)
                db.Tables["example"].Remove();
            // id is an identity primary key, and name is a nullable nvarchar of size 20.
            SqlTable table = db.Tables.Add("example", new[]
            {
                new SqlColumnInformation { Name = "id", DataType = "int", Key = true, Identity = true },
                new SqlColumnInformation { Name = "name", DataType = "nvarchar", Size = 20, AllowNulls = true },
            });
            Console.WriteLine(table.ScriptSchema(SqlScriptType.Create));

            SqlBackup backup = new SqlBackup(server, login, connect.SytavexSqlpwd(), database);
            string folder = SqlBackup.GetBakFileDir(), type = SqlBackup.GetBakFileType();
            backup.CreateDir(folder);
            // The file is named after the database plus the backup type, so a database shop with
            // type bak gives shop.bak inside the backup folder.
            backup.BackUpDB(Path.Combine(folder, database + "." + type));
            foreach (DataRow row in backup.GetBakFileList(folder, folder, type).Rows)
                Console.WriteLine("Backup: " + string.Join("  ", row.ItemArray));

            Console.WriteLine("CheckNumber(\"123\"): " + Function.CheckNumber("123"));
            Console.WriteLine("ConvertPinYin(\"妈妈\"): " + Function.ConvertPinYin("妈妈"));
            Console.WriteLine("GetContentTypeByExtName(\".zip\"): " + Function.GetContentTypeByExtName(".zip"));
            // The ciphertext and its decryption are printed together, so the output shows whether
            // the round trip gives back Sytavex.
            string secret = Function.DESEncrypt("Sytavex");
            Console.WriteLine("DESEncrypt(\"Sytavex\"): " + secret + ", DESDecrypt: " + Function.DESDecrypt(secret));

            string workbook = Path.Combine(Path.GetTempPath(), "sytavex_example.xls");
            // Passing true overwrites any earlier copy, so each run starts from the template's own
            // rows.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "template.xls"), workbook, true);
            // Clone copies only the columns, not the rows, so the result is an empty table shaped
            // like the sheet 数据.
            DataTable rows = ExcelDataAccess.ExcelToDt(workbook, "数据").Clone();
            for (int r = 1; r <= 2; r++)
            {
                DataRow row = rows.NewRow();
                // Each cell gets its column name plus the row number, so column 年份 holds 年份1 in
                // the first row and 年份2 in the second.
                foreach (DataColumn column in rows.Columns)
                    row[column] = column.ColumnName + r;
                rows.Rows.Add(row);
            }
            Console.WriteLine("SaveToExcel: " + ExcelDataAccess.SaveToExcel(workbook, rows, "数据"));
            // The sheet is read again, so the two new rows follow any rows the template already
            // had. The indexers throw unless the sheet has columns 序号, 年份 and 减记日期.
            foreach (DataRow row in ExcelDataAccess.ExcelToDt(workbook, "数据").Rows)
                Console.WriteLine("ExcelToDt: " + row["序号"] + ", " + row["年份"] + " ... " + row["减记日期"]);

            Form form = new Form { Text = "DataTypeEditor", Width = 400, Height = 300 };
            form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = new Summary() });
            // Application.Run blocks until the form is closed, and closing it ends Main.
            Application.Run(form);
        }
    }
}
