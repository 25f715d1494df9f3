// Stand-in for the maker's UMKBCoreAPI client library (the UMKB knowledge base's models and client):
// only the members that src/ calls. The knowledge-base server is not rebuilt.
using UMKBCoreAPI.Models.Api.Requests.Umkb;
using UMKBCoreAPI.Models.DataBase;

namespace UMKBCoreAPI.Models
{
    public record UmkbId(uint Lib, ulong Id);
}

namespace UMKBCoreAPI.Models.DataBase
{
    public class FieldsBel;

    public class FieldsNames;

    public class FieldsValue;

    public class FieldsUMKB
    {
        public string Confirmed { get; set; }

        /// <summary>
        /// Значения записи: имя колонки - текст
        /// </summary>
        public Dictionary<string, string> Values { get; set; } = [];
    }
}

namespace UMKBCoreAPI.Models.Api.Requests.Shared
{
    public class Permit
    {
        public string key { get; set; }
    }
}

namespace UMKBCoreAPI.Models.Api.Requests.Umkb
{
    public class RequestKeyLibIds
    {
        public List<ulong> LongIds { get; set; } = [];
        public HashSet<string> SelectField { get; set; } = [];
    }
}

namespace UMKBCoreAPI.Interfaces
{
    public interface IUmkbApiInterface
    {
        UmkbAsync UmkbAsync { get; }
    }

    /// <summary>
    /// Plain stand-in for the knowledge-base client: no server behind it, every look-up answers empty.
    /// </summary>
    public class UmkbApi : IUmkbApiInterface
    {
        public UmkbAsync UmkbAsync { get; } = new();
    }

    public class UmkbAsync
    {
        public Task<List<FieldsUMKB>> GetVarcharDB(RequestKeyLibIds request) => Task.FromResult(new List<FieldsUMKB>());
    }
}
