using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController
    {
        /// <summary>Stand-in for the hidden SQL texts (not in the first commit): returns the key unchanged.</summary>
        private static string GetSql(string key) { return key; }

        /// <summary>Stand-in for the edition's hidden SQL texts: returns the key unchanged.</summary>
        private static string GetSql(string key, string edition) { return key; }

        /// <summary>The grid reply as JSON text (the string actions' Json).</summary>
        private string Json(Model.JsonModel.BootstrapTable table) => JsonConvert.SerializeObject(table);

        private string Json(PostData data) => JsonConvert.SerializeObject(data);
    }
}
