/*
 * One entry of the NSI versions list, with camelCase JSON keys mapped by attribute; PublishDate
 * decides which version is latest.
 */
using System.Text.Json.Serialization;

namespace SELVALOR.Application.DataUpload.Pharma.Models.Nsi;

public class NsiSingleVersion
{
    [JsonPropertyName("id")]
    public int Id { get; set; }

    [JsonPropertyName("version")]
    public string Version { get; set; } = string.Empty;

    [JsonPropertyName("publishDate")]
    public DateTime PublishDate { get; set; }

    [JsonPropertyName("etalon")]
    public bool Etalon { get; set; }
}
