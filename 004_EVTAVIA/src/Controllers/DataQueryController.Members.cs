using Model;

namespace EVTAVIA.Controllers
{
    // Members of DataQueryController that its part files use and none declares.
    public partial class DataQueryController
    {
        /// <summary>Makes the report's page hold every record (the export takes them all).</summary>
        protected void SetDefaultPageRecordCount(Web_Query.GetWltDataBoardByDeliveryReportModel data, int count) { data.PageSize = count; }
        protected void SetDefaultPageRecordCount(Web_Query.GetWltDataBoardByDispatchReportModel data, int count) { data.PageSize = count; }

        /// <summary>The value as JSON text.</summary>
        protected string JsonResult(object value) { return Newtonsoft.Json.JsonConvert.SerializeObject(value); }
    }
}
