using SELVALOR.Application.DataUpload.Utils;
using UMKBCoreAPI.Models.DataBase;

namespace DataUpload.Tests;

public class GrlsUploadTests : IDisposable
{
    private readonly string _workDir = Directory.CreateTempSubdirectory().FullName;

    public GrlsUploadTests() => Directory.SetCurrentDirectory(_workDir);

    public void Dispose() => Directory.Delete(_workDir, true);

    private AnalysisData SavedAnalysis(string analysisId) =>
        System.Text.Json.JsonSerializer.Deserialize<AnalysisData>(
            File.ReadAllText(Path.Combine(_workDir, "Analyses", $"{analysisId}.json")));

    [Fact]
    public async Task FirstPacketStartsAnalysisAnewLaterPacketsAddToIt()
    {
        var utilities = new AnalysisUtilities();
        FieldsUMKB Record(string name) => new() { Values = { ["МНН"] = name } };

        await utilities.SaveAnalysisData([Record("Старый")], "7", 4090099, true, true);
        await utilities.SaveAnalysisData([Record("Парацетамол")], "7", 4090099, true, true);
        await utilities.SaveAnalysisData([Record("Ибупрофен")], "7", 4090099, true, false);

        var saved = SavedAnalysis("7");
        Assert.Equal(4090099, saved.SourceId);
        Assert.Equal(["Парацетамол", "Ибупрофен"], saved.Data.Select(r => r.Values["МНН"]));
    }
}
