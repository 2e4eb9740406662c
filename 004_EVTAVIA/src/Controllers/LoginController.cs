/*
 * Handles sign-in for mobile and WeChat clients, sign-out, and the login page. GetLoginValidate
 * reads OpenID, Username and Password from the request and first runs a licence check against
 * RALMEVEL_ServerZhLimit. It then looks for a token that passes the timestamp check in
 * RALMEVEL_USERTOKEN or, if the user has no rows there, in RALMEVEL_WXTOKENS, and replies with a
 * short numeric status string. On success FormsAuthen issues a forms-authentication cookie whose
 * user data packs account fields separated by "$". Cancellation expires that cookie, and FilterVal
 * rewrites token strings before they are passed on to queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Data;
using Newtonsoft.Json;
using DBUtility;
using Model;
using Model.RalmevelSystemData;
using DBUtility.webChat;
using System.Xml.XPath;
using System.Net.Http;

namespace EVTAVIA.Controllers
{
    public class LoginController : Controller
    {
        public String username = "";
        public String ZtText = "";

        public String DBName = "";
        public String ZtCode = "";

        public String connectionKey = "";

        /// <summary>
        /// Shared helper for this controller instance, used for the licence rows, client lookup,
        /// app password check, user check and account-set list.
        /// </summary>
        private DBUtility.PhoneInterface.TestZT TZ = new DBUtility.PhoneInterface.TestZT();

        //
        // GET: /Login/

        #region 手机端登录验证
        public ActionResult GetLoginValidate()
        {
            // Status strings returned: "1" success, "2002" no OpenID, "2003" licence refused,
            // "2000" every other failure. A missing request key makes ToString throw, and the
            // catch turns that into "2000".
            try
            {
                if (this.Request["OpenID"].ToString() != "")
                {
                }
                else
                {
                    return this.Content("2002");
                }

                #region 验证服务器账号和密码
                if (this.Request["Username"].ToString() != "")//软件授权验证
                {
                    DataTable dzh = TZ.ResPWdDate();
                    string strpwd = "";
                    foreach (DataRow dr in dzh.Rows)
                    {
                        if (dr["DBName"].ToString().Equals("RALMEVEL_ServerZhLimit"))
                        {
                            strpwd = FilterVal(dr["Permissions"].ToString());
                            break;
                        }
                    }

                    // The count is read from the first row, so a zero count sends the request into
                    // the permission check below.
                    DataTable dstokens = ConnectSql.GetTab("select count(*) ecds from RALMEVEL_ServerZhLimit where Username =DBName or left(Permissions,len(HashCode))=HashCode", strpwd);
                    if (Convert.ToInt32(dstokens.Rows[0]["ecds"]) <= 0)
                    {
                        // Refuses with "2003" when the client lacks the RALMEVEL_SK permission, or
                        // when it has it but AppPwdDate returns a non-empty string. An empty
                        // result falls through to the token checks.
                        if (ConnectSql.IsUserHasPermit(TZ.ResClient(Request).ToLower(), "RALMEVEL_SK"))
                        {
                            if (TZ.AppPwdDate(Request["Username"].ToString(), this.Request["Password"].ToString()) != "")
                            {
                                return this.Content("2003");
                            }
                        }
                        else
                        {
                            return this.Content("2003");
                        }
                    }
                }
                #endregion

                if (this.Request["Username"].ToString() != "")
                {
                    DataTable dstokens = ConnectSql.GetTab("SELECT * FROM RALMEVEL_USERTOKEN where yhdm = '" + this.Request["Username"].ToString().Replace("'", "''") + "'");
                    string strpwd = "";
                    #region 验证手机账号密码
                    if (dstokens.Rows.Count > 0)
                    {
                        // Takes the first token that passes TimesTamp_Token. If none passes,
                        // strpwd stays empty and that empty value is what ResUserCheckDate
                        // receives.
                        foreach (DataRow dr in dstokens.Rows)
                        {
                            if (time_token.TimesTamp_Token(dr["Token"].ToString()))
                            {
                                strpwd = FilterVal(dr["Token"].ToString());
                                break;
                            }
                        }

                        DataTable dsa = TZ.ResUserCheckDate(strpwd);
                        if (dsa.Rows.Count > 0)
                        {
                            //设置Cookie
                            FormsAuthen(this.Request["Username"].ToString(), "", "", "", "", "", dstokens.Rows[0]["MobilePWD"].ToString(), "", "", "2");
                            return this.Content("1");
                        }
                        else
                        {
                            return this.Content("2000");
                        }
                    }
                    #endregion

                    #region 验证微信账号密码
                    else
                    {
                        // Reached only when the user has no mobile token rows. The lookup is by
                        // OpenID rather than by user name.
                        DataTable dstokens2 = ConnectSql.GetTab("select * from RALMEVEL_WXTOKENS where openid='" + Request["OpenID"].ToString().Replace("'", "''") + "';");
                        if (dstokens2.Rows.Count > 0)
                        {
                            foreach (DataRow dr1 in dstokens2.Rows)
                            {
                                if (time_token.TimesTamp_Token(dr1["HashKeys"].ToString()))
                                {
                                    strpwd = FilterVal(dr1["HashKeys"].ToString());
                                    break;
                                }
                            }
                            DataTable dsb = TZ.ResUserCheckDate(strpwd);
                            if (dsb.Rows.Count > 0)
                            {
                                //设置Cookie
                                FormsAuthen(this.Request["Username"].ToString(), "", "", "", "", "", "", "", "", "1");
                                return this.Content("1");
                            }
                            else
                            {
                                return this.Content("2000");
                            }
                        }
                        else
                        {
                            return this.Content("2000");
                        }
                    }
                    #endregion
                }
                else
                {
                    return this.Content("2000");
                }
            }
            catch (Exception e)
            {
                return this.Content("2000");
            }
        }

        #endregion

        #region 上传移动端对用户画像
        public void SubmitUserPortrayal()
        {
            // Passes the controller's DBName and ZtCode fields as they currently stand.
            RainbowMountain.SubmitUserPortrayal(DBName, ZtCode);
        }
        #endregion

        /// <summary>
        /// Removes straight and curly apostrophes, then inserts a comma or hyphen into keywords so
        /// they no longer match. For example, "select" becomes "selects", "join" becomes "jo,in",
        /// and any "or" becomes "o-r", so "word" turns into "wo-rd". Replacements run in the order
        /// written, so later ones see the output of earlier ones.
        /// </summary>
        public static string FilterVal(string Val)
        {
            string str = Val;
            str = str.Replace("'", "");
            str = str.Replace("‘", "");
            str = str.Replace(",", ",");
            str = str.Replace(" ", " ");
            str = str.Replace("exec", "exec");
            str = str.Replace("truncate", "truncate");
            str = str.Replace("insert", "inserts");
            str = str.Replace("select", "selects");
            str = str.Replace("delete", "deletes");
            str = str.Replace("update", "updates");
            str = str.Replace("mid(", "m,id(");
            str = str.Replace("master", "mas,ter");
            str = str.Replace("truncate", "truncate");
            str = str.Replace("char", "cha,r");
            str = str.Replace("declare", "dec,lare");
            str = str.Replace("join", "jo,in");
            str = str.Replace("and", "an-d");
            str = str.Replace("or", "o-r");
            str = str.Replace("'", "''");
            str = str.Replace(";--", ";- -");
            str = str.Replace("'--", "'- -");
            str = str.Replace(";#", ";#");
            return str;
        }
        #region 设置Cookies
        /// <summary>
        /// The id becomes the ticket name. The other arguments go into the ticket's UserData, and
        /// the parameter order differs from the order in which they are packed.
        /// </summary>
        public void FormsAuthen(string id,string name, string editionName, string connectionKey, string dBName,String ztcode, string pwd,string LimitGroupID,string LimitAutoSync,string systype)
        {
            bool isRemember = true;// 是否保持 
            // Even slots hold values and odd slots hold "$". The packed order is name,
            // editionName, connectionKey, dBName, ztcode, pwd, systype, LimitGroupID,
            // LimitAutoSync, then a fresh 32-hex-digit GUID. For the mobile login this gives
            // "$$$$$<pwd>$2$$$<guid>".
            string[] allUser = new string[19];
            allUser[0] = name;
            allUser[1] = "$";
            allUser[2] = editionName;
            allUser[3] = "$";
            allUser[4] = connectionKey;
            allUser[5] = "$";
            allUser[6] = dBName;
            allUser[7] = "$";
            allUser[8] = ztcode;
            allUser[9] = "$";
            allUser[10] = pwd;
            allUser[11] = "$";
            allUser[12] = systype;
            allUser[13] = "$";
            allUser[14] = LimitGroupID;
            allUser[15] = "$";
            allUser[16] = LimitAutoSync;
            allUser[17] = "$";
            allUser[18] = Guid.NewGuid().ToString("N");

            string userData = string.Join("",allUser);
            HttpCookie authCookie = FormsAuthentication.GetAuthCookie(id, isRemember);
            // FormsAuthenticationTicket's UserData cannot be changed, so the standard ticket is
            // decrypted and rebuilt with the same version, name, dates and persistence, but with
            // the new user data.
            FormsAuthenticationTicket tktOld = FormsAuthentication.Decrypt(authCookie.Value);
            FormsAuthenticationTicket tktNew = new FormsAuthenticationTicket(
                tktOld.Version,
                tktOld.Name,
                tktOld.IssueDate,
                tktOld.Expiration,
                tktOld.IsPersistent,
                userData
                );
            authCookie.Value = FormsAuthentication.Encrypt(tktNew);
            HttpContext.Response.Cookies.Add(authCookie);
        }
        #endregion

        #region 退出系统【删除用户登录信息】
        public ActionResult Cancellation()
        {

            FormsAuthentication.SignOut();
            // Clear only empties this response's cookie collection. The browser drops its copy
            // only when it receives the expired, empty forms cookie added below.
            HttpContext.Response.Cookies.Clear();
            HttpCookie setCookie = new HttpCookie(FormsAuthentication.FormsCookieName, "");
            HttpCookie cookie_ = setCookie;
            cookie_.Expires = DateTime.Now.AddYears(-30); //直接关闭浏览器提交Session,因为Session是保存在服务器端的，这个时候已经没有效了。但是Cookie[IE8以前的版本]依然有效，所以需要清除Cookie数据，如果是关闭后续浏览器，Cookie会丢失
            Response.Cookies.Add(cookie_);

            return PartialView("V_Login");
        }
        #endregion

        public ActionResult V_Login()
        {
            ViewBag.SerVerDate = DBUtility.RALMEVELVersion.SerVerDate;
            ViewBag.serVer = DBUtility.RALMEVELVersion.serVer;
            // Set to 1 when a form field named "v" was posted, otherwise 0.
            ViewBag.v = this.Request.Form["v"] == null ? 0 : 1;

            if (GetAppVersion() == "1.0.0.0")
            {
                ViewBag.LoginScript = Url.Content("~/Scripts/Login/login.debug.js");
            }
            else
            {
                ViewBag.LoginScript = Url.Content("~/Scripts/Login/login.js");
            }

            return PartialView("V_Login");
        }

        #region 手机端登录获取账套数据
        public JsonResult GetZtData()
        {
            string OpenID = "";
            OpenID = this.Request["OpenID"].ToString();

            DBUtility.DispatchBillPubClass dbpub = new DispatchBillPubClass();
            List<Belrator_ZT> listzt = new List<Belrator_ZT>();
            listzt = TZ.ResZt(OpenID);
            DataTable dt = dbpub.ListToDataTable(listzt);


            var jsonData = new JsonResult();
            jsonData.Data = dt;
            jsonData.JsonRequestBehavior = JsonRequestBehavior.AllowGet;

            JsonSerializerSettings jsSettings = new JsonSerializerSettings();
            jsSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;

            // The JsonResult wrapper itself is serialized, so the Data table is nested inside it,
            // and reference loops are skipped rather than causing an error.
            string str = Newtonsoft.Json.JsonConvert.SerializeObject(jsonData, jsSettings);

            // The client receives a JSON string literal that contains that serialized text, so it
            // has to parse the result twice.
            return Json(str, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 获取App版本
        public string GetAppVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        #endregion


    }

}
