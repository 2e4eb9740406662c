using System.Configuration;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class WltZenmefenWebController
    {
        /// <summary>The database of the platform's WeChat robot (appSettings "WLTWebRobot"); "" when none is set.</summary>
        protected string WLTWebRobot { get { return GetWLTWebRobot(""); } }

        protected string GetWLTWebRobot(string defaultValue) { return ConfigurationManager.AppSettings["WLTWebRobot"] ?? defaultValue; }

        /// <summary>The platform's registration type (T_REGISTERINFO.mactype).</summary>
        protected string ConfigZENMEFEN { get { return "ZENMEFEN"; } }

        /// <summary>The WeChat account the settings are for: the signed-in user's.</summary>
        protected string CurrentWechatAccount { get { return UserName; } }

        /// <summary>The name of the page's account-set database.</summary>
        protected string ConnectionName { get { return DBName; } }

        /// <summary>The customer-ordering platform's address (appSettings wltkhtzcurl1/2).</summary>
        protected string getWebURLInfo() { return DBUtility.WLTPubClass.GetUrl(DBUtility.WLTPubClass.wltkhtzcurl1, DBUtility.WLTPubClass.wltkhtzcurl2); }

        /// <summary>Sends the message (JSON) to the registration server's method of that code; its reply.</summary>
        protected RalmevelZenmefenWebController.ResultCode ConvertWLTMessage(string code, string message)
        {
            return JsonConvert.DeserializeObject<RalmevelZenmefenWebController.ResultCode>(HttpHelp.HttpPost(addresszc + "/" + code, message));
        }
    }
}
