using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;

namespace BLL.Interface
{
    public partial class Plan
    {
        /// <summary>The rows of a plan list as plan entries.</summary>
        private static List<Model.Plan> DataTableToList(DataTable dt) { return JsonConvert.DeserializeObject<List<Model.Plan>>(JsonConvert.SerializeObject(dt)); }
    }

    public partial class Daily
    {
        /// <summary>The rows of a daily-report list as daily entries.</summary>
        private static List<Model.Daily> DataTableToList(DataTable dt) { return JsonConvert.DeserializeObject<List<Model.Daily>>(JsonConvert.SerializeObject(dt)); }
    }
}
