// Stand-in for the maker's UMAScriptParse library: the table model and the client of the UMASP modeling service.
using System.Data;
using System.Net.Http.Json;
using UMAScriptParse.Models.Request;
using UMKBCoreAPI.Models.Api.Requests.Shared;
using UMKBCoreAPI.Models.DataBase;
using UMUploadFormalizedData.Model.Models.Responses;

namespace UMAScriptParse.Models.Data.Table
{
    public class Table
    {
        public List<string> Columns { get; set; } = [];
        public List<List<string>> Rows { get; set; } = [];

        public static List<Table> FromDataTableLimit(DataTable dataTable, int limit)
        {
            var columns = dataTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            return dataTable.Rows.Cast<DataRow>()
                .Select(r => r.ItemArray.Select(v => v?.ToString() ?? string.Empty).ToList())
                .Chunk(limit)
                .Select(rows => new Table { Columns = columns, Rows = [.. rows] })
                .ToList();
        }
    }
}

namespace UMAScriptParse.Models.Request
{
    public class RequestParseTable
    {
        public Permit Permit { get; set; }
        public int Id { get; set; }
        public List<Data.Table.Table> Tables { get; set; } = [];
    }
}

namespace UMAScriptParse.Models.Response.UMUFD
{
    public class ResponseGetModelingFields
    {
        public Dictionary<int, List<FieldsUMKB>> Fields { get; set; } = [];
    }
}

namespace UMAScriptParse.Methods
{
    public static class ServiceRequest
    {
        public static ResponseGetModelingFieldsTablesExtended GetModelingFieldsTablesV2(RequestParseTable request, string url)
        {
            using var client = new HttpClient();
            var response = client.PostAsJsonAsync($"{url}/GetModelingFieldsTablesV2", request).Result;
            response.EnsureSuccessStatusCode();
            return response.Content.ReadFromJsonAsync<ResponseGetModelingFieldsTablesExtended>().Result;
        }
    }
}
