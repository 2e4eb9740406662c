using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class GetOneBossReport
    {
        /// <summary>The boss dashboard's one-page report.</summary>
        public HashObject GetBossReport_NEW(GetBossOneReport model) { return Ok(Edition(model).GetBossReport_NEW(model)); }
    }
}
