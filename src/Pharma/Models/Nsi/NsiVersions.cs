/*
 * Wraps the NSI versions response; List stays empty when the key is absent.
 */
using System.Text.Json.Serialization;

namespace SELVALOR.Application.DataUpload.Pharma.Models.Nsi;

public class NsiVersions
{
    [JsonPropertyName("total")]
    public uint Total { get; set; }

    [JsonPropertyName("list")]
    public List<NsiSingleVersion> List { get; set; } = [];
}
