/*
 * Downloads the newest XLSX release of one NSI directory, splits its first sheet into batches,
 * sends each batch to the UMASP parsing service and stores the returned fields under an analysis
 * id. GetLatestESKLPFile resolves the latest version, unpacks it into a Temp folder under the
 * working directory and returns the extracted path. AnalyzeGrls reads that file, processes it
 * packet by packet and then deletes it. Each method opens its own DI scope to resolve the services
 * it uses.
 */
using UMAScriptParse.Methods;
using UMAScriptParse.Models.Data.Table;
using UMKBCoreAPI.Models.Api.Requests.Umkb;
using UMKBCoreAPI.Models.Api.Requests.Shared;
using SELVALOR.Application.DataUpload.Utils;
using ErrorOr;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using UMAScriptParse.Models.Request;
using SMCommonUtils.FileParsers.Table.Formats;
using System.Text;
using SELVALOR.Application.DataUpload.Pharma.Models.Nsi;
using System.IO.Compression;
using System.Text.Json;
using SELVALOR.Application.DataUpload.Genome.Methods.FileServices;
using Microsoft.Extensions.Http;

namespace SELVALOR.Application.DataUpload.Pharma
{
    public class GrlsUpload
    {
        private readonly IServiceScopeFactory _scopeFactory;
        
        public GrlsUpload(
            IServiceScopeFactory scopeFactory)
        {
            _scopeFactory = scopeFactory;
            // Registers the code-page encodings that .NET Core leaves out by default, so they are
            // available before any file is parsed.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public async Task<ErrorOr<bool>> AnalyzeGrls(
            string analysisId)
        {
            using var scope = _scopeFactory.CreateScope(); //Создаем Scope для связи с сервисом


            var fileService =
            scope.ServiceProvider.GetRequiredService<GenomeFileService>(); //Сервис работы с файлами
            var analysisUtilities =
                scope.ServiceProvider.GetRequiredService<AnalysisUtilities>(); //Сервис сохранения анализа

            using var factory = LoggerFactory.Create(builder => builder.AddConsole().SetMinimumLevel(LogLevel.Trace));

            var logger = factory.CreateLogger<GrlsUpload>();
            var nsiFilePath = string.Empty;
            try
            {
                nsiFilePath = await GetLatestESKLPFile();
            }
            catch (Exception e)
            {
                return Error.Failure("General.Failure", e.Message);
            }
            
            
            var fileBytes = await File.ReadAllBytesAsync(nsiFilePath);
            var excelParser = new Excel();
            excelParser.ExecuteData(fileBytes);

            excelParser.SetColumns(0, 0, null);
            excelParser.RemoveRows(0, [0]);
            // Only the first sheet is used. It is split with a limit of 1000, and each resulting
            // table becomes one request packet.
            var splittedTables = Table.FromDataTableLimit(excelParser.TablePages[0].DataTable, 1000);
            logger.LogInformation("Начало получения данных из UMASP");

            int tableCounter = 0;
            foreach (var table in splittedTables)
            {
                List<FieldsUMKB> fieldsUmkb = [];

                tableCounter++;

                logger.LogInformation($"Packet {tableCounter}/{splittedTables.Count}");

                var response = ServiceRequest.GetModelingFieldsTablesV2(
                    new RequestParseTable
                    {
                        Permit = new Permit { key = "<permit-key>" },
                        Id = 6308,
                        Tables = [table]
                    },
                  Environment.GetEnvironmentVariable("UMASP_URL") ?? "http://203.0.113.10:30906");

                // Only the first result is read, and a packet with no results is skipped without
                // saving or raising an error.
                if (response.Results.Count > 0)
                {
                    foreach (var fieldKvp in response.Results[0].Fields)
                    {
                        // Each field's Confirmed is set to its group key as text, so the grouping
                        // survives flattening into one list; for example, a numeric key 2 gives
                        // "2".
                        foreach (var field in fieldKvp.Value)
                            field.Confirmed = fieldKvp.Key.ToString();
                        fieldsUmkb.AddRange(fieldKvp.Value);
                    }
                    // The last argument is true only for packet 1, so if that packet returned no
                    // results, no save call receives true.
                    await analysisUtilities.SaveAnalysisData(fieldsUmkb, analysisId, 4090099, true,tableCounter == 1);

                }
            }
            splittedTables.Clear();
            File.Delete(nsiFilePath);
            return true;
        }

        /// <summary>
        /// Fetches all versions of the directory, picks the one with the latest publish date and
        /// asks for its XLSX data file id. It then downloads the zip to Temp/nsi.xlsx.zip, extracts
        /// it there, deletes the zip and returns the path of the first archive entry. A failed
        /// status or an empty response throws.
        /// </summary>
        private async Task<string> GetLatestESKLPFile()
        {
            using var scope = _scopeFactory.CreateScope(); //Создаем Scope для связи с сервисом

            var httpClientFactory = scope.ServiceProvider.GetRequiredService<IHttpClientFactory>();
            var umkb = scope.ServiceProvider.GetRequiredService<UMKBCoreAPI.Interfaces.IUmkbApiInterface>();

            await umkb.UmkbAsync.GetVarcharDB(new RequestKeyLibIds
            {
                LongIds = new List<ulong> { 18610027 },
                SelectField = new HashSet<string> { "oid" }
            });

            var oid = "1.2.643.5.1.13.13.99.2.540";

            using var httpClient = httpClientFactory.CreateClient();

            // NSI_URL overrides the base address. The address needs a trailing slash, because
            // otherwise a relative request such as "versions" replaces the last path segment; with
            // the slash, .../api/ plus versions gives .../api/versions.
            httpClient.BaseAddress = new Uri(Environment.GetEnvironmentVariable("NSI_URL") ?? "https://nsi.rosminzdrav.ru/api/");

            var response = await httpClient.GetAsync($"versions?identifier={oid}&size=10000");

            if (!response.IsSuccessStatusCode)
            {
                throw new Exception("Ошибка при получении файла НСИ");
            }

            var nsiVersions =
                await JsonSerializer.DeserializeAsync<NsiVersions>(await response.Content.ReadAsStreamAsync());

            if (nsiVersions == null || nsiVersions.List == null || nsiVersions.List.Count == 0)
                throw new Exception("Ошибка при получении файла НСИ");

            // OrderByDescending is stable, so when several versions share the newest PublishDate,
            // the one listed first wins.
            var latestVersion = nsiVersions.List.OrderByDescending(x => x.PublishDate).ToList()[0].Version;

            var getFileIdResponse = await httpClient.GetAsync($"dataFiles?identifier={oid}&version={latestVersion}&format=XLSX");

            if (!getFileIdResponse.IsSuccessStatusCode)
            {
                throw new Exception("Ошибка при получении файла НСИ");
            }

            var getFileIdResponseData =
                await JsonSerializer.DeserializeAsync<List<string>>(await getFileIdResponse.Content.ReadAsStreamAsync());

            if (getFileIdResponseData == null || getFileIdResponseData.Count == 0)
                throw new Exception("Ошибка при получении файла НСИ");

            using var zippedStream = await httpClient.GetStreamAsync($"dataFiles/{getFileIdResponseData[0]}");

            Directory.CreateDirectory(Path.Combine(Directory.GetCurrentDirectory(), "Temp"));

            await using FileStream file = new(Path.Combine(Directory.GetCurrentDirectory(), "Temp", "nsi.xlsx.zip"),
                FileMode.Create);

            await zippedStream.CopyToAsync(file);

            // Closed explicitly so the written bytes are flushed and the file is released before
            // ZipFile opens it by path.
            file.Close();

            var archive = ZipFile.OpenRead(Path.Combine(Directory.GetCurrentDirectory(), "Temp", "nsi.xlsx.zip"));
            // Extraction writes every entry and overwrites existing files, but only the first
            // entry's name becomes the returned path.
            var fileName = archive.Entries[0].Name;
            ZipFile.ExtractToDirectory(Path.Combine(Directory.GetCurrentDirectory(), "Temp", "nsi.xlsx.zip"),
                Path.Combine(Directory.GetCurrentDirectory(), "Temp"), true);

            archive.Dispose();

            File.Delete(Path.Combine(Directory.GetCurrentDirectory(), "Temp", "nsi.xlsx.zip"));


            return Path.Combine(Directory.GetCurrentDirectory(), "Temp", fileName);
        }

    }
    
}
