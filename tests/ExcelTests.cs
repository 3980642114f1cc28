/*
 * Reads the two-sheet workbook data/Book.xlsx next to the test binaries through CommonLib's Excel
 * helpers. The tests check the sheet list and the cell values of each sheet. They also check that
 * a missing workbook is logged before the error is thrown.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace SelleRel.Tests
{
    public class ExcelTests
    {
        private static readonly string BOOK = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Book.xlsx");

        [Fact]
        public void GetSheets_ListsEverySheet()
        {
            Assert.Equal(new[] { "Data$", "Notes$" }, CommonLib.GetSheets(BOOK));
        }

        [Fact]
        public void ReadSheet_GivesEveryRowAsText()
        {
            DataTable dtExcel = CommonLib.ReadSheet("Data$", BOOK);

            Assert.Equal(2, dtExcel.Columns.Count);
            Assert.Equal("F2", dtExcel.Columns[1].ColumnName);
            Assert.Equal(3, dtExcel.Rows.Count);
            // The first row comes back as data, so Name is a row value and not a column name.
            Assert.Equal("Name", dtExcel.Rows[0]["F1"]);
            Assert.Equal("12", dtExcel.Rows[1]["F2"]);
            // An empty cell gives DBNull, not an empty string.
            Assert.Equal(DBNull.Value, dtExcel.Rows[2]["F1"]);
            Assert.Equal("Tiếng", dtExcel.Rows[2]["F2"]);
        }

        [Fact]
        public void ReadSheetHTML_ReadsTheOtherSheet()
        {
            DataTable dtExcel = CommonLib.ReadSheetHTML("Notes$", BOOK);

            Assert.Equal("Hello", dtExcel.Rows[0]["F1"]);
        }

        [Fact]
        public void GetSheets_OnMissingWorkbook_LogsAndThrows()
        {
            string strBook = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");

            // The failure comes out as ApplicationException, after a log line that holds excel
            // file: and the path.
            Assert.Throws<ApplicationException>(() => CommonLib.GetSheets(strBook));
            string strLog = File.ReadAllText(Path.Combine("Log", "ErrorLog" + DateTime.Now.ToString("yyyyMMdd") + ".txt"));
            Assert.Contains("excel file:" + strBook, strLog);
        }
    }
}
