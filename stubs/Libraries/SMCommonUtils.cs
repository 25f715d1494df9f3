// Stand-in for the maker's SMCommonUtils library: the Excel table parser, reading through ExcelDataReader.
using System.Data;
using System.Globalization;
using ExcelDataReader;

namespace SMCommonUtils.FileParsers.Table.Formats
{
    public class TablePage
    {
        public DataTable DataTable { get; set; } = new();
    }

    public class Excel
    {
        public List<TablePage> TablePages { get; } = [];

        public void ExecuteData(byte[] data)
        {
            using var reader = ExcelReaderFactory.CreateReader(new MemoryStream(data));
            do
            {
                var page = new TablePage();
                for (int i = 0; i < reader.FieldCount; i++)
                    page.DataTable.Columns.Add();
                while (reader.Read())
                    page.DataTable.Rows.Add(Enumerable.Range(0, reader.FieldCount)
                        .Select(i => Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture)).ToArray());
                TablePages.Add(page);
            } while (reader.NextResult());
        }

        public void SetColumns(int page, int row, List<string> names)
        {
            var table = TablePages[page].DataTable;
            for (int i = 0; i < table.Columns.Count; i++)
                table.Columns[i].ColumnName = names?[i] ?? table.Rows[row][i].ToString();
        }

        public void RemoveRows(int page, List<int> rows)
        {
            foreach (var row in rows.OrderDescending())
                TablePages[page].DataTable.Rows.RemoveAt(row);
        }
    }
}
