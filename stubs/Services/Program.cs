// Stand-in for the two services the ESKLP analysis calls, on loopback:
// the NSI web service (the Ministry of Health's reference-data API, under /api/) serving the .xlsx files of
// the folder NSI_DATA (by default nsi/ beside this program), and the UMASP modeling service.
using System.IO.Compression;
using UMAScriptParse.Models.Request;
using UMAScriptParse.Models.Response.UMUFD;
using UMKBCoreAPI.Models.DataBase;
using UMUploadFormalizedData.Model.Models.Responses;

var app = WebApplication.Create(["--urls", "http://127.0.0.1:5080", .. args]);
var data = Environment.GetEnvironmentVariable("NSI_DATA") ?? Path.Combine(AppContext.BaseDirectory, "nsi");

string VersionFile(string oid, string version) => Path.Combine(data, oid, $"{version}.xlsx");

app.MapGet("/api/versions", (string identifier, int size) =>
{
    var files = Directory.Exists(Path.Combine(data, identifier))
        ? Directory.GetFiles(Path.Combine(data, identifier), "*.xlsx").Order().ToList()
        : [];
    return Results.Json(new
    {
        total = files.Count,
        list = files.Take(size).Select((file, i) => new
        {
            id = i + 1,
            version = Path.GetFileNameWithoutExtension(file),
            publishDate = File.GetLastWriteTime(file),
            etalon = false
        })
    });
});

app.MapGet("/api/dataFiles", (string identifier, string version, string format) =>
    File.Exists(VersionFile(identifier, version))
        ? Results.Json(new[] { $"{identifier}_{version}" })
        : Results.NotFound());

app.MapGet("/api/dataFiles/{id}", (string id) =>
{
    var parts = id.Split('_', 2); // OID_версия
    if (parts.Length < 2 || !File.Exists(VersionFile(parts[0], parts[1])))
        return Results.NotFound();
    var zip = new MemoryStream();
    using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
        archive.CreateEntryFromFile(VersionFile(parts[0], parts[1]), $"{parts[1]}.xlsx");
    return Results.File(zip.ToArray(), "application/zip", $"{parts[1]}.xlsx.zip");
});

app.MapPost("/GetModelingFieldsTablesV2", (RequestParseTable request) => new ResponseGetModelingFieldsTablesExtended
{
    Results =
    [
        new ResponseGetModelingFields
        {
            Fields = request.Tables
                .SelectMany(table => table.Rows.Select((row, number) => (number, record: new FieldsUMKB
                {
                    Values = table.Columns.Zip(row).Where(cell => cell.Second != string.Empty)
                        .ToDictionary(cell => cell.First, cell => cell.Second)
                })))
                .GroupBy(x => x.number)
                .ToDictionary(g => g.Key, g => g.Select(x => x.record).ToList())
        }
    ]
});

app.Run();
