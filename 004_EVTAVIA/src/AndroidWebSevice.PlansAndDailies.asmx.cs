/*
 * Exposes web service methods that take a JSON string, deserialize it with Newtonsoft.Json into a
 * request object, check its token with ValidateToken and then hand the work to BLL.Interface
 * classes. The add methods copy request fields into a model, set Date and AddDate to the current
 * time and Authority to 0, and return "1000" when the business layer reports a positive count or
 * "1001" otherwise. The get methods first run the P_Plan_confine procedure to obtain a where
 * clause, optionally extend it with textbook filters, and return the serialized list. Every method
 * returns a JSON-serialized refusal message when ValidateToken returns true.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DBUtility;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// 添加日志
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "添加日志")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]//使用脚本调用方式
        public string AddPlan(string BelratorValue)
        {
            // A malformed BelratorValue makes DeserializeObject throw. The conversions below read
            // the nested plan object, and Convert.ToInt32 turns a null field into 0 but throws on
            // text that is not a number.
            Model.JsonClass.AddPlanRootObject con = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.AddPlanRootObject>(BelratorValue);

            BLL.Interface.Plan bll = new BLL.Interface.Plan();
            Model.Plan model = new Model.Plan();
            model.UserID = Convert.ToInt32(con.plan.Userid);
            model.FileID = Convert.ToInt32(con.plan.Fileid);
            model.Planname = Convert.ToString(con.plan.Planname);
            model.Content = Convert.ToString(con.plan.Content);
            model.Remark = Convert.ToString(con.plan.Remark);
            model.Smallid = Convert.ToInt32(con.plan.Smallid);
            model.Username = Convert.ToString(con.plan.Username);
            model.Date = DateTime.Now;
            model.AddDate = DateTime.Now;
            model.Authority = 0;
            model.UpId = Convert.ToInt32(con.plan.UpId);

            // A true result from ValidateToken means the token is rejected. The refusal text is
            // passed through SerializeObject, so it arrives wrapped in double quotes, unlike the
            // bare "1000" and "1001" codes. The model fields above are already converted by this
            // point, so a bad numeric field fails before the token is checked.
            if (ValidateToken(con.plan.Token) == true)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject("异常：无权限");
            }
            // Only when UpId equals 32124 is X_InsertPlace called to record a notification. The
            // plan insert below runs whatever that call returns.
            if (Convert.ToInt32(con.plan.UpId) == 32124)
            {
                //经理审批时间通知
                BLL.Interface.SubmitBill SU = new BLL.Interface.SubmitBill();
                bool IsSucess = SU.X_InsertPlace(5, "正式", Convert.ToString(con.plan.Userid), Convert.ToString(con.plan.UpId), 32125, "系统", true, "");
            }
            string BCheck = string.Empty;
            // The target database is taken from con.DbName in the request. A count of 1 or more
            // gives "1000", and 0 or less gives "1001".
            int result = bll.Add(con.DbName, model);
            return result > 0 ? "1000" : "1001";

        }
        /// <summary>
        /// 添加计划
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "添加计划")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]//使用脚本调用方式
        public string AddDaily(string BelratorValue)
        {
            // Follows the same steps as AddPlan, using the daily object. It adds partner, region,
            // industry, contract and questionnaire fields and converts isPoll to int, and it makes
            // no notification call.
            Model.JsonClass.AddDailyRootObject con = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.AddDailyRootObject>(BelratorValue);
            var sqlserver = new DbHelperSQL();
            BLL.Interface.Daily dll = new BLL.Interface.Daily();
            Model.Daily model = new Model.Daily();
            model.UserID = Convert.ToInt32(con.daily.Userid);
            model.FileID = Convert.ToInt32(con.daily.Fileid);
            model.Title = Convert.ToString(con.daily.Title);
            model.ProductClass = Convert.ToString(con.daily.Productclass);
            model.Content = Convert.ToString(con.daily.Content);
            model.Remark = Convert.ToString(con.daily.Remark);
            model.Smallid = Convert.ToInt32(con.daily.Smallid);
            model.UpId = Convert.ToInt32(con.daily.UpId);
            model.Username = Convert.ToString(con.daily.Username);
            model.Date = DateTime.Now;
            model.AddDate = DateTime.Now;
            model.Authority = 0;
            model.isPoll = Convert.ToInt32(con.daily.isPoll);
            model.PartnerName = Convert.ToString(con.daily.PartnerName);
            model.Region = Convert.ToString(con.daily.Region);
            model.Industry = Convert.ToString(con.daily.Industry);
            model.Contract = Convert.ToString(con.daily.Contract);
            model.Questionnaire = Convert.ToString(con.daily.Questionnaire);
            model.Partnercontact = Convert.ToString(con.daily.Partnercontact);

            if (ValidateToken(con.daily.Token) == true)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject("异常：无权限");
            }
            string BCheck = string.Empty;
            // The result codes match AddPlan: a positive count from Daily.Add gives "1000",
            // anything else gives "1001".
            int result = dll.Add(con.DbName, model);
            return result > 0 ? "1000" : "1001";
        }
        ///<summary>
        /// 获取日志
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]//使用脚本调用方式
        [WebMethod(Description = "获取日志")]
        public string GetPlan(string BelratorValue)
        {
            Model.JsonClass.GetPlanRootObject con = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.GetPlanRootObject>(BelratorValue);

            var sqlserver = new DbHelperSQL();
            BLL.Interface.Plan dll = new BLL.Interface.Plan();

            string where = string.Empty;
            if (ValidateToken(con.plan.Token) == true)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject("异常：无权限");
            }
            else {
                // The procedure is called with the login name, Fileid, a fixed page number of 1
                // and an empty Content. The "sql" column of the first row of its first table
                // becomes the where clause, so an empty result set throws at Rows[0].
                var parms = new[]{
                                new SqlParameter("@userName", con.plan.Loginname),
                                new SqlParameter("@Fileid", con.plan.Fileid),
                                new SqlParameter("@pageNum", 1),
                                new SqlParameter("@Content",""),
                                        };
                //权限读取
                where = sqlserver.RunProcedure("P_Plan_confine", parms, "ds").Tables[0].Rows[0]["sql"].ToString();
                //手动拼接课程
                if (!string.IsNullOrEmpty(con.plan.Userkc))
                {
                    where = where + " and " + "(textbook like N'%" + con.plan.Userkc.Replace("'", "''") + "%' )";
                }
                // Each optional course filter is appended with single quotes doubled. For example,
                // Userkc "Math" adds " and (textbook like N'%Math%' )", and a value a'b becomes
                // N'%a''b%'. Userkc2 does the same against textbook2, and when both are given,
                // both must match.
                if (!string.IsNullOrEmpty(con.plan.Userkc2))
                {
                    where = where + " and " + "(textbook2 like N'%" + con.plan.Userkc2.Replace("'", "''") + "%' )";
                }
                // The combined where clause goes to Plan.GetList against con.DbName, and the
                // returned list is serialized to JSON.
                return Newtonsoft.Json.JsonConvert.SerializeObject(dll.GetList(con.DbName, where));
            }

        }
        /// <summary>
        /// 获取计划
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]//使用脚本调用方式
        [WebMethod(Description = "获取计划")]
        public string GetDaily(string BelratorValue)
        {
            // Reuses GetPlanRootObject and reads its plan member. It runs the same P_Plan_confine
            // procedure and the same textbook filters as GetPlan; only the business class differs,
            // Daily instead of Plan.
            Model.JsonClass.GetPlanRootObject con = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.GetPlanRootObject>(BelratorValue);
            BLL.Interface.Daily dll = new BLL.Interface.Daily();
            string where = string.Empty;

            if (ValidateToken(con.plan.Token) == true)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject("异常：无权限");
            }
            else
            {
                var sqlserver = new DbHelperSQL();
                var parms = new[]{
                                new SqlParameter("@userName", con.plan.Loginname),
                                new SqlParameter("@Fileid", con.plan.Fileid),
                                new SqlParameter("@pageNum", 1),
                                new SqlParameter("@Content",""),
                                        };
                //权限读取
                where = sqlserver.RunProcedure("P_Plan_confine", parms, "ds").Tables[0].Rows[0]["sql"].ToString();
                //手动拼接课程
                if (!string.IsNullOrEmpty(con.plan.Userkc))
                {
                    where = where + " and " + "(textbook like N'%" + con.plan.Userkc.Replace("'", "''") + "%' )";
                }
                if (!string.IsNullOrEmpty(con.plan.Userkc2))
                {
                    where = where + " and " + "(textbook2 like N'%" + con.plan.Userkc2.Replace("'", "''") + "%' )";
                }
                // The where clause is applied through Daily.GetList against the database named in
                // con.DbName.
                return Newtonsoft.Json.JsonConvert.SerializeObject(dll.GetList(con.DbName, where));
            }

        }

        /// <summary>
        /// The token is read from the mjname member. The whole deserialized request, not selected
        /// fields, is passed to TodayData.GetAList, and that result is returned as JSON.
        /// </summary>
        [WebMethod(Description = "今日在线报表--经营报表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]//使用脚本调用方式
        public string TodayDataa(string BelratorValue)
        {
            Model.JsonClass.TodayDataaRootObject con = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.TodayDataaRootObject>(BelratorValue);
            if (ValidateToken(con.mjname.Token) == true)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject("异常：无权限");
            }



            BLL.Interface.TodayData bll = new BLL.Interface.TodayData();
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetAList(con));
        }


        /// <summary>
        /// Builds a hexadecimal id by subtracting a product of a fresh Guid's bytes from the
        /// current tick count.
        /// </summary>
        private string GenerateId()
        {
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray())
            {
                // Each of the 16 bytes contributes a factor from 1 to 256, so a zero byte leaves i
                // unchanged. The product of 16 such factors exceeds the long range, and in the
                // default unchecked context it wraps instead of throwing.
                i *= (b + 1);
            }
            // The {0:x} format prints lowercase hex without padding. If the wrapped i is larger
            // than Ticks, the difference is negative and prints as its 16-digit two's complement
            // form.
            return string.Format("{0:x}", DateTime.Now.Ticks - i);
        }
    }
}
