using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>The phone's incremental base-data download: goods and customers changed since its last download, and hidden customer fields.</summary>
    public partial class UpdateWltDatabase : WebServiceBLL
    {
        public HashObject GetDifDloadInfoByPType_NEW(GetDifDloadInfoByPTypeObject model) { return Ok(Edition(model).GetDifDloadInfoByPType(model)); }
        public HashObject GetDifDloadInfoByBType_NEW(GetDifDloadInfoByBTypeObject model) { return Ok(Edition(model).GetDifDloadInfoByBType(model)); }
        public HashObject GetBTypeHideConfigDetail(GetBTypeHideConfigDetailModel model) { return Ok(Edition(model).GetBTypeHideConfigDetail(model)); }
    }

    public static class UpdateWltDatabaseFactory
    {
        public static UpdateWltDatabase Instance() { return new UpdateWltDatabase(); }
    }
}
