/*
 * Commits each element of a JSON array posted as "data" through an edition handler picked by the
 * site code, and returns every element's outcome as one text string.
 */
using System.Web;
using System.Web.Mvc;
using System.Data.SqlClient;
using DBUtility;
using System.IO;
using Quartz;
using System.Net.Http;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

using NPOI.HSSF.Util;
using NPOI.HPSF;

using NPOI.SS.UserModel;
using System.Security.Cryptography;

using Newtonsoft.Json;

using BLL;

using DBUtility.WEBEditionName;

using Model;
using ICSharpCode.SharpZipLib.Zip;

 namespace  EVTAVIA.Controllers {
public
partial class  WLTManageController:BaseController {
    public ActionResult BatchCommit() {
        dynamic json =  JsonConvert.DeserializeObject(Request["data"]);
        
        string result = "";
        
        for (int i = 0; i < json.Count; i++) {
            BaseWEBEditionName edition = WEBEditionNameFactory.Create(WebCode);
            // Appends "ID:outcome;" per element, so IDs 5 and 7 yield "5:a;7:b;".
            result += json[i]["ID"] + ":" + edition.BatchCommit(json[i], UserID, UserName, WebCode) + ";";
        }
        // An empty array returns an empty string.
        return Content(result);
    }
}
}
