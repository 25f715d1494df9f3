using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;

namespace SELVALOR.Application.DataUpload.Utils;

public class AnalysisData
{
    public long SourceId { get; set; }
    public List<FieldsUMKB> Data { get; set; } = [];
}

public class AnalysisUtilities
{
    private static readonly JsonSerializerOptions JsonOptions =
        new() { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All), WriteIndented = true };

    /// <summary>
    /// Сохраняет записи анализа в Analyses/{analysisId}.json; newAnalysis - начать анализ заново, иначе добавить к нему.
    /// Значение flag из вызывающего кода не раскрыто и не используется.
    /// </summary>
    public async Task SaveAnalysisData(List<FieldsUMKB> data, string analysisId, long sourceId, bool flag, bool newAnalysis)
    {
        // Relative to the current directory at call time, so whoever sets it decides where
        // Analyses/ lands.
        var path = Path.Combine(Directory.GetCurrentDirectory(), "Analyses", $"{analysisId}.json");
        Directory.CreateDirectory(Path.GetDirectoryName(path));

        // Appending needs the file already there, or the read throws; a new analysis overwrites
        // earlier records.
        var analysis = newAnalysis
            ? new AnalysisData { SourceId = sourceId }
            : JsonSerializer.Deserialize<AnalysisData>(await File.ReadAllTextAsync(path));
        analysis.Data.AddRange(data);

        await File.WriteAllTextAsync(path, JsonSerializer.Serialize(analysis, JsonOptions));
    }
}
