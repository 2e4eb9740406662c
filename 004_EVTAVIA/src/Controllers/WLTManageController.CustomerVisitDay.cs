/*
 * Reads a JSON payload from the PostData request field and builds one SQL batch for the
 * CustomerVisitDay table. Each listed customer gets an update statement if its visit count lookup
 * is above zero, and an insert statement otherwise. The batch runs once, and the response reports
 * success, failure or the exception message.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Data;
using DBUtility;
using BLL;
using DBUtility.WEBEditionName;
using Newtonsoft.Json;
using static EVTAVIA.Common;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 设置客户回访时间接口
        /// </summary>
        /// <returns></returns>
        public ActionResult SetCustomerVisitDay()
        {
            try
            {
                dynamic dynJObj = JsonConvert.DeserializeObject(Request["PostData"]);
                // Single quotes are doubled so the value can sit inside a quoted SQL literal;
                // O'Neil becomes O''Neil.
                string sVisitDay = dynJObj["VisitDay"].ToString().Replace("'", "''");
                StringBuilder sbSql = new StringBuilder();
                // Each entry must carry CustomerKeyID. An empty list leaves the batch empty.
                foreach (var r in dynJObj["CustomerList"])
                {
                    BaseWEBEditionName oPer = WEBEditionNameFactory.Create(this.EditionName);
                    if (oPer.GetCustomerVisitCount(r["CustomerKeyID"].ToString(), this.DBName) > 0)
                    {
                        //已存在则更新
                        sbSql.Append("update CustomerVisitDay set VisitDay='" + sVisitDay + "',UpdateTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where CustomerKeyID='" + QuoteSqlLiteral(graspBaseData.GetFieldValue(this.DBName, this.EditionName, GraspBaseDataEnum.UPDATE, r["CustomerKeyID"].ToString())) + "';");
                    }
                    else
                    {
                        //不存在则新增
                        sbSql.Append("insert into CustomerVisitDay(VisitDay,CustomerKeyID,CreateTime) values('" + sVisitDay + "','" + QuoteSqlLiteral(graspBaseData.GetFieldValue(this.DBName, this.EditionName, GraspBaseDataEnum.INSERT, r["CustomerKeyID"].ToString())) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');");
                    }
                }

                //写入DB
                if (DbHelperFactory.GetInstance().GetDbHelper(this.DBName).ExecuteSql(sbSql.ToString()) > 0)
                {
                    return Content("成功");
                }
                // Reached when the batch reports zero affected rows.
                return Content("失败");
            }
            catch (Exception ex)
            {
                // Any error, such as a missing JSON field, returns its message as the response
                // body.
                return Content(ex.Message);
            }
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string before quotes are doubled.
        /// </summary>
        private static string QuoteSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
