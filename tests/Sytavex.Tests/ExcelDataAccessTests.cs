/*
 * Tests the Excel reader and writer on a temporary .xls file built with NPOI. The constructor
 * writes a workbook whose sheet 数据 holds only the header row of Columns; each test then saves to
 * or reads that file, and Dispose deletes it. Rows builds a table with these columns, optionally
 * leaving one out, filled with values that differ in every cell.
 */
using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Sytavex.Conn.Excel;
using Xunit;

namespace Sytavex.Tests
{
    public class ExcelDataAccessTests : IDisposable
    {
        internal static readonly string[] Columns = { "序号", "年份", "账套", "机构", "公司客户", "区域", "场景", "法务专款名称", "执行名称", "交易对手名称", "交易号", "账户号", "币种", "账户余额", "多头敞口金额", "科目余额", "表内金额", "表外金额", "核减金额", "是否金融性机构", "存管银行名称", "存管账号", "账户开户时间", "账户销户时间", "集中方式", "同业管理类型", "扣除租赁费后科目余额", "有无明确抵消措施", "减记日期" };

        /// <summary>
        /// A new GUID name per instance, and xUnit builds a new instance for each test, so no two
        /// tests share a file.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");

        public ExcelDataAccessTests()
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            IRow header = workbook.CreateSheet("数据").CreateRow(0);
            for (int c = 0; c < Columns.Length; c++)
                header.CreateCell(c).SetCellValue(Columns[c]);
            using (FileStream stream = File.Create(path))
                workbook.Write(stream);
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        internal static DataTable Rows(int count, string skipColumn = null)
        {
            DataTable table = new DataTable();
            foreach (string column in Columns)
                if (column != skipColumn)
                    table.Columns.Add(column);
            for (int r = 0; r < count; r++)
            {
                DataRow row = table.NewRow();
                for (int c = 0; c < table.Columns.Count; c++)
                    row[c] = table.Columns[c].ColumnName + "值" + r;
                table.Rows.Add(row);
            }
            return table;
        }

        [Fact]
        public void SavedRowsReadBackWithTheSameValues()
        {
            DataTable rows = Rows(2);
            Assert.True(ExcelDataAccess.SaveToExcel(path, rows, "数据"));
            DataTable read = ExcelDataAccess.ExcelToDt(path, "数据");
            Assert.Equal(2, read.Rows.Count);
            for (int r = 0; r < 2; r++)
                foreach (string column in Columns)
                    Assert.Equal(rows.Rows[r][column], read.Rows[r][column]);
        }

        [Fact]
        public void MissingSheetReadsAsNull()
        {
            Assert.Null(ExcelDataAccess.ExcelToDt(path, "nosuch"));
        }

        [Fact]
        public void TableLackingAColumnIsRefusedAndTheSheetKeepsItsRows()
        {
            // The sheet is named in the bracketed [数据$] form here and plainly below, and both must
            // reach the same sheet. The save of a table lacking 币种 must fail and leave the one
            // saved row in place.
            Assert.True(ExcelDataAccess.SaveToExcel(path, Rows(1), "[数据$]"));
            Assert.False(ExcelDataAccess.SaveToExcel(path, Rows(2, "币种"), "数据"));
            Assert.Equal(1, ExcelDataAccess.ExcelToDt(path, "数据").Rows.Count);
        }
    }
}
