// Stand-in for the ACE OLE DB provider (Microsoft.ACE.OLEDB.12.0), which only Windows has.
// It holds only what CommonLib calls of System.Data.OleDb and hands the reading of the workbook
// named by the connection string's Data Source to ExcelDataReader, as the connection string asks
// (HDR=No; IMEX=1; ImportMixedTypes=Text): columns F1..Fn, every row, values as text.
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        /// <summary>
        /// This stub makes a new random value on each run, where the real field is a fixed GUID;
        /// nothing in this stub reads it.
        /// </summary>
        public static readonly Guid Tables = Guid.NewGuid();
    }

    public class OleDbConnection
    {
        public string ConnectionString { get; set; }

        /// <summary>
        /// Only opens and disposes a reader, so a missing workbook fails here; the real Open keeps
        /// the connection open until Close.
        /// </summary>
        public void Open()
        {
            using (OpenReader())
            {
            }
        }

        /// <summary>
        /// Empty in this stub; the real Close releases the open connection.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// One TABLE_NAME row per worksheet, named "Name$".
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // Ignores schema and restrictions, where the real provider uses them to choose and
            // filter the rows.
            DataTable dtTables = new DataTable("Tables");
            dtTables.Columns.Add("TABLE_NAME", typeof(string));
            using (IExcelDataReader reader = OpenReader())
            {
                do
                {
                    dtTables.Rows.Add(reader.Name + "$");
                }
                while (reader.NextResult());
            }
            return dtTables;
        }

        internal IExcelDataReader OpenReader()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectionString;
            return ExcelReaderFactory.CreateReader(File.OpenRead((string)builder["Data Source"]));
        }
    }

    public class OleDbDataAdapter
    {
        private readonly string strSheet;
        private readonly OleDbConnection connection;

        /// <summary>
        /// Reads the sheet named in "select * from [Name$]", "]]" standing for "]".
        /// </summary>
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            strSheet = Regex.Match(selectCommandText, @"\[((?:[^\]]|\]\])*)\]").Groups[1].Value.Replace("]]", "]");
            connection = selectConnection;
        }

        public DataTable FillSchema(DataTable dataTable, SchemaType schemaType)
        {
            using (IExcelDataReader reader = OpenSheet())
            {
                AddColumns(dataTable, reader.FieldCount);
            }
            return dataTable;
        }

        public int Fill(DataTable dataTable)
        {
            int intRows = 0;
            using (IExcelDataReader reader = OpenSheet())
            {
                AddColumns(dataTable, reader.FieldCount);
                while (reader.Read())
                {
                    DataRow dr = dataTable.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        object value = reader.GetValue(i);
                        dr[i] = value == null ? (object)DBNull.Value : Convert.ToString(value, CultureInfo.InvariantCulture);
                    }
                    dataTable.Rows.Add(dr);
                    intRows++;
                }
            }
            return intRows;
        }

        private IExcelDataReader OpenSheet()
        {
            IExcelDataReader reader = connection.OpenReader();
            do
            {
                if (reader.Name + "$" == strSheet)
                {
                    return reader;
                }
            }
            while (reader.NextResult());
            reader.Dispose();
            throw new InvalidOperationException("No sheet named " + strSheet);
        }

        private static void AddColumns(DataTable dataTable, int intCount)
        {
            for (int i = dataTable.Columns.Count; i < intCount; i++)
            {
                dataTable.Columns.Add("F" + (i + 1), typeof(string));
            }
        }
    }
}
