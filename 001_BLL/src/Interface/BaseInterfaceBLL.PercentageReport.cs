using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class BaseInterfaceBLL
    {
        /// <summary>The salesman percentage report under the web service's name.</summary>
        public HashObject GetPercentageReport(GetPercentageReportInputDto model) { return GetWorkerPercentageReport(model); }
    }
}
