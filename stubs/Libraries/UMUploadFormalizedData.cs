// Stand-in for the maker's UMUploadFormalizedData library: the modeling service's answer.
using UMAScriptParse.Models.Response.UMUFD;

namespace UMUploadFormalizedData.Model.Models.Responses
{
    public class ResponseGetModelingFieldsTablesExtended
    {
        public List<ResponseGetModelingFields> Results { get; set; } = [];
    }
}
