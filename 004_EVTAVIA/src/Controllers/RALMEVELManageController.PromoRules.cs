/*
 * Serves promotion-rule queries for the wholesale ordering area and returns each result as a JSON
 * string. Most actions get a stored procedure name from txDXSercsh.ProName using a constant from
 * Other. They run it through a DbHelperSQL instance bound to the connection string and the current
 * passport id, then wrap the first result table as rows plus a count under code 200, or return
 * code 300 with the exception message. GetNewBillCodeWithPromoType builds the next "ZP" bill code
 * from the latest code that RALMEVELOrderBLL.UpCodeAuto returns, and GetNewBillCodeWithPromoRule
 * wraps that result. GetPromoRuleDetail flattens one row of a promotion and adds five buy-row
 * lookups.
 */
using BLL;
using DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;
using Model;
using EVTAVIA.App_Start;
using Newtonsoft.Json.Converters;
using System.Web.Http;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 批发订货管理
    /// </summary>
    public partial class RALMEVELManageController:BaseController
    {
        /// <summary>
        /// 根据传入的品牌获取该品牌下的所有一级品类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetPtypeUnit(GetPtypeUnit_Request model)
        {
            try
            {
                SqlParameter[] parameters = new SqlParameter[1];
                // The brand code is the only input the procedure receives, so the categories
                // returned depend solely on it and the session.
                parameters[0] = new SqlParameter("@brandCode", model.brandCode);
                DataTable dt = DbHelperSQL.Instance(PubConstant.ConnectionString, CurrentPassportid).Query(BLL.CommonClass.txDXSercsh.ProName(BLL.Other.ProName771), parameters).Tables[0];
                // total is just the row count of the returned table, not a separate paging total.
                return new AppApiResult {code=200,data= new { rows = dt, total = dt.Rows.Count } }.ToJson();
            }
            catch(Exception ex)
            {
                // Any failure, including a missing result table, becomes code 300 with the message
                // and no data.
                return new AppApiResult { code = 300, message = ex.Message }.ToJson();
            }
        }
        /// <summary>
        /// 获取可参与赠品活动的赠品信息
        /// </summary>
        /// <returns></returns>
        public string GetSaleItems()
        {
            try
            {
                // The procedure takes no parameters, so the result depends only on the procedure
                // and the passport-bound helper instance.
                DataTable dt = DbHelperSQL.Instance(PubConstant.ConnectionString, CurrentPassportid).Query(BLL.CommonClass.txDXSercsh.ProName(BLL.Other.ProName785)).Tables[0];
                return new AppApiResult { code = 200, data = new { rows = dt, total = dt.Rows.Count } }.ToJson();
            }
            catch (Exception ex)
            {
                return new AppApiResult { code = 300, message = ex.Message }.ToJson();
            }
        }
        /// <summary>
        /// 获取赠品的关联信息及赠品活动细则信息(积分替代方式)
        /// </summary>
        /// <returns></returns>
        public string GetSaleItemsGiv()
        {
            try
            {
                DataTable dt = DbHelperSQL.Instance(PubConstant.ConnectionString, CurrentPassportid).Query(BLL.CommonClass.txDXSercsh.ProName(BLL.Other.ProName789)).Tables[0];
                return new AppApiResult { code = 200, data = new { rows = dt, total = dt.Rows.Count } }.ToJson();
            }
            catch (Exception ex)
            {
                return new AppApiResult { code = 300, message = ex.Message }.ToJson();
            }
        }
        /// <summary>
        /// Has no try/catch, so any exception reaches the caller; GetNewBillCodeWithPromoRule turns
        /// it into code 300.
        /// </summary>
        public string GetNewBillCodeWithPromoType(string promoType)
        {
            string code = string.Empty;
            DataTable dt =RALMEVELOrderBLL.UpCodeAuto(CurrentPassportInfo.Comcode,promoType,CurrentPassportid);
            string maxCode, newCode;
            DateTime d;
            string value;
            // The first cell holds the latest existing code, and its last 10 characters are read
            // as yyMMdd plus a 4-digit sequence, for example "ZP2403150007" gives "2403150007".
            if (dt.Rows[0][0].ToString() != "")
            {
                value = Microsoft.VisualBasic.Strings.Right(dt.Rows[0][0].ToString(), 10);
            }
            else
            {
                d = DateTime.Now;
                // With no previous code, today's date with sequence 0000 is used, so the increment
                // below yields 0001.
                value = d.ToString("yyMMdd0000");
            }
            maxCode = value;
            newCode = string.Empty;
            if (maxCode != "")
            {
                string _current = maxCode.Substring(0, 6);
                // The last four characters must be digits, or Convert.ToInt32 throws.
                int suffix = Convert.ToInt32(Microsoft.VisualBasic.Strings.Right(maxCode, 4));
                string today = _current;
                d = DateTime.Now;
                // If the latest code is from today, the sequence is incremented: "2403150007"
                // becomes "2403150008". Otherwise the sequence restarts at 0001 under today's
                // date.
                if (today == d.ToString("yyMMdd"))
                {
                    suffix += 1;
                    newCode = _current + suffix.ToString("0000");
                }
                else
                {
                    d = DateTime.Now;
                    newCode = d.ToString("yyMMdd") + "0001";
                }
            }
            if (dt.Rows.Count > 0)
            {
                // The prefix is always "ZP" whatever promoType is; promoType only affects which
                // latest code UpCodeAuto returns.
                code = "ZP" + newCode;
            }
            return code;
        }
        public string GetNewBillCodeWithPromoRule(GetNewCode_Request model)
        {
            try
            {
                // data holds the bare code string rather than a rows/total object.
                return new AppApiResult { code = 200, data = GetNewBillCodeWithPromoType(model.promoType) }.ToJson();
            }
            catch (Exception ex)
            {
                return new AppApiResult { code = 300, message = ex.Message }.ToJson();
            }
        }
        /// <summary>
        /// 获取单个赠品活动下的赠品信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetPromoRuleDetail(GetPromoRuleDetail_Request model)
        {
            // Unlike the other actions, this method has no try/catch, so a database or lookup
            // error propagates to the caller.
            DbHelperSQL _dbhelper = DbHelperSQL.Instance(PubConstant.ConnectionString, CurrentPassportid);
            string txt = CommonClass.txDXSercsh.ProName(Other.ProName772);
            SqlParameter[] pars = new SqlParameter[1];
            pars[0] = new SqlParameter("PromoCode", model.promCode);
            // Only the first row is read for the promotion's fields; any further rows are ignored.
            DataTable dt = _dbhelper.Query(txt, pars).Tables[0];
            // The five buy-row values are fetched through RALMEVELOrderBLL with the company code
            // and promotion code, not from this procedure's result.
            return new AppApiResult
            {
                code = 200,
                data = new
                {
                    PromoCode = dt.Rows[0]["PromoCode"],
                    TotalAmount = dt.Rows[0]["TotalAmount"],
                    UPDiscZ = dt.Rows[0]["UPDiscZ"],
                    GiftDiscription = dt.Rows[0]["GiftDiscription"],
                    PromoRqty = dt.Rows[0]["PromoRqty"],
                    stdgrossqty = dt.Rows[0]["stdgrossqty"],
                    TotalQty_b = dt.Rows[0]["TotalQty_b"],
                    OrderQty_b = dt.Rows[0]["OrderQty_b"],
                    ItemCode = dt.Rows[0]["ItemCode"],
                    ItemName = dt.Rows[0]["ItemName"],
                    ItemUOM = dt.Rows[0]["ItemUOM"],
                    ItemId = dt.Rows[0]["ItemId"],
                    isedit = dt.Rows[0]["isedit"],
                    ItemValue = dt.Rows[0]["ItemValue"],
                    Rownum = dt.Rows[0]["Rownum"],
                    Number = dt.Rows[0]["Number"],
                    buyRow0 = RALMEVELOrderBLL.GetPromoBuyRow0(CurrentPassportInfo.Comcode, model.promCode, CurrentPassportid),
                    buyRow1 = RALMEVELOrderBLL.GetPromoBuyRow1(CurrentPassportInfo.Comcode, model.promCode, CurrentPassportid),
                    buyRow2 = RALMEVELOrderBLL.GetPromoBuyRow2(CurrentPassportInfo.Comcode, model.promCode, CurrentPassportid),
                    buyRow3 = RALMEVELOrderBLL.GetPromoBuyRow3(CurrentPassportInfo.Comcode, model.promCode, CurrentPassportid),
                    buyRow4 = RALMEVELOrderBLL.GetPromoBuyRow4(CurrentPassportInfo.Comcode, model.promCode, CurrentPassportid)
                }
            }.ToJson();
        }
    }
}
