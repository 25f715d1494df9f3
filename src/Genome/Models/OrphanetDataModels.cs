/*
 * Classes that mirror the nested layout of an Orphanet disorder export read as JSON.
 * OrphanetProductJson holds JDBOR items, each JDBOR holds disorder lists, and each disorder list
 * holds Disorder records with names, synonyms, external references, flags, types and summary text
 * sections. Nearly every level is a list, so readers walk a list at each step. No attributes
 * rename the properties, so lower-case members such as lang, label and id bind to keys spelled
 * that way.
 */
namespace SELVALOR.Application.DataUpload.Genome.Models;

public class OrphanetProductJson
{
    public List<JDBOR> JDBOR { get; set; }
}

public class JDBOR
{
    public List<DisorderList> DisorderList { get; set; }
}

public class DisorderList
{
    public List<Disorder> Disorder { get; set; }
}

public class Disorder
{
    /// <summary>
    /// Collections initialized to empty lists here stay non-null when the input omits them.
    /// ExternalReferenceList has no initializer and can be null, so check it before iterating.
    /// </summary>
    public string OrphaCode { get; set; } = string.Empty;
    public List<Name> Name { get; set; } = [];
    public List<ExternalReferenceList> ExternalReferenceList { get; set; }
    public List<SynonymList> SynonymList { get; set; } = [];
    public List<DisorderFlagList> DisorderFlagList { get; set; } = [];
    public List<DisorderType> DisorderType { get; set; } = [];
    public List<SummaryInformationList> SummaryInformationList { get; set; } = [];
}

public class Name
{
    public string lang { get; set; }
    public string label { get; set; }
}

public class SynonymList
{
    public List<Synonym> Synonym { get; set; } = [];
}

public class Synonym
{
    public string lang { get; set; }
    public string label { get; set; }
}

public class DisorderType
{
    public string id { get; set; }
    public List<Name> Name { get; set; }
}

public class ExternalReferenceList
{
    /// <summary>
    /// The count arrives as a string, defaulting to an empty string, so it must be parsed before
    /// any numeric use.
    /// </summary>
    public string count { get; set; } = string.Empty;
    public List<ExternalReference> ExternalReference { get; set; }
}

public class ExternalReference
{
    public string id { get; set; } = string.Empty;
    public string Source { get; set; }
    public string Reference { get; set; }
    public List<DisorderMapping> DisorderMappingValidationStatus { get; set; }
}

public class DisorderMapping
{
    public List<Name> Name { get; set; }
}

public class SummaryInformationList
{
    public List<SummaryInformation> SummaryInformation { get; set; } = [];
}

public class SummaryInformation
{
    public List<TextSectionList> TextSectionList { get; set; } = [];
}

public class TextSectionList
{
    public List<TextSection> TextSection { get; set; } = [];
}

public class TextSection
{
    public string lang { get; set; }
    public string Contents { get; set; }
    public List<TextSectionType> TextSectionType { get; set; } = [];
}

public class TextSectionType
{
    public string id { get; set; }
    public List<Name> Name { get; set; }
}

public class DisorderFlagList
{
    public List<DisorderFlag> DisorderFlag { get; set; } = [];
}

public class DisorderFlag
{
    public string Label { get; set; } = string.Empty;
}
