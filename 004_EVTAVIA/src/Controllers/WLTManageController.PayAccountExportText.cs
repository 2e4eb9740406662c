/*
 * Wraps the pay-account export so callers receive a string: the export runs with the given
 * filters, and the method returns text looked up from StringTable.
 */
using System.Web.Http;
using System.Net.Http;
using System.Web.UI;
using System.Net.Http.Formatting;
using LitJson;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using static EVTAVIA.Common;
using NPOI.XSSF.UserModel;
using Model;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;
using System.Web.Mvc;
using Singletons;
namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController {
        public string ExportPayAccountData1(string Business_ID, string Date, string TradeBillID, string Pay_Type, string Status, string BusinessName, string TypeName, string StatusName) {
            // All eight filter and display-name arguments are forwarded unchanged and in the same
            // order.
            FileResult file = ExportPayAccountData(Business_ID, Date, TradeBillID, Pay_Type, Status, BusinessName, TypeName, StatusName);

            // The returned text comes from StringTable's lookup for this number, not from the
            // export's file result.
            return StringTable.c8011d9e4618abc1f0a0157b0048a1ca1(889569);
        }
    }
}
