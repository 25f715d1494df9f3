/*
 * Mutable state for translating variant and disorder data into UMKB records. Each maxId counter
 * tracks an id for one target library. The dicti dictionaries map source keys to assigned ids,
 * gene and sequence ids to strings, and keys to reference field lists. Only dictiTypeRS is filled
 * at construction; every other dictionary and counter starts empty or at zero, so their contents
 * come from whatever code populates the instance.
 */
using SELVALOR.Domain.Entities.Genome.OrphanetDisorder;
using UMKBCoreAPI.Models.DataBase;

namespace SELVALOR.Application.DataUpload.Genome.Models;

public class TransSnpToUmkb
{
    public long maxIdMedGen = 0;
    public long maxIdClinVar = 0;
    public long maxIdOMIM = 0;
    public long maxIdOrphanet = 0;
    public long maxIdGeneReviews = 0;
    public long maxIdMONDO = 0;
    public long maxIdICD10 = 0;
    /// <summary>
    /// maxIdUMLS and maxIdOrphonet are uint, matching uint-valued dictionaries such as dictiUMLS,
    /// while the other counters are long.
    /// </summary>
    public uint maxIdUMLS = 0;
    public long maxIdMeSH = 0;
    public long maxIdMedDRA = 0;
    public long maxIdEcvivalent = 0;
    public long maxIdLib_157 = 0;
    public long maxIdLib_152 = 0;
    public long maxIdGARD = 0;
    public uint maxIdOrphonet = 0;

    public Dictionary<string, uint> FreqStudies { get; set; } = [];


    /// <summary>
    /// The six variant type names map to fixed ids. Lookups use the default case-sensitive
    /// comparer, so "snv" or an unlisted type such as "DUP" is not found.
    /// </summary>
    public Dictionary<string, uint> dictiTypeRS { get; set; } = new()
    {
        {"SNV", 294},
        {"INDEL", 299},
        {"DEL", 297},
        {"INS", 298},
        {"MNV", 295},
        {"INSERS", 296}
    };

    public Dictionary<uint, uint> dictiCLNORIGIN { get; set; } = [];

    public Dictionary<uint, uint> dictiCLNSIG { get; set; } = [];

    public Dictionary<string, uint> dictiCLNREVSTAT { get; set; } = [];

    public Dictionary<uint, uint> dictiSSR { get; set; } = [];

    public Dictionary<string, uint> dictiFLAG { get; set; } = [];

    public Dictionary<string, long> dictiMedGen { get; set; } = [];

    public Dictionary<string, long> dictiClinVar { get; set; } = [];

    public Dictionary<string, long> dictiOMIM { get; set; } = [];

    public Dictionary<string, long> dictiOrphanet { get; set; } = [];

    public Dictionary<string, long> dictiGeneReviews { get; set; } = [];

    public Dictionary<string, long> dictiMONDO { get; set; } = [];

    public Dictionary<string, string> dictiLevel { get; set; } = [];

    public Dictionary<string, uint> dictiICD10 { get; set; } = [];

    public Dictionary<string, uint> dictiUMLS { get; set; } = [];

    public Dictionary<string, uint> dictiMeSH { get; set; } = [];

    public Dictionary<string, uint> dictiMedDRA { get; set; } = [];

    /// <summary>
    /// Keyed by uint rather than string, unlike source maps such as dictiOrphanet.
    /// </summary>
    public Dictionary<uint, OrphanetDisorder> dictiOrphanetDisorders { get; set; } = [];

    public Dictionary<string, uint> dictiGARD { get; set; } = [];

    public Dictionary<string, uint> dictiEcvivalent { get; set; } = [];

    public Dictionary<uint, string> dictiGene { get; set; } = [];
    public Dictionary<uint, string> dictiSequence { get; set; } = [];

    public Dictionary<string, List<FieldsBel>> dictiReferences { get; set; } = [];
    public Dictionary<string, uint> dictiOrphanetGene { get; set; } = [];
}
