/*
 * Freight dispatch controller actions that read lookup data, check and confirm car loading, and
 * report dispatch modes, each returning a Result serialized to JSON. Each action logs its start
 * and then its success or exception. All but GetDispatchMode open a local DbContext for the
 * logged-in user; GetDispatchMode goes through userBLL instead.
 * JudgeCompleteDispatchCarLoadEligibility runs a stored procedure check first and calls
 * CompleteDispatchCarLoad only when that check returns no rows. The confirmation then submits one
 * dispatch bill for each TMP_DispatchList row of the car. Confirmation failures set code to 0,
 * while lookup failures put a log file name or an empty string in the payload instead.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Mvc;
using System.Web.SessionState;
using DBUtility;
using System.Data.OleDb;
using BLL.Interface;
using Newtonsoft.Json;
using Model;
using System.Net.Http.Headers;
using static Model.JsonClass;
using static Model.Web_Query;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 货运调度
    /// </summary>
    public partial class WltDispatchController:BaseController
    {
        #region 调度计划
        #region 获取调度种类列表
        /// <summary>
        /// 获取调度种类列表
        /// </summary>
        /// <returns></returns>
        public string GetStopDispatchReasonList()
        {
            // The start is logged before the try block, so it is recorded even when opening the
            // context throws.
            var result = Result.SuccessResult();
            LogService.Logger(result, Common.GetLogFileName("获取调度种类列表", 46301));
            try
            {
                using (DbContext db = DBContext.GetLocalDBContext(logined, this))
                {
                    string sql = Common.Contact("select * from ZD_StopDispatchReason");
                    // The whole reason table is returned as a DataTable payload with no filtering
                    // or ordering.
                    result.SetSuccessResult(db.ExecuteDT(sql, null, null, null, CommandType.Text));
                    LogService.Logger(result, Common.GetLogFileName("获取调度种类列表", 47567));
                    return result.ToJson();
                }
            }
            catch (Exception ex)
            {
                LogService.Logger(result,ex);
                // On failure the payload is a log file name string instead of a table, and code
                // stays as SuccessResult set it, so callers must check the payload's shape.
                result.SetSuccessResult(Common.GetLogFileName("获取调度种类列表", 33694));
                return result.ToJson();
            }
        }
        #endregion

        #region 获取可调度车辆列表
        /// <summary>
        /// 获取可调度车辆列表
        /// </summary>
        /// <returns></returns>
        public string GetCarListForDispatch()
        {
            var result = Result.SuccessResult();
            LogService.Logger(result, Common.GetLogFileName("获取可调度车辆列表",47850));
            try
            {
                using (DbContext db = DBContext.GetLocalDBContext(logined, this))
                {
                    // Under SQL comparison rules, rows whose CarNumber is NULL are excluded along
                    // with empty ones, because NULL <> '' is not true.
                    string sql = Common.Contact("select * from TMP_DispatchCarList Where CarNumber <> ''");
                    var dt = db.ExecuteDT(sql, null, null, null, CommandType.Text);
                    LogService.Logger(result, Common.GetLogFileName("获取可调度车辆列表", 47567));
                    result.SetSuccessResult(dt);
                    return result.ToJson();
                }
            }
            catch (Exception ex)
            {
                LogService.Logger(result, ex);
                result.SetSuccessResult(Common.GetLogFileName("获取可调度车辆列表",33694));
                return result.ToJson();
            }
        }
        #endregion

        #region 判断确认装车是否可用
        /// <summary>
        /// 判断确认装车是否可用
        /// </summary>
        /// <returns></returns>
        public string JudgeCompleteDispatchCarLoadEligibility(CompleteDispatchCarLoadModel data)
        {
            var result = Result.SuccessResult();
            LogService.Logger(result, Common.GetLogFileName("判断确认装车是否可用", 46313));
            try
            {
                using (DbContext db = DBContext.GetLocalDBContext(logined, this))
                {
                    // The @CarNumber placeholder is added only when a car number is given;
                    // otherwise the procedure runs with no argument, and the null value in the
                    // parameter object goes unused.
                    string sql = Common.Contact("exec CheckCompleteDispatchCarLoadEligibility", data.CarNumber != null ? " @CarNumber" : "");
                    var dt = db.ExecuteDT(sql, new { CarNumber = data.CarNumber }, null, null, CommandType.Text);
                    // Any returned row counts as a blocking condition: those rows go back as the
                    // payload and no bill is generated.
                    if (dt.Rows.Count > 0)
                    {
                        LogService.Logger(result, Common.GetLogFileName("判断确认装车是否可用", 46321));
                        result.SetSuccessResult(dt);
                        return result.ToJson();
                    }
                    else
                    {
                        // Eligible case: the confirmation opens its own context while this one is
                        // still open, and its JSON is passed through unchanged.
                        return CompleteDispatchCarLoad(data);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Logger(result, ex);
                // Exceptions from the eligibility check and from the confirmation it calls are
                // both reported with the confirmation's failure message.
                result.code = 0;
                result.SetSuccessResult("生成单据失败!");
                return result.ToJson();
            }
        }
        #endregion

        #region 确认装车
        /// <summary>
        /// 确认装车
        /// </summary>
        /// <returns></returns>
        public string CompleteDispatchCarLoad(CompleteDispatchCarLoadModel data)
        {
            var result = Result.SuccessResult();
            LogService.Logger(result, Common.GetLogFileName("确认装车", 46325));
            try
            {
                using (DbContext db = DBContext.GetLocalDBContext(logined, this))
                {
                    string sql = Common.Contact("select * from TMP_DispatchList Where CarNumber =", " @CarNumber");
                    // A null car number is sent as an empty string, so the query then matches only
                    // rows whose CarNumber is empty.
                    var dt = db.ExecuteDT(sql, new { CarNumber = data.CarNumber ?? "" }, null, null, CommandType.Text);
                    // type starts at the FullCar value, and each failed submission adds PartCar's
                    // value. The check after the loop treats any total above FullCar as failure.
                    var type = (int)LoadType.FullCar;
                    // A single bill object is reused for every row. Each iteration overwrites the
                    // per-row fields, and the user and operator are set once before the loop.
                    var submitDispatchIV = new SubmitBill();
                    var dispatchBill = new DispatchBill();
                    dispatchBill.UserId = UserId;
                    dispatchBill.DispatchCourseOperator = logined;
                    foreach(DataRow dr in dt.Rows)
                    {
                        dispatchBill.ID = dr["ID"].ToString();
                        dispatchBill.companyName = dr["CompanyName"].ToString();
                        dispatchBill.Remark = "";
                        dispatchBill.Deleted = "0";
                        dispatchBill.DispatchNumber = dr["DispatchNumber"].ToString();
                        dispatchBill.Name = dr["Name"].ToString();
                        dispatchBill.Number = dr["Number"].ToString();
                        // An empty LoadType becomes 0. A non-numeric value throws into the catch,
                        // and by then the bills for earlier rows have already been submitted.
                        dispatchBill.LoadType = string.IsNullOrEmpty(dr["LoadType"].ToString()) ? 0 : int.Parse(dr["LoadType"].ToString());
                        dispatchBill.ReceivableNumber = dr["ReceivableNumber"].ToString();
                        dispatchBill.OrderID = dr["OrderID"].ToString();
                        dispatchBill.SerialNumber = "";
                        dispatchBill.DUser = "";
                        dispatchBill.Unit = "";
                        dispatchBill.IsAndroid = "1";
                        dispatchBill.DDate = DateTime.Now;
                        dispatchBill.Type = ((int)DispatchBillType.CommodityShipment).ToString();
                        dispatchBill.PackageID = dr["PackageID"].ToString();
                        dispatchBill.StockType = string.Empty;
                        // A fresh Guid for each row gives every submission its own identifier,
                        // even though the object is reused.
                        dispatchBill.BillGuid = Guid.NewGuid();
                        // The submit result is round-tripped through JSON into ReturnList, and
                        // only a Value of exactly "1" counts as success. The loop keeps submitting
                        // the remaining rows after a failure.
                        var returnList = JsonConvert.DeserializeObject<ReturnList>(submitDispatchIV.SubmitDispatchBillList(dispatchBill).ToJson());
                        if (returnList.Value != "1")
                        {
                            type += (int)LoadType.PartCar;
                        }
                    }
                    // With no matching rows, type stays at FullCar, so success is reported even
                    // though no bill was submitted. With two rows and one failure, type becomes
                    // FullCar plus PartCar and the failure branch is taken.
                    if (type > (int)LoadType.FullCar)
                    {
                        result.code = 0;
                        result.SetSuccessResult("生成单据失败!");
                        return result.ToJson();
                    }
                    LogService.Logger(result, Common.GetLogFileName("确认装车", 47567));
                    result.SetSuccessResult("生成单据成功!");
                    return result.ToJson();
                }
            }
            catch (Exception ex)
            {
                LogService.Logger(result, ex);
                result.code = 0;
                result.SetSuccessResult("生成单据失败!");
                return result.ToJson();
            }
        }
        #endregion

        /// <summary>
        /// 获取调度方式
        /// </summary>
        /// <returns></returns>
        public string GetDispatchMode()
        {
            var result = Result.SuccessResult();
            LogService.Logger(result, Common.GetLogFileName("获取调度方式", 47850));
            try
            {
                // No DbContext is opened here; the mode comes from the current user's local
                // record, resolved through userBLL with the logged-in value.
                var mode = userBLL.GetLocalUser(UserId).GetDispatchMode(logined);
                LogService.Logger(result, Common.GetLogFileName("获取调度方式", 47567));
                result.SetSuccessResult(mode);
                return result.ToJson();
            }
            catch (Exception ex)
            {
                LogService.Logger(result, ex);
                result.SetSuccessResult(Common.GetLogFileName("获取调度方式",29366));
                return result.ToJson();
            }
        }
        /// <summary>
        /// 获取调度单据方式
        /// </summary>
        /// <returns></returns>
        public string GetDispatchBillMode() 
        {
            var result = Result.SuccessResult();
            LogService.Logger(result, Common.GetLogFileName("获取调度单据方式", 46337));
            try
            {
                using (DbContext db = DBContext.GetLocalDBContext(logined, this))
                {
                    string sql = Common.Contact("select BillMode From T_ZD_LunchCompanySetting");
                    // The query has no WHERE clause, so the returned BillMode depends on which row
                    // ExecuteSingle picks when the settings table holds several.
                    result.SetSuccessResult(db.ExecuteSingle<string>("", sql, null, null, null, CommandType.Text));
                    LogService.Logger(result, Common.GetLogFileName("获取调度单据方式", 47567));
                    return result.ToJson();
                }
            }
            catch (Exception ex)
            {
                LogService.Logger(result, ex);
                // On failure the payload is an empty string, which callers cannot tell apart from
                // an empty BillMode by the payload alone.
                result.SetSuccessResult("");
                return result.ToJson();
            }
        }
        #endregion
    }
}
