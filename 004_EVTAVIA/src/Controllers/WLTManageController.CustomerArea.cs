/*
 * Reads a JSON file from App_Data, builds one SQL batch from its contents and runs that batch
 * against a connection chosen by the current user's id. For each element of one array in the file,
 * SerialNumber.CompareSN compares the user's serial number with a value from the element to choose
 * between two statement forms. A third statement is then added for every element. The customer key
 * in each statement comes from graspBaseData.GetModel, and the timestamp is taken when the batch
 * is built. The action returns one of two JSON messages depending on whether the batch reports
 * affected rows, or the exception message if anything fails.
 */
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Http.WebHost;
using System.Web.Mvc;
using System.Web.Routing;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 物流通数据管理（一些SQL语句也是加密的）
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 设置客户所属区域
        /// echo 文件在：\App_Data\Temp\CustomerArea.txt 文件里面的数据
        /// </summary>
        public ActionResult SetCustomeresArea()
        {
            try
            {
                // The relative path is mapped to a physical path under the site; a missing file
                // throws and is handled by the catch below.
                var json = System.IO.File.OpenText(Server.MapPath("/App_Data/Temp/CustomerArea.txt")).ReadToEnd();

                var jsonObject = JsonConvert.DeserializeObject<JObject>(json);

                // Single quotes are doubled so the value can sit inside a quoted SQL string
                // literal.
                var sipd = jsonObject[Secret.secretCB(211691)].ToString().Replace("'", "''");

                StringBuilder builder = new StringBuilder();

                foreach (var item in jsonObject[Secret.secretCB(211543)])
                {
                    // A result above zero picks the first statement form; zero or below picks the
                    // second.
                    if (SerialNumber.CompareSN(User.SerialNumber, item[Secret.secretCB(221296)].ToString(), User.USER_ID) > 0)
                    {
                        builder.AppendLine(string.Concat(new string[]
                        {
                            Secret.secretCB(686995),
                            sipd,
                            Secret.secretCB(278331),
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            Secret.secretCB(686498),
                            graspBaseData.GetModel(User.USER_ID, User.SerialNumber, GraspBaseDataEnum.客户, item[Secret.secretCB(221296)].ToString()).ToString(),
                            Secret.secretCB(115871)
                        }));
                    }
                    else
                    {
                        builder.AppendLine(string.Concat(new string[]
                        {
                            Secret.secretCB(687084),
                            sipd,
                            Secret.secretCB(119141),
                            graspBaseData.GetModel(User.USER_ID, User.SerialNumber, GraspBaseDataEnum.客户, item[Secret.secretCB(221296)].ToString()).ToString(),
                            Secret.secretCB(119141),
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            Secret.secretCB(265772)
                        }));
                    }

                    // Added for every element, whichever branch ran above; the customer value
                    // fills {0} and the current time fills {1}.
                    builder.AppendLine(string.Format(Secret.secretCB(687258), graspBaseData.GetModel(User.USER_ID, User.SerialNumber, GraspBaseDataEnum.客户, item[Secret.secretCB(221296)].ToString()), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                }
               
                // The connection string is a format template filled with the user id, and the
                // whole batch is sent in one call.
                if (DbHelperSQL.ExecuteSql(string.Format(DbHelperSQL.MySqlConnectionString, User.USER_ID), builder.ToString()) > 0)
                {
                    return Json(this, Secret.secretCB(31324));
                }

                return Json(this,Secret.secretCB(31337));
            }
            catch (Exception ex)
            {
                // A failure while reading, parsing or executing returns its message as the JSON
                // result.
                return Json(this,ex.Message);
            }
        }
    }
}
