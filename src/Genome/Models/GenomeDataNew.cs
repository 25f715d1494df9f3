/*
 * Shared models and constants for the genome upload: a paged holder for analyzed field lists, and
 * a static set of library and source identifiers kept as strings.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UMKBCoreAPI.Models;
using UMKBCoreAPI.Models.Api.Requests.Shared;
using UMKBCoreAPI.Models.DataBase;

namespace SELVALOR.Application.DataUpload.Genome.Models;

public class AnalyzedPagedFields
{
    public Dictionary<string, List<FieldsUMKB>> AnalyzedData { get; set; }
    public uint TotalPages { get; set; }
}

public static class Consts
{
    public static readonly UmkbId CLNORIGIN = new(153, 422);
    public static readonly string SourceNCBI = "1892";
    public static readonly string SourceORDO = "2067";
    public static readonly string LibICD10 = "61";
    public static readonly string LibOMIM = "178";
    public static readonly string LibUMLS = "185";
    public static readonly string LibMeSH = "186";
    public static readonly string LibGARD = "187";
    public static readonly string LibMedDRA = "174";
    public static readonly string LibOrphanet = "181";
    public static readonly string LibEquivalent = "79";
    public static readonly string LevelEquivalent = "1000";

    /// <summary>
    /// Maps external reference source names to library ids. Keys are case-sensitive, so "icd-10"
    /// finds nothing, and Orphanet and the equivalent library have no entry here.
    /// </summary>
    public static readonly Dictionary<string, string> SourceLibs = new()
    {
        { "OMIM", LibOMIM }, { "ICD-10", LibICD10 }, { "UMLS", LibUMLS }, { "MeSH", LibMeSH }, { "GARD", LibGARD },
        { "MedDRA", LibMedDRA }
    };
}
