using System;

namespace SELVALOR.Application.DataUpload.Genome.Enums
{
    [Flags]
    public enum EClnorigin
    {
        /// <summary>
        /// Zero has no bits set, so HasFlag(Unknown) is always true; test for it by equality.
        /// </summary>
        Unknown = 0,
        Germline = 1 << 0, //0x1 описывает геномы, унаследованные от родителей
        Somatic = 1 << 1, //0x2 описывает геномы, приобретенные во время жизни

        Inherited = 1 << 2,
        Paternal = 1 << 3,
        Maternal = 1 << 4,
        DeNovo = 1 << 5,
        Biparental = 1 << 6,
        Uniparental = 1 << 7,
        NotTested = 1 << 8,
        TestedInconclusive = 1 << 9,

        Other = 1 << 30,
       
    }
}
