using System.Diagnostics;
using ErrorOr;
using Microsoft.Extensions.DependencyInjection;
using SELVALOR.Application.DataUpload.Pharma;
using SELVALOR.Application.DataUpload.Utils;
using UMKBCoreAPI.Models.DataBase;

namespace DataUpload.Tests;

public class GrlsUploadTests : IDisposable
{
    private const string Oid = "1.2.643.5.1.13.13.99.2.540";
    private readonly string _workDir = Directory.CreateTempSubdirectory().FullName;
    private Process _services;

    public GrlsUploadTests() => Directory.SetCurrentDirectory(_workDir);

    public void Dispose()
    {
        // The third test never starts the services, hence the null checks. Waiting for exit makes
        // sure the process is gone before its data folder is deleted.
        _services?.Kill();
        _services?.WaitForExit();
        Directory.Delete(_workDir, true);
    }

    /// <summary>
    /// Starts the stand-in NSI and UMASP services on a free loopback port, serving the folder nsiData,
    /// and runs the job through the classes as Program joins them.
    /// </summary>
    private async Task<ErrorOr<bool>> AnalyzeGrls(string nsiData, string analysisId)
    {
        // Port 0 lets the system pick a free port, which is read back from the log below.
        var start = new ProcessStartInfo("dotnet", [Path.Combine(AppContext.BaseDirectory, "Services.dll"), "--urls", "http://127.0.0.1:0"])
        {
            RedirectStandardOutput = true,
            Environment = { ["NSI_DATA"] = nsiData }
        };
        _services = Process.Start(start);
        string line;
        // If the process ends before logging its address, ReadLineAsync returns null and the loop
        // throws instead of waiting forever.
        do line = await _services.StandardOutput.ReadLineAsync();
        while (!line.Contains("Now listening on: "));
        var url = line[(line.IndexOf("http"))..];

        Environment.SetEnvironmentVariable("NSI_URL", $"{url}/api/");
        Environment.SetEnvironmentVariable("UMASP_URL", url);
        using var services = SELVALOR.Application.DataUpload.Program.CreateServices();
        return await new GrlsUpload(services.GetRequiredService<IServiceScopeFactory>()).AnalyzeGrls(analysisId);
    }

    private AnalysisData SavedAnalysis(string analysisId) =>
        System.Text.Json.JsonSerializer.Deserialize<AnalysisData>(
            File.ReadAllText(Path.Combine(_workDir, "Analyses", $"{analysisId}.json")));

    [Fact]
    public async Task AnalyzeGrlsSavesTheRowsOfTheVersionPublishedLast()
    {
        var versions = Directory.CreateDirectory(Path.Combine(_workDir, "nsi", Oid)).FullName;
        // the version published last is not the last by name
        File.Copy(Path.Combine(AppContext.BaseDirectory, "nsi", Oid, "5.12.xlsx"), Path.Combine(versions, "5.12.xlsx"));
        File.Copy(Path.Combine(AppContext.BaseDirectory, "old.xlsx"), Path.Combine(versions, "5.13.xlsx"));
        File.SetLastWriteTime(Path.Combine(versions, "5.12.xlsx"), new DateTime(2026, 11, 20));
        File.SetLastWriteTime(Path.Combine(versions, "5.13.xlsx"), new DateTime(2025, 3, 1));

        var result = await AnalyzeGrls(Path.Combine(_workDir, "nsi"), "42");

        Assert.True(result.Value);
        var saved = SavedAnalysis("42");
        Assert.Equal(["Парацетамол", "Ибупрофен", "Амоксициллин", "Метформин", "Аторвастатин"],
            saved.Data.Select(r => r.Values["МНН"]));
        Assert.Equal("Панадол", saved.Data[0].Values["Торговое наименование"]);
        Assert.Equal("500 мг", saved.Data[0].Values["Дозировка"]);
        Assert.Equal("Ирландия", saved.Data[0].Values["Страна"]);
        // GetFiles throws if Temp is missing, so this also requires the folder to remain, emptied.
        Assert.Empty(Directory.GetFiles(Path.Combine(_workDir, "Temp")));
    }

    [Fact]
    public async Task AnalyzeGrlsFailsAndSavesNothingWhenNoVersionIsServed()
    {
        // SaveAnalysisData creates Analyses before writing, so its absence shows nothing was
        // saved.
        var result = await AnalyzeGrls(Directory.CreateDirectory(Path.Combine(_workDir, "nsi")).FullName, "43");

        Assert.Equal(ErrorType.Failure, result.FirstError.Type);
        Assert.False(Directory.Exists(Path.Combine(_workDir, "Analyses")));
    }

    [Fact]
    public async Task FirstPacketStartsAnalysisAnewLaterPacketsAddToIt()
    {
        var utilities = new AnalysisUtilities();
        FieldsUMKB Record(string name) => new() { Values = { ["МНН"] = name } };

        // The second fresh start drops "Старый" and the third call appends to it, leaving two
        // records; the flag argument goes unused.
        await utilities.SaveAnalysisData([Record("Старый")], "7", 4090099, true, true);
        await utilities.SaveAnalysisData([Record("Парацетамол")], "7", 4090099, true, true);
        await utilities.SaveAnalysisData([Record("Ибупрофен")], "7", 4090099, true, false);

        var saved = SavedAnalysis("7");
        Assert.Equal(4090099, saved.SourceId);
        Assert.Equal(["Парацетамол", "Ибупрофен"], saved.Data.Select(r => r.Values["МНН"]));
    }
}
