/*
 * Serves dispatch report requests. Nearly every method resolves a BasePhoneInterface from the
 * company name in the request model, fetches one or more DataTables, and wraps them in a
 * HashObject through GetJsonHasObject with a status code and a message. Several methods first pass
 * their tables through JsonDataTable with the model's authority level minus the inherited
 * Authority. The two settlement reports also aggregate column totals into a dictionary, keeping
 * literal defaults when no rows come back. Where a try block exists, a caught exception's message
 * is passed to WX.SendErr, and the failure response carries whatever payload object has been built
 * so far.
 */
using System;
using System.Collections.Generic;
using RALMEVEL.HashObject;
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using System.Data;

namespace BLL.Interface
{
    public partial class GetDispatchTeamUserBLL : BaseInterfaceBLL
    {

        /// <summary>
        /// Created once per BLL instance and used only by GetDispatchTeamUserInfo; the other
        /// methods choose their data source per request through GetPhoneInterface.
        /// </summary>
        DBUtility.PhoneInterface.GetDispatchTeamUserDAL dal = new DBUtility.PhoneInterface.GetDispatchTeamUserDAL();
                
        /// <summary>
        /// 获取派工团队成员统计
        /// </summary>
        /// <returns></returns>
        public HashObject GetDispatchTeamUserInfo(DispatchTeamUser model)
        {
            // The DAL result is returned as is, without the GetJsonHasObject wrapping the other
            // methods apply, so its status and message shape are whatever the DAL builds.
            return dal.GetDispatchTeamUserInfo(model);
        }

       
        /// <summary>
        /// 派工停工统计信息
        /// </summary>
        /// <returns></returns>
        public HashObject GetDispatchStopReason(DispatchStopReason model)
        {
            // The implementation is picked from the company name carried in the model, so the same
            // request type can reach a different data source for each company.
            BasePhoneInterface phoneInterface = GetPhoneInterface(GetCompanyNameFromModel(model));
            // The fetch runs before the try block, so an exception thrown here is not caught by
            // this method and reaches the caller.
            DataTable dt = phoneInterface.GetDispatchStopReason(model);
            try
            {
                return GetJsonHasObject(GetHashReturn(),3422, "", "", dt);
            }
            catch (Exception er)
            {
                // On failure the same table is still returned, together with this report's GetText
                // message, under the other status code.
                WX.SendErr(er.Message);
                return GetJsonHasObject(GetHashReturn(), 3486, "", GetText(19859), dt);
            }
        }


        /// <summary>
        /// 获取派工百分比账单统计信息接口
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetDispatchPercentageBillList(GetDispatchPercentageByEmployee model)
        {
            BasePhoneInterface phoneInterface = GetPhoneInterface(GetCompanyNameFromModel(model));
            // As in GetDispatchStopReason, only the response building sits inside the try, and the
            // table fetched here is returned in both branches.
            DataTable dt = phoneInterface.GetDispatchPercentageBillList(model);
            try
            {
                return GetJsonHasObject(GetHashReturn(),3422, "", "", dt);
            }
            catch (Exception er)
            {
                WX.SendErr(er.Message);
                return GetJsonHasObject(GetHashReturn(), 3486, "", GetText(20267), dt);
            }
        }

        /// <summary>
        /// 派工退单报表接口
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetDispatchGiveBackGoodsReport(GetDispatchGiveBackGoodsReportModel Model)
        {
            // Both tables start empty and are filled by the phone interface through ref, so if it
            // leaves one untouched the response still holds an empty table for it rather than
            // null.
            DataTable dtWithOutPrice = new DataTable();
            DataTable dtWithPrice = new DataTable();
            HashObject j_hash_back = new HashObject();

            BasePhoneInterface phoneInterface = GetPhoneInterface(GetCompanyNameFromModel(Model));
            HashObject chkresult = phoneInterface.GetDispatchGiveBackGoodsReport(Model, ref dtWithOutPrice, ref dtWithPrice);

            // Each table goes through JsonDataTable with the model's authority level minus this
            // instance's Authority, and the results are keyed dtWithOutPrice and dtWithPrice;
            // unlike the other reports, this happens unconditionally and there is no try block.
            j_hash_back.Add("dtWithOutPrice", JsonDataTable(this, dtWithOutPrice, GetModelAuthority(Model.Authority) - Authority));
            j_hash_back.Add("dtWithPrice", JsonDataTable(this, dtWithPrice, GetModelAuthority(Model.Authority) - Authority));

            return GetJsonHasObject(GetHashReturn(),3422, "", "", j_hash_back);
        }

        /// <summary>
        /// 派工退单界面接口
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetDispatchGiveBackIndex(GetDispatchGiveBackIndexModel Model)
        {
            BasePhoneInterface phoneInterface = GetPhoneInterface(GetCompanyNameFromModel(Model));
            DataTable dt = phoneInterface.GetDispatchGiveBackIndex(Model);

            // This check compares the raw Authority string with a literal, while the settlement
            // and performance reports test GetModelAuthority(...) != 0; only a model whose
            // Authority equals that literal gets its table passed through JsonDataTable.
            if (Model.Authority == "3486")
            {
                dt = JsonDataTable(this, dt, GetModelAuthority(Model.Authority) - Authority);
            }

            return GetJsonHasObject(GetHashReturn(),3422, "", "", dt);
        }

        /// <summary>
        /// 派工退单配件明细界面接口
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetDispatchGiveBackPTypeBody(GetDispatchGiveBackPTypeBodyModel Model)
        {
            BasePhoneInterface phoneInterface = GetPhoneInterface(GetCompanyNameFromModel(Model));
            DataTable dt = phoneInterface.GetDispatchGiveBackPTypeBody(Model);

            // The detail rows are returned as fetched, with no authority processing.
            return GetJsonHasObject(GetHashReturn(),3422, "", "", dt);
        }

        /// <summary>
        /// 派工结算报表接口
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetUserDispatchAccountReport(GetUserDispatchAccountReportModel model)
        {
            BasePhoneInterface phoneInterface = GetPhoneInterface(GetCompanyNameFromModel(model));

           
            Dictionary<string, object> Dict = new Dictionary<string, object>();
            DataTable dt = phoneInterface.GetUserDispatchAccountReport(model);

            // Every total starts as the same string literal, and that literal is what the response
            // carries for each key when the query returns no rows.
            string TotalmanDays = "3486", TotalonDutyPay = "3486", TotalpositionPay = "3486", TotalyeZhuPay = "3486", TotalreimbursedFreeAmount = "3486",
                TotalothersPay = "3486", TotalotherExpenseAmount = "3486", TotalothersAward = "3486", TotalreimbursedFee = "3486",
                TotalachievementPay = "3486", TotaltotalAmount = "3486";
            try
            {

                if (dt.Rows.Count > 0)
                {
                    // Each total is the value WX.ExecuteScalarForHashtable yields for that column
                    // with "SUM", passed through WX.GetFloatType and turned into a string by
                    // concatenation; the totals are taken before the authority step below, so they
                    // come from the table as fetched.
                    TotalmanDays = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt,"TotalmanDays","SUM")) + "";
                    TotalonDutyPay = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt,"TotalonDutyPay","SUM")) + "";
                    TotalpositionPay = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt,"TotalpositionPay","SUM")) + "";
                    TotalyeZhuPay = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt,"TotalyeZhuPay","SUM")) + "";
                    TotalreimbursedFreeAmount = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt,"TotalreimbursedFreeAmount","SUM")) + "";
                    TotalothersPay = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt,"TotalothersPay","SUM")) + "";
                    TotalotherExpenseAmount = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt,"TotalotherExpenseAmount","SUM")) + "";
                    TotalothersAward = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt,"TotalothersAward","SUM")) + "";
                    TotalreimbursedFee = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt,"TotalreimbursedFee","SUM")) + "";
                    TotalachievementPay = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt,"TotalachievementPay","SUM")) + "";
                    TotaltotalAmount = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt,"TotaltotalAmount","SUM")) + "";
                }

                // An authority level of zero leaves the table as fetched; any other level replaces
                // it with the JsonDataTable result for that level minus Authority.
                if (GetModelAuthority(model.Authority) != 0)
                {
                    dt = JsonDataTable(this, dt, GetModelAuthority(model.Authority) - Authority);
                }

                // Keys match the column names used for the totals, so a caller reads each total
                // under the column it came from, with the row table under dt.
                Dict.Add("TotalmanDays", TotalmanDays);
                Dict.Add("TotalonDutyPay", TotalonDutyPay);
                Dict.Add("TotalpositionPay", TotalpositionPay);
                Dict.Add("TotalyeZhuPay", TotalyeZhuPay);
                Dict.Add("TotalreimbursedFreeAmount", TotalreimbursedFreeAmount);
                Dict.Add("TotalothersPay", TotalothersPay);
                Dict.Add("TotalotherExpenseAmount", TotalotherExpenseAmount);
                Dict.Add("TotalothersAward", TotalothersAward);
                Dict.Add("TotalreimbursedFee", TotalreimbursedFee);
                Dict.Add("TotalachievementPay", TotalachievementPay);
                Dict.Add("TotaltotalAmount", TotaltotalAmount);
                Dict.Add("dt", dt);

                return GetJsonHasObject(GetHashReturn(),3422, "", "", Dict);
            }
            catch (Exception er)
            {
                WX.SendErr(er.Message);
                // Dict is filled only after the totals and the authority step, so an exception
                // before the Add calls returns it empty.
                return GetJsonHasObject(GetHashReturn(), 3486, "", GetText(21252), Dict);
            }
        }


        /// <summary>
        /// 派工结算报表二级详情接口
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetUserDispatchAccountDetailReport(GetUserDispatchAccountDetailReportModel model)
        {
            BasePhoneInterface phoneInterface = GetPhoneInterface(GetCompanyNameFromModel(model));

            // The summary query takes a GetUserDispatchAccountReportModel, so the detail request's
            // filters are copied into one to reuse that query for the header totals.
            Model.JsonClass.GetUserDispatchAccountReportModel Modeldipatch = new Model.JsonClass.GetUserDispatchAccountReportModel();
            DataTable dt2 = new DataTable();
            DataTable Totaldata = new DataTable();

            Dictionary<string, object> Dict = new Dictionary<string, object>();
            Dictionary<string, object> DictRevent = new Dictionary<string, object>();

            // Defaults for the header totals. They are overwritten only when the summary query
            // returns rows and are returned unchanged otherwise.
            DictRevent.Add("TotalmanDays", "3486");
            DictRevent.Add("TotalonDutyPay", "3486");
            DictRevent.Add("TotalpositionPay", "3486");
            DictRevent.Add("TotalyeZhuPay", "3486");
            DictRevent.Add("TotalreimbursedFreeAmount", "3486");
            DictRevent.Add("TotalothersPay", "3486");
            DictRevent.Add("TotalotherExpenseAmount", "3486");
            DictRevent.Add("TotalothersAward", "3486");
            DictRevent.Add("TotalreimbursedFee", "3486");
            DictRevent.Add("TotalachievementPay", "3486");
            DictRevent.Add("TotaltotalAmount", "3486");


            try
            {
                /*****************绑定数据对象参数******************/
                Modeldipatch.Province = model.Province;
                // Only these six fields are set on Modeldipatch, so no other filter on the detail
                // model, Authority included, reaches the summary query.
                Modeldipatch.City = model.City;
                Modeldipatch.District = model.District;
                Modeldipatch.Company = model.Company;
                Modeldipatch.UserType = model.UserType;
                Modeldipatch.UserName = model.UserName;
                /*************************************************/

                //获取数据
                dt2 = phoneInterface.GetUserDispatchAccountReport(Modeldipatch);

                if (dt2.Rows.Count > 0)
                {
                    // Same aggregation as in GetUserDispatchAccountReport, written by indexer into
                    // the preset keys so no key is added twice.
                    DictRevent["TotalmanDays"] = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt2, "TotalmanDays", "SUM")) + "";
                    DictRevent["TotalonDutyPay"] = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt2, "TotalonDutyPay", "SUM")) + "";
                    DictRevent["TotalpositionPay"] = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt2, "TotalpositionPay", "SUM")) + "";
                    DictRevent["TotalyeZhuPay"] = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt2, "TotalyeZhuPay", "SUM")) + "";
                    DictRevent["TotalreimbursedFreeAmount"] = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt2, "TotalreimbursedFreeAmount", "SUM")) + "";
                    DictRevent["TotalothersPay"] = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt2, "TotalothersPay", "SUM")) + "";
                    DictRevent["TotalotherExpenseAmount"] = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt2, "TotalotherExpenseAmount", "SUM")) + "";
                    DictRevent["TotalothersAward"] = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt2, "TotalothersAward", "SUM")) + "";
                    DictRevent["TotalreimbursedFee"] = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt2, "TotalreimbursedFee", "SUM")) + "";
                    DictRevent["TotalachievementPay"] = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt2, "TotalachievementPay", "SUM")) + "";
                    DictRevent["TotaltotalAmount"] = WX.GetFloatType(WX.ExecuteScalarForHashtable(dt2, "TotaltotalAmount", "SUM")) + "";

                }

                // Totaldata is filled through ref alongside the returned detail rows; only
                // dtDetail goes through the authority step, while Totaldata is returned as the
                // phone interface left it.
                DataTable dtDetail = phoneInterface.GetUserDispatchAccountDetailReport(model, ref Totaldata);
                if (GetModelAuthority(model.Authority) != 0)
                {
                    dtDetail = JsonDataTable(this, dtDetail, GetModelAuthority(model.Authority) - Authority);
                }

                // Response layout: dtRevent holds the summary totals, dt1 the ref-filled table and
                // dt2 the detail rows.
                Dict.Add("dtRevent", DictRevent);
                Dict.Add("dt1", Totaldata);
                Dict.Add("dt2", dtDetail);
                return GetJsonHasObject(GetHashReturn(),3422, "", "", Dict);
            }
            catch (Exception er)
            {
                WX.SendErr(er.Message);
                // Dict gets its entries only at the end of the try, so a failure in either query
                // or in the authority step returns it empty.
                return GetJsonHasObject(GetHashReturn(), 3486, "", GetText(21738), Dict);
            }

        }

        /// <summary>
        /// 派工绩效统计报表接口
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetDispatchPerformanceReport(GetDispatchPerformanceReportModel model)
        {
            BasePhoneInterface phoneInterface = GetPhoneInterface(GetCompanyNameFromModel(model));
            // Starts as an empty table so the catch branch has a non-null table to return if the
            // query throws.
            DataTable dt = new DataTable();

            try
            {
                // Unlike most methods here, the fetch sits inside the try, so query failures are
                // caught and reported rather than propagated.
                dt = phoneInterface.GetDispatchPerformanceReport(model);

                if (GetModelAuthority(model.Authority) != 0)
                {
                    dt = JsonDataTable(this, dt, GetModelAuthority(model.Authority) - Authority);
                }
                    
                // Success carries a GetText message instead of the empty message the other reports
                // use.
                return GetJsonHasObject(GetHashReturn(),3422, "", GetText(21765), dt);
            }
            catch (Exception er)
            {
                WX.SendErr(er.Message);
                return GetJsonHasObject(GetHashReturn(), 3486, "", GetText(21792), dt);
            }
        }

    }
}
