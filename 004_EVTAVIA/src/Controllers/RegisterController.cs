/*
 * Serves the account-registration pages: account status, a province and city picker, paged login
 * records, and binding or releasing computers through a remote registration service. Most data
 * actions go on only when BaseApp.AppUserSession returns "1". They then build SQL text for the
 * DBRegister database and return JSON, either an AjaxTableResult or a WebResResult turned into a
 * string. The bind and leave flows post form fields through tijiaozc or Recovery to the service
 * URL held in address. They parse the joined reply text as a RegisterReturnModel and only then
 * write the local row through Web_Query_BLL. Several actions share one server-path derivation that
 * produces the posturl value keying those local rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using System.Xml;
using System.Data;
using Model;
using BLL;
using static Model.Web_Query;
using DBUtility.Common;
using Newtonsoft.Json;
namespace EVTAVIA.Controllers
{
    /// <summary>
    /// Instance fields are set up per controller instance; the default MVC controller factory
    /// creates one per request, so no field carries state from one request to the next.
    /// </summary>
    public class RegisterController : BaseController
    {
        public DataTable BindDdl = null;
        /// <summary>
        /// Used only by GetRegister to turn a DataTable into a JSON list.
        /// </summary>
        JsonHelper DataToJson = new JsonHelper();
        /// <summary>
        /// Supplies GetNTCode, which turns the hardware info string into a machine code: with "100"
        /// for the values posted to the service, with "16" for the values matched against
        /// CellPhoneMac in the local table.
        /// </summary>
        RalmevelProductVersion wltver = new RalmevelProductVersion();
        /// <summary>
        /// Base URL of the registration service, computed once per instance; tijiaozc, Recovery and
        /// GetServiceDeviceID append "/RegisterController" to it.
        /// </summary>
        string address = WLTPubClass.GetUrl(WLTPubClass.wltzcurl1, WLTPubClass.wltzcurl2);
        public RegisterController()
        {
        }
        #region 账户注册相关
        /// <summary>
        /// Stays empty in the shown code; RegistrationInformation hands it to the view through
        /// ViewData.
        /// </summary>
        public string shoqtype = "";
        /// <summary>
        /// 36注册信息
        /// </summary>
        /// <returns></returns>
        public ActionResult RegistrationInformation()
        {
            ViewData["shoqtype"] = shoqtype;
            return View();
        }

        /// <summary>
        /// 36信息记录
        /// </summary>
        /// <param name="pagesize"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public ActionResult GetRegisteList(int pagesize, int page)
        {
            // Only the session value "1" gets data; any other value falls through to the plain
            // view at the end.
            if ((BaseApp.AppUserSession(this) == "1"))
            {
                // Only the first row of this result is read below.
                DataTable dt = BaseData_BLL.GetData(BaseApp.AppUserSession(this), this.ValueString4, "1");
                if ((dt.Rows.Count > 0))
                {
                    // An account with no web login name gets the plain view instead of JSON.
                    if ((dt.Rows[0]["WebLoginName"] + "") == "")
                    {
                        return View();
                    }

                    // Builds a display table of four string columns that holds at most one row,
                    // derived from the account row.
                    DataTable dtnew = DataBaseConfig.GetNewDataTable();
                    DataColumn row1 = dtnew.Columns.Add("endtime");
                    DataColumn row3 = dtnew.Columns.Add("guans");
                    DataColumn row4 = dtnew.Columns.Add("shifou");
                    DataColumn row5 = dtnew.Columns.Add("stateB");
                    DataTable dt_pay;
                    AjaxTableResult<object> RL;
                    // The row is added only when ifclosemartfort has a value; otherwise dtnew
                    // stays empty and the JSON reports zero rows.
                    if (((dt.Rows[0]["ifclosemartfort"] + "")
                                != ""))
                    {
                        DataRow w = dtnew.NewRow();
                        // Matches the "False"/"True" text that a boolean column gives when joined
                        // with "", mapping it to "0"/"1"; any other text leaves stateB empty.
                        if ((dt.Rows[0]["ifclosemartfort"] + "") == "False")
                        {
                            w["stateB"] = "0";
                        }
                        else if ((dt.Rows[0]["ifclosemartfort"] + "") == "True")
                        {
                            w["stateB"] = "1";
                        }
                        else
                        {
                            w["stateB"] = "";
                        }
                        // endtime stays DBNull when deletedate is empty.
                        if (!string.IsNullOrEmpty(dt.Rows[0]["deletedate"] + ""))
                        {
                            w["endtime"] = dt.Rows[0]["deletedate"] + "";
                        }
                        w["guans"] = dt.Rows[0]["ifcloseweboperation"] + "";
                        if ((dt.Rows[0]["WebLoginName"] + "") != "")
                        {
                            w["shifou"] = dt.Rows[0]["WebLoginName"] + "";
                        }
                        dtnew.Rows.Add(w);
                    }
                    // Clone copies only the schema, so dt_pay starts empty with the same four
                    // columns.
                    dt_pay = dtnew.Clone();
                    RL = new AjaxTableResult<object>();
                    // page acts as a zero-based row offset, not a page number. With one row in
                    // dtnew, page=0 and pagesize=10 copy row 0; page=1 copies nothing.
                    for (int r = page; r < page + pagesize && r < dtnew.Rows.Count; r++)
                    {
                        dt_pay.Rows.Add(dtnew.Rows[r].ItemArray);
                    }
                    RL.Add(dt_pay);
                    RL.success = true;
                    // total is the count of rows copied into this page, so here it is 0 or 1, not
                    // a count across pages.
                    RL.total = dt_pay.Rows.Count;
                    return this.Json(RL.ToString());
                }
            }
            return View();
        }

        /// <summary>
        /// Derives the application's sub-path. It maps "~/" (application root) and "/" (site root)
        /// to physical paths, trims carriage returns from both ends and drops everything up to and
        /// including the first colon. For example "D:\web\app\" against "D:\web\" gives
        /// "\web\app\", which differs from "\web\", so it is returned. An application at the site
        /// root returns "". With no colon, IndexOf gives -1 and Substring(0) keeps the whole
        /// string.
        /// </summary>
        private string readataVirual()
        {
            string address1 = System.Web.HttpContext.Current.Server.MapPath("~/");
            char[] trim = new Char[] { '\r' };
            string add = address1.Trim(trim);
            string address2 = System.Web.HttpContext.Current.Server.MapPath("/");
            char[] trim2 = new Char[] { '\r' };
            string add2 = address2.Trim(trim2);
            int intIndex1 = add.IndexOf(":");
            int intIndex2 = add2.IndexOf(":");
            string path1 = add.Substring(intIndex1 + 1);
            string path2 = add2.Substring(intIndex2 + 1);
            // The comparison ignores case and surrounding spaces, but path1 is returned with its
            // original case.
            if (path1.ToLower().Trim() != path2.ToLower().Trim())
            {
                return path1;
            }

            else
            {
                return "";
            }
        }

        private bool IsFzLimit()
        {
            return true;
        }

        /// <summary>
        /// 获取账户信息
        /// </summary>
        /// <returns></returns>
        public ActionResult GetRegister()
        {
            // Returns every column of the account rows as a JSON list.
            DataTable dt = BaseData_BLL.GetData(BaseApp.AppUserSession(this), this.ValueString4, "1");
            return this.Json(DataToJson.DataTableToJsonList(dt));
        }
        #endregion
        #region 开办信息
        /// <summary>
        ///    获得省会地区信息
        /// </summary>
        /// <returns></returns>
        public List<Province> Provincelist()
        {
            // Each direct child of Root becomes a province whose name and number are both its
            // inner text, so the number the picker sends back is the province name itself.
            List<Province> s = new List<Province>();
            XmlDocument xml = new XmlDocument();
            // A null resolver stops the load from fetching external DTDs or entities.
            xml.XmlResolver = null;
            // The file is read from disk on every call; a missing file throws, and a missing Root
            // element makes SelectSingleNode return null so ChildNodes throws.
            xml.Load(System.Web.HttpContext.Current.Server.MapPath("~/") + "Resources/citybase.xml");
            XmlNode xmlNode = xml.SelectSingleNode("Root");
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                s.Add(new Province()
                {
                    provincename = node.InnerText,
                    provinceno = node.InnerText
                });
            }
            return s;
        }

        /// <summary>
        /// 根据省会地区信息获取城市信息
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public List<City> Citylist(string pid)
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            List<City> List = new List<City>();
            xml.Load(System.Web.HttpContext.Current.Server.MapPath("~/") + "Resources/citybase.xml");
            // pid goes inside a single-quoted XPath literal; pid "A" selects Root/pcity elements
            // with province="A". A pid holding a single quote makes the expression invalid and
            // SelectNodes throws.
            string xmlPath = string.Format("Root/pcity[@province='{0}']", pid);
            XmlNodeList houses = xml.SelectNodes(xmlPath);
            foreach (XmlNode node in houses)
            {
                // Each matching node needs a city attribute; without one Attributes["city"] is
                // null and .Value throws. The city name doubles as its number.
                List.Add(new City()
                {
                    cityname = node.Attributes["city"].Value,
                    provinceno = pid,
                    cityno = node.Attributes["city"].Value
                });

            }
            return List;
        }



        /// <summary>
        /// 获得省会地区信息返回Json
        /// </summary>
        /// <returns></returns>
        public JsonResult GetProvincelist()
        {
            List<Province> list = this.Provincelist();
            // AllowGet lets the picker fetch by GET; MVC otherwise refuses to return a JsonResult
            // to a GET request.
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 根据省会地区信息获取城市信息
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public JsonResult GetCitylist(string pid)
        {

            // Citylist already sets provinceno to pid on every item, so this filter keeps the
            // whole list. The items are reshaped into text/value pairs for a dropdown.
            var com = this.Citylist(pid).Where(m => m.provinceno == pid).ToList();
            var newlist = new List<System.Web.Mvc.SelectListItem>();
            foreach (City c in com)
            {
                newlist.Add(new System.Web.Mvc.SelectListItem { Text = c.cityname, Value = c.cityno + "" });
            }
            return Json(newlist, JsonRequestBehavior.AllowGet);
        }
        #endregion
        #region 添加登入记录信息
        /// <summary>
        /// Multiplies (byte + 1) over the 16 GUID bytes in a long, so each factor is 1 to 256. If
        /// every byte were 1 the product would be 2^16 = 65536, but real GUIDs overflow long
        /// quickly and, in the default unchecked context, wrap. Subtracting the current tick count
        /// can give a negative number, which is formatted after "id_".
        /// </summary>
        private string GenerateId()
        {
            long i = 1;
            byte[] buffer = Guid.NewGuid().ToByteArray();

            for (int j = 0; j < buffer.Length; j++)
            {
                byte value = buffer[j];
                i *= (value + 1);
            }
            return string.Format("id_{0}", i - DateTime.Now.Ticks);
        }
        /// <summary>
        /// 36登入信息
        /// </summary>
        /// <returns></returns>
        public ActionResult LoginInformation()
        {

            return View();
        }

        /// <summary>
        /// 返回登入信息
        /// </summary>
        /// <param name="username"></param>
        /// <param name="telxno"></param>
        /// <param name="telnumber"></param>
        /// <param name="telno"></param>
        /// <param name="pagesize"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public ActionResult GetLoginData(string username, string telxno, string telnumber, string telno, int pagesize, int page)
        {
            // Starts as an empty table so the response still carries a data set when the session
            // check fails.
            DataTable dt = DataBaseConfig.GetNewDataTable();
            this.readataVirual();
            string term = "";
            // The filters are built only inside this block; when the session is not "1", term
            // stays "" and the total below counts every row of T_XT_POSINFO.
            if (BaseApp.AppUserSession(this) == "1")
            {
                // Each filter trims its input and doubles single quotes before AddWhere appends it
                // as a LIKE '%…%' clause. As written, telno filters postelnumber and telnumber
                // filters postelno.
                if (!string.IsNullOrEmpty(username))
                {
                    term = WLTPubClass.AddWhere(term, " and loginname like '%", username.Trim().Replace("'", "''"), "%'");
                }

                if (!string.IsNullOrEmpty(telxno))
                {
                    term = WLTPubClass.AddWhere(term, " and emptelxno like '%", telxno.Trim().Replace("'", "''"), "%'");
                }

                if (!string.IsNullOrEmpty(telno))
                {
                    term = WLTPubClass.AddWhere(term, " and postelnumber like '%", telno.Trim().Replace("'", "''"), "%'");
                }

                if (!string.IsNullOrEmpty(telnumber))
                {
                    term = WLTPubClass.AddWhere(term, " and postelno like '%", telnumber.Trim().Replace("'", "''"), "%'");
                }

                DBUtility.DbHelperSQL nenet = new DBUtility.DbHelperSQL(DataBaseConfig.DBRegister, this.LoginNo);
                // Pages by exclusion. The inner query takes the first page ids in id-descending
                // order, and the outer query returns the next pagesize rows. So page is a row
                // offset: page=20, pagesize=10 returns rows 21 to 30. term appears in both
                // queries, so the skipped rows and the returned rows come from the same filtered
                // set.
                string[] parama3 = {
                                   "select top ",
                                   pagesize.ToString(),
                                   " * from T_XT_POSINFO where id not in (select top ",
                                   page.ToString(),
                                   " id from T_XT_POSINFO where 1=1 ",
                                   term,
                                   " order by id desc) ",
                                   term,
                                   " order by id desc"};

                dt = nenet.Query(string.Concat(parama3)).Tables[0];
            }
            AjaxTableResult<object> pd = new AjaxTableResult<object>();
            pd.Add(dt);
            // success is false on every return of this action.
            pd.success = false;
            // A second query counts every matching id for the pager total, on a separate helper
            // instance.
            pd.total = new DBUtility.DbHelperSQL(DataBaseConfig.DBRegister, this.LoginNo).Query("select id from T_XT_POSINFO where 1=1 " + term).Tables[0].Rows.Count;
            return this.Json(pd.ToString());

        }

        /// <summary>
        /// 绑定机器登入信息
        /// </summary>
        /// <param name="jiebangstring"></param>
        /// <returns></returns>
        public ActionResult jiebang(string jiebangstring)
        {
            // Same path derivation as readataVirual, plus a check for "\" (application at the root
            // of a drive), which also yields "". The result keys the local register rows.
            string posturl = "";
            string address1 = System.Web.HttpContext.Current.Server.MapPath("~/");
            char[] trim = new Char[] { '\r' };
            string add1 = address1.Trim(trim);
            string address2 = System.Web.HttpContext.Current.Server.MapPath("/");
            char[] trim2 = new Char[] { '\r' };
            string add3 = address2.Trim(trim2);
            int intIndex1 = add1.IndexOf(":");
            int intIndex2 = add3.IndexOf(":");
            string add = add1.Substring(intIndex1 + 1);
            string add2 = add3.Substring(intIndex2 + 1);
            if (add == "\\")
            {
                posturl = "";
            }

            else
            {
                if (add.ToLower().Trim() != add2.ToLower().Trim())
                {
                    posturl = add;
                }

                else
                {
                    posturl = "";
                }

            }
            string employeeno = "";
            string modeom = "";
            string machinename = "";
            string billnumberid = "";
            string jiebangdata = jiebangstring;
            // Expects at least four comma-separated fields: bill id, machine name, the value
            // posted as IMEI, and employee number. Fewer fields make the index access throw.
            string[] d = jiebangdata.Split(new char[] { ',' });
            billnumberid = d[0];
            machinename = d[1];
            modeom = d[2];
            employeeno = d[3];
            // An empty first field is replaced by ZServerURL(); the else branch reassigns the
            // value it already holds.
            if (string.IsNullOrEmpty(billnumberid))
            {
                billnumberid = ZServerURL();
            }
            else
            {
                billnumberid = d[0];
            }
            // State "1" posts a registration; the reply text is expected to be JSON for
            // RegisterReturnModel.
            string posttogo = tijiaozc(billnumberid, machinename, modeom, employeeno, "1");
            Model.RegisterReturnModel retmodel = JsonConvert.DeserializeObject<Model.RegisterReturnModel>(posttogo);
            // Reply state "1" inserts or updates the local row with the machine name and bill id;
            // "0" updates the row by the IMEI value; any other state only echoes the service
            // message.
            if (retmodel.state == "1")
            {
                if (Web_Query_BLL.InsertUpdateToRegister(BaseApp.AppUserSession(this), machinename, billnumberid, posturl, this.LoginNo))
                {
                    return this.Json(retmodel.message);
                }

                else
                {
                    return this.Json(retmodel.message + "添加电脑信息时出现异常");
                }

            }

            else if (retmodel.state == "0")
            {
                if (Web_Query_BLL.UpdateRegister(BaseApp.AppUserSession(this), modeom, posturl, this.LoginNo))
                {
                    return this.Json(retmodel.message + "，电脑信息已更新");
                }

                else
                {
                    return this.Json(retmodel.message + "添加电脑信息时出现异常");
                }

            }

            else
            {
                return this.Json(retmodel.message);
            }

        }

        /// <summary>
        /// deleted "0" marks the computer as leaving: the service gets a state "2" post, whose
        /// reply is not inspected, and the local row gets flag "1". Any other value restores the
        /// computer, subject to the computer-count limit, with flag "0". Returns JSON "1" or "0".
        /// </summary>
        public ActionResult Leaving(string jiebangstring, string deleted)
        {
            Model.Web_Query.UnboundModel model = new Model.Web_Query.UnboundModel();
            string posturl = "";
            string address1 = System.Web.HttpContext.Current.Server.MapPath("~/");
            char[] trim = new Char[] { '\r' };
            string add1 = address1.Trim(trim);
            string address2 = System.Web.HttpContext.Current.Server.MapPath("/");
            char[] trim2 = new Char[] { '\r' };
            string add3 = address2.Trim(trim2);
            int intIndex1 = add1.IndexOf(":");
            int intIndex2 = add3.IndexOf(":");
            string add = add1.Substring(intIndex1 + 1);
            string add2 = add3.Substring(intIndex2 + 1);
            if (add == "\\")
            {
                posturl = "";
            }

            else
            {
                if (add.ToLower().Trim() != add2.ToLower().Trim())
                {
                    posturl = add;
                }

                else
                {
                    posturl = "";
                }

            }
            string employeeno = "";
            string modeom = "";
            string machinename = "";
            string guid = "";
            string leavingdata = jiebangstring;
            string[] d = leavingdata.Split(new char[] { ',' });
            guid = d[0];
            machinename = d[1];
            modeom = d[2];
            employeeno = d[3];
            // Set before the guid check so that Recovery below sends this value.
            model.DB_ReigisterIMEI = modeom;
            if (string.IsNullOrEmpty(guid))
            {
                guid = ZServerURL();
            }
            else
            {
                guid = d[0];
            }
            bool flag = false;
            if (deleted == "0")
            {
                string posttogo = tijiaozc(guid, machinename, modeom, employeeno, "2");
                flag = Web_Query_BLL.LeavingToRegister(BaseApp.AppUserSession(this), machinename, "1", posturl, this.LoginNo);
            }

            else
            {
                // This branch reads the restore limit from the local table before anything is
                // posted.
                string LoginStatus = DBUtility.WLTPubClass.PCHardWareInfo;
                string term = "";
                if (!string.IsNullOrEmpty(posturl))
                {
                    term = WLTPubClass.AddWhere(term, " and posturl = '", posturl, "'");
                }
                // Matches rows by the machine code produced with argument "16"; the service posts
                // use "100".
                string machineterm = string.Concat(" and CellPhoneMac = '", this.wltver.GetNTCode(LoginStatus, "16"), "' ");
                // Counts logged-in rows (loginstatus '1') for this posturl across all machines.
                int logincount = new DBUtility.DbHelperSQL(DataBaseConfig.DBRegister, this.LoginNo).Query("select id from T_XT_LOGININFO where loginstatus = '1'" + term).Tables[0].Rows.Count;
                int limit = 0;
                DataTable limitdt = new DBUtility.DbHelperSQL(DataBaseConfig.DBRegister, this.LoginNo).Query(string.Concat("select top 1 computercount from T_XT_LOGININFO where 1=1", term, machineterm)).Tables[0];
                // The limit comes from the first row matching this site and machine. With no row
                // or an empty value it stays 0, and since logincount >= 0 always holds, the
                // restore is refused.
                if (limitdt.Rows.Count > 0 && !string.IsNullOrEmpty(limitdt.Rows[0]["computercount"] + ""))
                {
                    limit = Convert.ToInt32(limitdt.Rows[0]["computercount"] + "");
                }
                // For example, 3 logged-in rows with computercount 5 go on; with computercount 3
                // the restore is refused.
                if (logincount >= limit)
                {
                    return this.Json("已超出电脑数量限制");
                }
                // The service recovery is posted before the local flag changes; if Recovery
                // throws, the action fails and the row is left untouched.
                Recovery(model);
                flag = Web_Query_BLL.LeavingToRegister(BaseApp.AppUserSession(this), machinename, "0", posturl, this.LoginNo);
            }

            if (flag)
            {
                return this.Json("1");
            }

            else
            {
                return this.Json("0");
            }

        }
        #endregion
        #region 注册管理相关

        /// <summary>
        /// 通过电脑注册信息返回Json
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetRegisterList(Model.Web_Query.GetRegisterModel model)
        {
            Model.WebResResult amr = new Model.WebResResult();
            DataTable[] posttogo = new DataTable[0];
            string term = string.Empty;
            string pagesql = string.Empty;
            // The value from ZMLembers is not read again in this method.
            string sql = ZMLembers(this);
            try
            {
                // Returns code 0 with the illegal-login message when the session is not "1".
                if (BaseApp.AppUserSession(this) != "1")
                {
                    amr.Msg = "非法登录";
                    amr.Code = 0;
                    return amr.ToString();
                }
                if (!string.IsNullOrEmpty(model.loginname))
                {
                    // Each filter is trimmed, has its quotes doubled and goes through
                    // string.Format with no arguments. Input holding '{' or '}' makes Format
                    // throw, and the catch returns the result as it stands.
                    term = term + string.Format(string.Concat(" and loginname like '%", model.loginname.Trim().Replace("'", "''"), "%'"));
                }
                if (!string.IsNullOrEmpty(model.employeename))
                {
                    term = term + string.Format(string.Concat(" and employeename like '%", model.employeename.Trim().Replace("'", "''"), "%'"));
                }
                if (!string.IsNullOrEmpty(model.emptelno))
                {
                    term = term + string.Format(string.Concat(" and emptelno like '%", model.emptelno.Trim().Replace("'", "''"), "%'"));
                }
                if (!string.IsNullOrEmpty(model.emptelxno))
                {
                    term = term + string.Format(string.Concat(" and emptelxno like '%", model.emptelxno.Trim().Replace("'", "''"), "%'"));
                }
                // Only the offline version runs the path derivation here; its result is not
                // stored.
                if (DBUtility.RALMEVELVersion.OfflineVersion == true)
                {
                    this.readataVirual();
                }
                // Sends two statements in one batch: the filtered count, then one page numbered by
                // row_number over id descending. Rows between (page-1)*rows+1 and page*rows are
                // kept: page=2, rows=20 gives 21 to 40, and page=0 gives an empty range. The outer
                // Format parses the built SQL again, so braces from term make it throw here too.
                pagesql = string.Format(string.Format("select count(1) from T_XT_LOGININFO where 1=1 {0}; select * from (select row_number() over(order by id desc) as rowid,* from T_XT_LOGININFO where 1=1 {0}) t where rowid between {1} and {2}", term, (model.page - 1) * model.rows + 1, model.page * model.rows));
                using (DBUtility.DbContext dataop = new DBUtility.DbContext(DataBaseConfig.DBRegister, this.LoginNo))
                {
                    int? timeout = null;
                    posttogo = DBUtility.DapperExtensions.ExecuteDataTables(dataop, pagesql, null, null, timeout, CommandType.Text);
                }
                // The first table holds the count in its first cell and the second holds the page
                // rows. An empty array leaves Code at its default.
                if (posttogo.Count() > 0)
                {
                    amr.Total = int.Parse(posttogo[0].Rows[0][0] + "");
                    amr.Data = posttogo[1];
                    amr.Code = 1;
                }
                return amr.ToString();
            }
            catch (Exception)
            {
                // Any exception returns amr with whatever had been set before it.
                return amr.ToString();
            }
        }
        #endregion
        #region 资产注册管理
        public string SaveUnbound(Model.Web_Query.UnboundModel model)
        {
            Model.WebResResult amr = new Model.WebResResult();
            string posttogo = string.Empty;
            // Here posturl comes from ZMLembers rather than from the path derivation that jiebang
            // uses.
            string posturl = ZMLembers(this);
            try
            {
                // A missing GUID is replaced before posting, so the same value goes to the service
                // and to the local row.
                if (string.IsNullOrEmpty(model.LoginInfoGUID))
                {
                    model.LoginInfoGUID = ZServerURL();
                }
                // The machine-name argument to the service is empty here; the IMEI and the web
                // login name come from the model.
                posttogo = this.tijiaozc(model.LoginInfoGUID, "", model.DB_ReigisterIMEI, model.DB_ReigisterWEBLoginName, "1");
                Model.RegisterReturnModel retmodel = JsonConvert.DeserializeObject<Model.RegisterReturnModel>(posttogo);
                // Service state "1" inserts or updates the local row; "0" updates by IMEI and
                // writes an operator log line; any other state returns the service message with
                // code 0.
                if (retmodel.state == "1")
                {
                    if (Web_Query_BLL.InsertUpdateToRegister(BaseApp.AppUserSession(this), model.LoginInfoGUID, model.DB_ReigisterMachineName, posturl, this.LoginNo))
                    {
                        amr.Msg = retmodel.message + "";
                        amr.Code = 1;
                        return amr.ToString();
                    }
                    amr.Msg = retmodel.message + "添加电脑信息时出现异常";
                    amr.Code = 0;
                    return amr.ToString();
                }
                if (retmodel.state == "0")
                {
                    if (Web_Query_BLL.UpdateRegister(BaseApp.AppUserSession(this), model.DB_ReigisterIMEI, posturl, this.LoginNo))
                    {
                        WLTPubClass.WriteLog(string.Concat(new string[] { "操作员：", New_Oper_BLL.Rnt_Oper_GetCurLogon(this), "，更新电脑：", model.DB_ReigisterIMEI, "，时间：", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }));
                        amr.Msg = retmodel.message + "，电脑信息已更新";
                        amr.Code = 1;
                        return amr.ToString();
                    }
                    amr.Msg = retmodel.message + "添加电脑信息时出现异常";
                    amr.Code = 0;
                    return amr.ToString();
                }
                amr.Msg = retmodel.message + "";
                amr.Code = 0;
                return amr.ToString();
            }
            catch (Exception e)
            {
                // Any failure, including a reply that cannot be parsed as RegisterReturnModel,
                // logs the exception message and returns code 0.
                amr.Msg = "添加电脑信息失败";
                amr.Code = 0;
                WLTPubClass.WriteLog("添加电脑信息失败：" + e.Message);
                return amr.ToString();
            }
        }
        #endregion
        #region 离开相关
        /// <summary>
        /// Follows the same two branches as Leaving but returns a WebResResult and writes an
        /// operator log line after either branch.
        /// </summary>
        public string SaveLeaving(Model.Web_Query.UnboundModel model)
        {
            Model.WebResResult amr = new Model.WebResResult();
            string posttogo = string.Empty;
            bool flag = false;
            string posturl = ZMLembers(this);
            string countsql = string.Empty;
            string limitsql = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(model.LoginInfoGUID))
                {
                    model.LoginInfoGUID = ZServerURL();
                }
                if (model.DB_ReigisterMachineNameIsLeave == "0")
                {
                    string postreturn = this.tijiaozc(model.LoginInfoGUID, "", model.DB_ReigisterIMEI, model.DB_ReigisterWEBLoginName, "2");
                    flag = Web_Query_BLL.LeavingToRegister(BaseApp.AppUserSession(this), model.LoginInfoGUID, "1", posturl, this.LoginNo);
                }
                else
                {
                    string LoginStatus = DBUtility.WLTPubClass.PCHardWareInfo;
                    string term = "";
                    string countterm = "";
                    // The machine term is added only when the code is non-empty. countterm carries
                    // only posturl, so the count covers every machine on this site while the limit
                    // is looked up for this machine, newest row first.
                    string machinecode = this.wltver.GetNTCode(LoginStatus, "16");
                    if (!string.IsNullOrEmpty(posturl))
                    {
                        term = term + string.Format(string.Concat(" and posturl = '", posturl, "'"));
                        countterm = string.Format(string.Concat(" and posturl = '", posturl, "'"));
                    }
                    if (!string.IsNullOrEmpty(machinecode))
                    {
                        term = term + string.Format(string.Concat(" and CellPhoneMac = '", machinecode, "'"));
                    }
                    int logincount = 0;
                    string limit = "0";
                    countsql = string.Format("select count(1) from T_XT_LOGININFO where loginstatus = '1'" + countterm);
                    limitsql = string.Format(string.Concat("select top 1 computercount from T_XT_LOGININFO where 1=1", term, " order by id desc"));
                    using (DBUtility.DbContext dataop = new DBUtility.DbContext(DataBaseConfig.DBRegister, this.LoginNo))
                    {
                        int? timeout = null;
                        // Both queries share one DbContext; ExecuteSingle is given the defaults 0
                        // and "0".
                        logincount = DBUtility.DapperExtensions.ExecuteSingle<int>(dataop, 0, countsql, null, null, timeout, CommandType.Text);
                        timeout = null;
                        limit = DBUtility.DapperExtensions.ExecuteSingle<string>(dataop, "0", limitsql, null, null, timeout, CommandType.Text);
                    }
                    // A null or empty limit counts as 0, which refuses the restore because the
                    // count is never below 0. A non-numeric limit makes Convert.ToInt32 throw,
                    // which is caught as the submit-error result.
                    if (string.IsNullOrEmpty(limit))
                    {
                        limit = "0";
                    }
                    if (logincount >= Convert.ToInt32(limit))
                    {
                        amr.Msg = "已超出电脑数量限制";
                        amr.Code = 0;
                        return amr.ToString();
                    }
                    // The service recovery is posted before the local flag changes.
                    Recovery(model);
                    flag = Web_Query_BLL.LeavingToRegister(BaseApp.AppUserSession(this), model.LoginInfoGUID, "0", posturl, this.LoginNo);
                }
                // Logged whether flag is true or false, but not on a limit refusal or an
                // exception.
                WLTPubClass.WriteLog(string.Concat(new string[] { "操作员：", New_Oper_BLL.Rnt_Oper_GetCurLogon(this), "，离开电脑：", model.DB_ReigisterIMEI, "，时间：", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }));
                if (flag)
                {
                    amr.Code = 1;
                    amr.Msg = "1";
                }
                else
                {
                    amr.Code = 0;
                    amr.Msg = "0";
                }
                return amr.ToString();
            }
            catch (Exception)
            {
                amr.Msg = "离开提交出错";
                amr.Code = 0;
                return amr.ToString();
            }
        }
        #endregion
        #region 模拟签到
        /// <summary>
        /// 向注册服务提交登记
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <param name="guuid"></param>
        /// <param name="imiee"></param>
        /// <param name="loginname"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        private string tijiaozc(string billnumberid, string guuid, string imiee, string loginname, string state)
        {
            // Posts one registration request. The fields include CellPhoneMac from the hardware
            // info through GetNTCode with "100", the send time from ZUtils.NET_Server_NowDate and
            // the given state: "1" from the bind paths, "2" from the leave paths. The reply is the
            // joined inner text of the root's children, logged and returned for callers to parse
            // as JSON.
            string LoginStatus = WLTPubClass.PCHardWareInfo;
            // A null login name or IMEI becomes "", so neither field is posted as null.
            if (string.IsNullOrEmpty(loginname))
            {
                loginname = "";
            }
            if (string.IsNullOrEmpty(imiee))
            {
                imiee = "";
            }
            Dictionary<string, object> dicItem = new Dictionary<string, object>();

            dicItem.Add("CellPhoneMac", this.wltver.GetNTCode(LoginStatus.ToString().Trim(), "100"));

            dicItem.Add("registerstate", "1");

            dicItem.Add("registwrite", "1");

            dicItem.Add("IMEI", imiee);

            dicItem.Add("loginname", loginname);

            // billnumberid is trimmed here, so a null value throws; the shown callers replace
            // empty values with ZServerURL() first.
            dicItem.Add("billinfonumber", billnumberid.Trim());

            dicItem.Add("billinfosendtime", ZUtils.NET_Server_NowDate(this));

            dicItem.Add("state", state);

            dicItem.Add("certificationstate", "0");
            string url = this.address + "/RegisterController";
            XmlDocument doc = WLTPubClass.QueryPostWebService(url, "Register", dicItem);
            XmlNodeList nodes = null;
            XmlElement root = doc.DocumentElement;
            nodes = root.ChildNodes;
            string postreturn = string.Empty;
            // Joins the inner text of every child of the root; a reply whose root holds a single
            // text node yields just that text.
            foreach (XmlNode node in nodes)
            {
                postreturn = postreturn + node.InnerText;
            }
            WLTPubClass.WriteLog("注册返回：" + postreturn);
            return postreturn;
        }

        /// <summary>
        /// 恢复登入记录信息
        /// </summary>
        /// <param name="model"></param>
        private void Recovery(Model.Web_Query.UnboundModel model)
        {
            // Posts the Recovery request with the machine code, the model's IMEI value and the
            // send time. A null IMEI is written back as "" on the model, so the caller's object
            // changes. The reply text is built but neither returned nor checked.
            string LoginStatus = WLTPubClass.PCHardWareInfo;
            if (string.IsNullOrEmpty(model.DB_ReigisterIMEI))
            {
                model.DB_ReigisterIMEI = "";
            }
            Dictionary<string, object> dicItem = new Dictionary<string, object>();
            dicItem.Add("CellPhoneMac", this.wltver.GetNTCode(LoginStatus.ToString().Trim(), "100"));
            dicItem.Add("IMEI", model.DB_ReigisterIMEI);
            dicItem.Add("billinfosendtime", ZUtils.NET_Server_NowDate(this));
            dicItem.Add("certificationstate", "0");
            string url = this.address + "/RegisterController";
            XmlDocument doc = WLTPubClass.QueryPostWebService(url, "Recovery", dicItem);
            XmlNodeList nodes = null;
            XmlElement root = doc.DocumentElement;
            nodes = root.ChildNodes;
            string postreturn = string.Empty;
            foreach (XmlNode node in nodes)
            {
                postreturn = postreturn + node.InnerText;
            }
        }
        #endregion
        private void GetServiceDeviceID()
        {
            // Posts SetServiceDevice and expects a JSON array of RegisterUserInfo in the joined
            // reply text. For each entry whose employee number finds a user through
            // Sql_User_BLL.GetData, it runs an UPDATE on T_XT_EMPLOYEE that sets qxflag to
            // ZServerURL().
            string LoginStatus = WLTPubClass.PCHardWareInfo;
            Dictionary<string, object> dicItem = new Dictionary<string, object>();
            dicItem.Add("CellPhoneMac", this.wltver.GetNTCode(LoginStatus.ToString().Trim(), "100"));
            dicItem.Add("sxindex", "0");
            dicItem.Add("webserver", ZUtils.NET_Server_NowDate(this));
            dicItem.Add("ifwlttotalbin", "false");
            string url = this.address + "/RegisterController";
            XmlDocument doc = WLTPubClass.QueryPostWebService(url, "SetServiceDevice", dicItem);
            XmlNodeList nodes = null;
            XmlElement root = doc.DocumentElement;
            nodes = root.ChildNodes;
            string postreturn = string.Empty;
            foreach (XmlNode node in nodes)
            {
                postreturn = postreturn + node.InnerText;
            }
            // The catch is empty. A parse failure, a null list from a "null" reply, or a failed
            // update ends the loop without any result, and rows already updated stay updated.
            try
            {
                List<Model.RegisterUserInfo> retlist = JsonConvert.DeserializeObject<List<Model.RegisterUserInfo>>(postreturn);
                for (int i = 0; i < retlist.Count; i++)
                {
                    DataTable DTWU = Sql_User_BLL.GetData(BaseApp.AppUserSession(this), retlist[i].reempno, this.ValueString4, this.LoginNo);
                    if (DTWU.Rows.Count > 0)
                    {
                        // hqstate is "1" when restate is "2", else "0". It is a WHERE condition,
                        // so only employees whose ifexistcomputerqx already equals it are updated:
                        // restate "2" touches only rows with ifexistcomputerqx = '1'.
                        string hqstate = "0";
                        if (retlist[i].restate == "2")
                        {
                            hqstate = "1";
                        }
                        else
                        {
                            hqstate = "0";
                        }
                        // loginname and remachine have their single quotes doubled; ValueString4
                        // and the ZServerURL() value are inserted as they are.
                        string postmpw = "UPDATE T_XT_EMPLOYEE SET qxflag = '" + ZServerURL()
                                + "' where loginname = '" + (retlist[i].reempno + "").Replace("'", "''")
                                + "' AND hwkey = '" + this.ValueString4
                                + "' AND ifexistcomputerqx = '" + hqstate
                                + "' AND remachine = '" + (retlist[i].remachine + "").Replace("'", "''")
                                + "'";
                        Sql_User_BLL.ExecuteSql(BaseApp.AppUserSession(this), postmpw, this.LoginNo);
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
