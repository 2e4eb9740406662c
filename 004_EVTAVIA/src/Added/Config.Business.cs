using System.Configuration;
using System.Data;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace EVTAVIA
{
    // Settings and reply helpers of the system pages (RALMEVELManageController 18).

    /// <summary>The site's settings (appSettings, else connectionStrings of that name).</summary>
    public class AppConfig
    {
        public static string GetAppConfigValue(string key)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[key];
            return ConfigurationManager.AppSettings[key] ?? (setting == null ? null : setting.ConnectionString);
        }

        /// <summary>The cost method number of the moving-average method (appSettings "CostingMethodMovingAverageMethod", 0 when unset).</summary>
        public int CostingMethodMovingAverageMethod
        {
            get { int n; return int.TryParse(ConfigurationManager.AppSettings["CostingMethodMovingAverageMethod"], out n) ? n : 0; }
        }
    }

    public class CommHelper
    {
        /// <summary>The calling controller's class name (the log name of its connections).</summary>
        public string GetCallClassName(Controller controller) { return controller.GetType().Name; }
    }

    public class CommHelperOA
    {
        public string ResToJson(object value) { return JsonConvert.SerializeObject(value); }
        public string ResToJson(DataTable table, int total) { return JsonConvert.SerializeObject(new { total, rows = table }); }
    }

    /// <summary>The phone app's latest version and its download address (appSettings "AppVersion", "AppVersionUrl").</summary>
    public class RALMEVELMenu
    {
        public string selectappVersionurl()
        {
            return JsonConvert.SerializeObject(new { version = ConfigurationManager.AppSettings["AppVersion"], url = ConfigurationManager.AppSettings["AppVersionUrl"] });
        }
    }

    /// <summary>Whom a commission rule applies to.</summary>
    public enum PercentageDataTypeEnum { Employee = 1, Department = 2 }
}
