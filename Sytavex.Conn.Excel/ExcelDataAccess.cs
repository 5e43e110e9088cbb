/*
 * Moves tabular data between Excel 97-2003 workbooks and DataTables through the Jet OLE DB
 * provider. ExcelToDt reads every row of one named sheet into a table, treating the first row as
 * headers and mixed-type columns as text. SaveToExcel inserts each DataTable row into a named
 * sheet with one parameterized INSERT per row over a fixed list of 29 columns. Errors raised
 * inside their try blocks come back as null or false rather than exceptions.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Data;
using System.Data.OleDb;

namespace Sytavex.Conn.Excel
{
    public static class ExcelDataAccess
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable ExcelToDt(string Path, string fileName)
        {
            try
            {
                string ConnectionString;
                ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path + ";Extended Properties='Excel 8.0; HDR=YES; IMEX=1'";
                using OleDbConnection chnConnection = new OleDbConnection(ConnectionString);
                chnConnection.Open();
                // Stripping "]" keeps the sheet name from closing the bracketed identifier, and
                // the "$" suffix addresses the whole worksheet, so "Data" becomes [Data$]. The
                // adapter builds its own connection from the string rather than reusing
                // chnConnection.
                OleDbDataAdapter pcmdAdapter = new OleDbDataAdapter("select * from [" + fileName.Replace("]", "") + "$]", ConnectionString);
                DataSet dataSet = new DataSet();
                pcmdAdapter.Fill(dataSet);
                chnConnection.Close();
                // Only the first filled table is returned; any exception, including a missing
                // sheet, yields null instead.
                return dataSet.Tables[0];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <Summary>
        /// DataTable表导出Excel
        /// 需要引用System.Data.OleDb程序集
        /// </Summary>
        /// <Param name="Path">选取保存路径</Param>
        /// <Param name="dt">数据源，也就是需要导出的数据Table</Param>
        /// <Param name="workName">工作簿的名称</Param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveToExcel(string Path, DataTable dt, string workName)
        {
            OleDbConnection Connection = null;
            int i;
            // Opened before the try, so a bad path or missing provider throws to the caller
            // instead of returning false.
            Connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path + ";Extended Properties=Excel 8.0");
            Connection.Open();
            try
            {
                using OleDbCommand Command = new OleDbCommand();
                Command.Connection = Connection;
                // Order must match both the INSERT column list and its 29 placeholders, because
                // OLE DB binds "?" parameters by position, not by name.
                string[] columns = new string[] { @"序号", @"年份", @"账套", @"机构", @"公司客户", @"区域", @"场景", @"法务专款名称", @"执行名称", @"交易对手名称", @"交易号", @"账户号", @"币种", @"账户余额", @"多头敞口金额", @"科目余额", @"表内金额", @"表外金额", @"核减金额", @"是否金融性机构", @"存管银行名称", @"存管账号", @"账户开户时间", @"账户销户时间", @"集中方式", @"同业管理类型", @"扣除租赁费后科目余额", @"有无明确抵消措施", @"减记日期" };
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    Command.CommandText = @"Insert into " + workName + "(序号,年份,账套,机构,公司客户,区域,场景,法务专款名称, 执行名称,交易对手名称,交易号,账户号,币种,账户余额,多头敞口金额,科目余额,表内金额,表外金额,核减金额,是否金融性机构,存管银行名称,存管账号,账户开户时间,账户销户时间,集中方式,同业管理类型,扣除租赁费后科目余额,有无明确抵消措施,减记日期) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?);";
                    // Without clearing, each row would append another 29 parameters to the
                    // previous row's.
                    Command.Parameters.Clear();
                    foreach (string column in columns)
                    {
                        // Values are sent as text. A DataTable lacking any listed column throws
                        // here, which returns false while rows already inserted stay in the sheet.
                        Command.Parameters.AddWithValue("?", dt.Rows[i][column].ToString());
                    }
                    Command.ExecuteNonQuery();
                }
                Connection.Close();

                return true;
            }
            catch
            {
                Connection.Close();
                return false;
            }   // 若出错返回 false
        }
    }
}
