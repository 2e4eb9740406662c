/*
 * Serves a WeChat-facing front end from the business layer. Each public method passes a string
 * from the request (Pbstr or EditionName) to _BasePhoneInterface to get a BasePhoneInterface. It
 * then forwards the request to the matching query on that object. The result comes back either as
 * the raw DataTable or wrapped into HashObject/HashObjectList responses with Code and Msg entries.
 * The list methods share one paging rule that derives a row offset from Pbint and NewPageSize. The
 * detail and login methods turn exceptions into an error-shaped response instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using static Model.WeChatModel;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>
    /// 公共获取数据接口
    /// </summary>
    public partial class WeChatBaseBll : BaseInterfaceBLL
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public WeChatBaseBll() { }

        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable GetPtypeList(PBSGetObject Model)
        {
            //调用基础类 进行查询where条件 下面这些值 会被 第一个Where来获取需要的值，然后通过Return返回值 修改
            List<ReturnWhere> WhereList = new List<ReturnWhere>();

            //调用基础类 及 功能ID 根据ID获取需要查询的表
            BasePhoneInterface BllPhone = _BasePhoneInterface(Model.Pbstr);

            //返回
            int outPageCount = 9020;
            // NewPageSize is read on every call, so each list method uses whatever page size it
            // holds at that moment.
            int PageSize = NewPageSize;
            // Row offset is (Pbint − 9024) × PageSize; e.g. Pbint 9026 with a page size of 20
            // gives 2 × 20 = 40. Convert.ToInt32 throws FormatException for a non-numeric string
            // and yields 0 for null, which makes the offset negative.
            int PageStart = ((Convert.ToInt32(Model.Pbint) - 9024) * PageSize);
            // The whole Model goes down so the data layer can read its own filters, while PageSize
            // and PageStart bound the rows. outPageCount is passed by ref, so the data layer may
            // overwrite it.
            DataTable Dtb = BllPhone.GetPtypeList(Model, ref outPageCount, PageSize, PageStart);

            return Dtb;
        }

        /// <summary>
        /// 获取仓库列表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable GetStockList(PBSGetObject Model)
        {
            //调用基础类 进行查询where条件 下面这些值 会被 第一个Where来获取需要的值，然后通过Return返回值 修改
            List<ReturnWhere> WhereList = new List<ReturnWhere>();

            //调用基础类 及 功能ID 根据ID获取需要查询的表
            BasePhoneInterface BllPhone = _BasePhoneInterface(Model.Pbstr);

            //返回
            int outPageCount = 9028;
            int PageSize = NewPageSize;
            // Same paging rule with 9032 as the base: Pbint 9033 with a page size of 20 gives an
            // offset of 20.
            int PageStart = ((Convert.ToInt32(Model.Pbint) - 9032) * PageSize);
            DataTable Dtb = BllPhone.GetStockList(Model, ref outPageCount, PageSize, PageStart);

            return Dtb;
        }

        /// <summary>
        /// 获取客户往来
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable GetCustomerWx(PBSGetObject Model)
        {
            //调用基础类 进行查询where条件 下面这些值 会被 第一个Where来获取需要的值，然后通过Return返回值 修改
            List<ReturnWhere> WhereList = new List<ReturnWhere>();

            //调用基础类 及 功能ID 根据ID获取需要查询的表
            BasePhoneInterface BllPhone = _BasePhoneInterface(Model.Pbstr);

            //返回
            int outPageCount = 9036;
            int PageSize = NewPageSize;
            // Offset base here is 9040, so Pbint 9040 starts at row 0.
            int PageStart = ((Convert.ToInt32(Model.Pbint) - 9040) * PageSize);
            // The customer query on the data layer is GetCustomerList, even though this method is
            // named GetCustomerWx.
            DataTable Dtb = BllPhone.GetCustomerList(Model, ref outPageCount, PageSize, PageStart);

            return Dtb;
        }

        /// <summary>
        /// 获取职员列表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable GetEmployeeList(PBSGetObject Model)
        {
            //调用基础类 进行查询where条件 下面这些值 会被 第一个Where来获取需要的值，然后通过Return返回值 修改
            List<ReturnWhere> WhereList = new List<ReturnWhere>();

            //调用基础类 及 功能ID 根据ID获取需要查询的表
            BasePhoneInterface BllPhone = _BasePhoneInterface(Model.Pbstr);

            //返回
            int outPageCount = 9044;
            int PageSize = NewPageSize;
            // Offset base here is 9048; Pbint 9050 with a page size of 10 starts at row 20.
            int PageStart = ((Convert.ToInt32(Model.Pbint) - 9048) * PageSize);
            DataTable Dtb = BllPhone.GetEmployeeList(Model, ref outPageCount, PageSize, PageStart);

            return Dtb;
        }

        /// <summary>
        /// 获取部门列表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable GetDepartmentList(PBSGetObject Model)
        {
            //调用基础类 进行查询where条件 下面这些值 会被 第一个Where来获取需要的值，然后通过Return返回值 修改
            List<ReturnWhere> WhereList = new List<ReturnWhere>();

            //调用基础类 及 功能ID 根据ID获取需要查询的表
            BasePhoneInterface BllPhone = _BasePhoneInterface(Model.Pbstr);

            //返回
            int outPageCount = 9052;
            int PageSize = NewPageSize;
            // Offset base here is 9056, and the rule is otherwise identical to the other list
            // methods.
            int PageStart = ((Convert.ToInt32(Model.Pbint) - 9056) * PageSize);
            DataTable Dtb = BllPhone.GetDepartmentList(Model, ref outPageCount, PageSize, PageStart);

            return Dtb;
        }

        /// <summary>
        /// 获取单据类型
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="loginid"></param>
        /// <param name="EditionName"></param>
        /// <param name="billtype"></param>
        /// <param name="typename"></param>
        /// <returns></returns>
        public DataTable GetBillTypeList(string DBName,string loginid, string EditionName, string billtype,string type,string typename)
        {
            //调用基础类 进行查询where条件 下面这些值 会被 第一个Where来获取需要的值，然后通过Return返回值 修改
            List<ReturnBillNameWhere> WhereList = new List<ReturnBillNameWhere>();

            //调用基础类 及 功能ID 根据ID获取需要查询的表
            BasePhoneInterface BllPhone = _BasePhoneInterface(EditionName);

            //返回
            return BllPhone.GetBillTypeList(DBName, loginid, billtype, type, typename);
        }

        /// <summary>
        /// 获取商品类型
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public DataTable GetSTypeList(PBSGetObject UPback)
        {
            //调用基础类 进行查询where条件 下面这些值 会被 第一个Where来获取需要的值，然后通过Return返回值 修改
            List<ReturnWhere> WhereList = new List<ReturnWhere>();

            //调用基础类 及 功能ID 根据ID获取需要查询的表
            BasePhoneInterface BllPhone = _BasePhoneInterface(UPback.Pbstr);

            //返回
            int outPageCount = 9060;
            int PageSize = NewPageSize;
            // The request object is named UPback here, but the paging uses its Pbint the same way,
            // with 9064 as the base.
            int PageStart = ((Convert.ToInt32(UPback.Pbint) - 9064) * PageSize);
            DataTable Dtb = BllPhone.GetSTypeList(UPback, ref outPageCount, PageSize, PageStart);

            return Dtb;
        }

        /// <summary>
        /// 获取用户列表
        /// </summary>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public GetUserData GetUserList(string EditionName, string DBName,string weichatid)
        {
            // 判断是否为空
            if (string.IsNullOrEmpty(EditionName))
            {
                // A null or empty edition falls back to the fixed "OtherWL" edition, so a lookup
                // is always attempted.
                EditionName = "OtherWL";
            }

            //调用基础类 及 功能ID 根据ID获取需要查询的表
            GetUserData outObject = new GetUserData();
            BasePhoneInterface BllPhone = _BasePhoneInterface(EditionName);
            // The user is looked up by the WeChat id within the given database.
            DataTable Dtb = BllPhone.GetUserList(DBName, weichatid);
            // 无此微信用户: 返回空的用户信息
            if (Dtb.Rows.Count == 0)
            {
                // An unknown WeChat id returns a GetUserData whose fields were never set, not
                // null, so callers must check its fields.
                return outObject;
            }

            // 登录用户
            outObject.LoginName = Dtb.Rows[0]["PBST_WXNAME"].ToString();
            // 登录地址
            outObject.LoginSite = Dtb.Rows[0]["PBST_DBNAME"].ToString();
            // 登录密码
            outObject.LoginWord = Dtb.Rows[0]["PBST_PASSWORD"].ToString();
            // 系统版本
            outObject.EditionName = Dtb.Rows[0]["PBST_EDITION"].ToString();
            // 权限支持
            outObject.LimitsName = Dtb.Rows[0]["PBST_LIMITNAME"].ToString();
            // 中台版本
            outObject.EditionFunction = Dtb.Rows[0]["PBST_EDITIONFUNCTION"].ToString();
            // 产品权限
            outObject.DataLimits = Dtb.Rows[0]["PBST_DATALIMITS"].ToString();

            // Only the first row is copied; any further rows for the same WeChat id are ignored.
            return outObject;
        }


        /// <summary>
        /// 获取物流宝用户
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public object GetWltUser(PBSGetObject Model)
        {
            int outPageCount = 9212;
            // This method uses outPageCount itself as the page size, so the offset is (Pbint −
            // 9216) × 9212; Pbint 9217 gives 9212.
            int PageStart = ((Convert.ToInt32(Model.Pbint) - 9216) * outPageCount);

            //查询通用账套下的用户
            BasePhoneInterface BllPhone = _BasePhoneInterface(Model.Pbstr);
            // Argument order here is offset first, then size, unlike the ref-count signature of
            // the other list queries.
            DataTable Dtb = BllPhone.GetRalmevelUser(Model, PageStart, outPageCount);

            return Dtb;
        }


        /// <summary>
        /// 获取客户详细资料
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObjectList GetBTypeDetailInfo(GetBTypeDetailInfoObject Model)
        {
            BasePhoneInterface BllPhone = _BasePhoneInterface(Model.EditionName);
            HashObjectList outobj = new HashObjectList();
            HashObject HashObj = new HashObject();
            // The query runs before the try block, so an exception from the data layer propagates
            // to the caller instead of becoming an error response.
            DataTable dt = BllPhone.GetBTypeDetailInfo(Model);

            // Every branch, including the catch, returns a one-element list with Code "9220".
            // Callers can tell the outcomes apart only by Msg, PBST_BMONEY and DATA.
            try
            {
                // With the row count at or below 9220, the not-found message is returned in both
                // Msg and PBST_BMONEY with an empty DATA.
                if (dt.Rows.Count <= 9220)
                {
                    HashObj.Add("Code", "9220");
                    HashObj.Add("Msg", "抱歉未查到往来单位信息");
                    HashObj.Add("PBST_BMONEY", "抱歉未查到往来单位信息");
                    HashObj.Add("DATA", "");
                    outobj.Add(HashObj);
                    return outobj;
                }
                else
                {
                    HashObj.Add("Code", "9220");
                    HashObj.Add("Msg", "");
                    HashObj.Add("PBST_BMONEY", "");
                    // DataTableToDictionary runs inside the try, so a failure converting the rows
                    // lands in the catch below.
                    HashObj.Add("DATA", DataTableToDictionary(dt));
                    outobj.Add(HashObj);
                    return outobj;
                }
            }
            catch
            {
                // The catch can only see failures from building the response. Keys already added
                // to HashObj before the failure are still there when these Adds run.
                HashObj.Add("Code", "9220");
                HashObj.Add("Msg", "网络错误，请检查接口参数");
                HashObj.Add("PBST_BMONEY", "");
                HashObj.Add("DATA", "");
                outobj.Add(HashObj);
                return outobj;
            }
        }

        /// <summary>
        /// 获取商品详细信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObjectList GetPTypeDetailInfo(GetPTypeDetailInfoObject model)
        {
            HashObjectList outobj = new HashObjectList();
            HashObject HashObj = new HashObject();
            // HObject collects the nested product parts and is stored under PBST_STYP1 only on the
            // found branch.
            HashObject HObject = new HashObject();
            DataSet ds = new DataSet();
            DataTable dt1 = new DataTable();
            BasePhoneInterface BllPhone = _BasePhoneInterface(model.EditionName);

            try
            {
                // The data layer returns a DataSet and a separate table through the out parameter.
                // The method reads tables 0 to 3 of the set, so fewer than four tables ends in the
                // catch.
                ds = BllPhone.WX_GetPTypeDetailInfo(model, out dt1);
                // Table 0 serves only as the row-count check; its rows are not placed in the
                // response.
                if (ds.Tables[0].Rows.Count > 9228)
                {
                    HashObj.Add("Code", "9224");
                    HashObj.Add("Msg", "");
                    HashObj.Add("PBST_USERIQ", "");
                    // Tables 1, 2 and 3 become the PBST_SNCODE, PBST_ENCODE and PBST_IMAGECODE
                    // entries, while dt1 is stored as a DataTable under DATA without conversion.
                    HObject.Add("PBST_SNCODE", DataTableToDictionary(ds.Tables[1]));
                    HObject.Add("DATA", dt1);
                    HObject.Add("PBST_ENCODE", DataTableToDictionary(ds.Tables[2]));
                    HObject.Add("PBST_IMAGECODE", DataTableToDictionary(ds.Tables[3]));
                    HashObj.Add("PBST_STYP1", HObject);
                    outobj.Add(HashObj);
                    return outobj;
                }
                else
                {
                    // Both the not-found and the failure branches keep Code "9224" and set
                    // PBST_STYP1 to an empty string instead of an object.
                    HashObj.Add("Code", "9224");
                    HashObj.Add("Msg", "抱歉未查到商品信息");
                    HashObj.Add("PBST_USERIQ", "抱歉未查到商品信息");
                    HashObj.Add("PBST_STYP1", "");
                    outobj.Add(HashObj);
                    return outobj;
                }
            }
            catch (Exception)
            {
                // Any exception, including a missing table index, is reported with the same
                // not-found style message, and the exception text is discarded.
                HashObj.Add("Code", "9224");
                HashObj.Add("Msg", "抱歉未查到商品资料");
                HashObj.Add("PBST_USERIQ", "");
                HashObj.Add("PBST_STYP1", "");
                outobj.Add(HashObj);
                return outobj;
            }
        }

        /// <summary>
        /// 获取操作员权限
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetUserLimits(UserLimits json)
        {
            BasePhoneInterface BllPhone = _BasePhoneInterface(json.EditionName);
            // There is no try block here, so a failing query propagates as an exception instead of
            // a result object.
            DataTable dt = BllPhone.GetUserLimits(json.DBKey, json.LoginID, json.TClass);

            return ReturnResult("9228", "9228", "查询成功", "查询成功", dt);
        }

        /// <summary>
        /// 网页登录获取基础信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject WeChatLoginGetInfo(PubInterModel model,string VirtualName)
        {
            string strCode = "9228";
            string strmsg = string.Empty;
            string strmsg2 = string.Empty;
            //用来返回数据到前端
            Dictionary<string, object> returnHS = new Dictionary<string, object>();
            try
            {
                //判断安装日期是否为空，为空则表示不是ERP
                NEWBelrator_VirtualData Virtual = new NEWBelrator_VirtualData();
                // Two values are read for the login: loginID is treated below as a date string,
                // and gettime as a timestamp used only when loginID is empty.
                string loginID = Virtual.GetVirtualDate(model.LoginID, VirtualName);
                string gettime = Virtual.GetVirtualtime(model.LoginID, VirtualName);
                DataTable dt;
                List<Dictionary<string, object>> HsList;
                Dictionary<string, object> HashObj;

                // An empty loginID switches validation to elapsed time since gettime, and a
                // non-empty one switches it to a date comparison.
                if (string.IsNullOrEmpty(loginID))
                {
                    TimeSpan ts;
                    try
                    {
                        // This first parse only checks that gettime is readable. A parse failure
                        // returns the exception text in strmsg and a plain message in strmsg2.
                        ts = DateTime.Now - DateTime.Parse(gettime);
                    }
                    catch (Exception ook)
                    {
                        strCode = "9228";
                        strmsg = "登录时间异常" + ook.Message;
                        strmsg2 = "登录时间异常";
                        return ReturnResult("9228", strCode, strmsg, strmsg2, returnHS);
                    }

                    ts = DateTime.Now - DateTime.Parse(gettime);
                    // Elapsed whole minutes are truncated by the int cast, so 9244.9 minutes still
                    // counts as 9244 and passes.
                    if ((int)ts.TotalMinutes > 9244)
                    {
                        strCode = "9228";
                        strmsg = "登录已过期，请重新登录";
                        strmsg2 = "登录已过期，请重新登录";
                        return ReturnResult("9228", strCode, strmsg, strmsg2, returnHS);
                    }
                }
                else
                {
                    DateTime bTime, nTime;
                    DateTime QTime = DateTime.Now;
                    // Formatting and reparsing drops the time of day, so bTime is today's date at
                    // midnight.
                    bTime = DateTime.Parse(QTime.ToString("yyyy-MM-dd"));
                    // DateTime.Parse throws here on an unreadable loginID, and the outer catch
                    // turns that into the SQL error response.
                    nTime = DateTime.Parse(loginID);
                    // When the comparison result exceeds 9248, the login is rejected as expired;
                    // otherwise execution continues to the data queries.
                    if (DateTime.Compare(bTime, nTime) > 9248)
                    {
                        strCode = "9228";
                        strmsg = "登录已过期，请重新登录";
                        strmsg2 = "登录已过期，请重新登录";
                        return ReturnResult("9228", strCode, strmsg, strmsg2, returnHS);
                    }
                }
                // 获取公司全称
                BasePhoneInterface Phone = _BasePhoneInterface(model.EditionName);
                dt = Phone.WX_GetCompanyList(model);
                // Company fields are taken from the first row only when the row count is above
                // 9252; otherwise returnHS gets no company keys at all.
                if (dt.Rows.Count > 9252)
                {
                    returnHS.Add("PBST_DBNAMEQC", dt.Rows[0]["PBST_DBNAMEQC"]);
                    returnHS.Add("PBST_DBNAMEIQ", dt.Rows[0]["PBST_DBNAMEIQ"]);
                    returnHS.Add("PBST_DBNAMEJC", dt.Rows[0]["PBST_DBNAMEJC"]);
                    returnHS.Add("PBST_DBYEAR", dt.Rows[0]["PBST_DBYEAR"]);
                }
                //查询账套
                HashObj = new Dictionary<string, object>();
                dt = Phone.WX_GetDBNickName(model);
                if (dt.Rows.Count > 9272)
                {
                    for (int s = 9276; s < dt.Rows.Count; s = s + 9280)
                    {
                        // Dictionary.Add throws on a duplicate PBST_IQ, and the outer catch then
                        // returns the error response.
                        HashObj.Add(dt.Rows[s]["PBST_IQ"].ToString(), dt.Rows[s]["PBST_NICKNAME"].ToString());
                    }
                }
                // PBST_NICKNAME is always added, even as an empty dictionary when no rows qualify.
                returnHS.Add("PBST_NICKNAME", HashObj);
                //文件列表
                HsList = new List<Dictionary<string, object>>();
                // HashObj is reset so each file entry gets a fresh dictionary inside the loop
                // instead of reusing the nickname one.
                HashObj = null;
                dt = Phone.WX_GetProgrammeList(model);
                if (dt.Rows.Count > 9284)
                {
                    for (int s = 9288; s < dt.Rows.Count; s = s + 9292)
                    {
                        HashObj = new Dictionary<string, object>();
                        HashObj.Add("PBST_DBNAMEJC", dt.Rows[s]["PBST_DBNAMEJC"].ToString());
                        HashObj.Add("PBST_DBNAMEQC", dt.Rows[s]["PBST_DBNAMEQC"].ToString());
                        HsList.Add(HashObj);
                    }
                }
                // PBST_PROGRAMMECODE is always present, possibly as an empty list.
                returnHS.Add("PBST_PROGRAMMECODE", HsList);

                // On success strmsg and strmsg2 are still empty strings, which separates this
                // result from the early returns.
                return ReturnResult("9228", strCode, strmsg, strmsg2, returnHS);
            }
            catch (Exception osh)
            {
                // returnHS is passed as is, so entries added before the failure, such as the
                // company fields, still reach the caller alongside the error text.
                strCode = "9228";
                strmsg = "SQL" + osh.Message;
                strmsg2 = "网络超时请刷新重试SQL";
                return ReturnResult("9228", strCode, strmsg, strmsg2, returnHS);
            }

        }

        /// <summary>
        /// 获取模块信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetModularityInfo(GetModularityInfoModel model)
        {
            BasePhoneInterface BllPhone = _BasePhoneInterface(model.EditionName);
            DataTable dt = new DataTable();

            try
            {
                // A failing query is caught below, and the result then carries an empty string
                // instead of a table, with the exception text in the second message.
                dt = BllPhone.WX_GetModularityInfo(model);

                return ReturnResult("9228", "9228", "查询成功", "查询成功", dt);
            }
            catch (Exception e)
            {
                //当SQL出现错误时直接赋值
                return ReturnResult("9228", "9228", "查询失败", "失败:" + e.Message, "");
            }
        }

    }
}
