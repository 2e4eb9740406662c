/*
 * Lists waybills awaiting dispatch through a paged stored procedure, and checks whether selected
 * waybills may be assigned; both return a WebResResult serialized to JSON. The listing path copies
 * the query model into string parameters, turning nulls into empty strings, then reads a status
 * row ahead of the data table. The eligibility check builds a quoted IN list for an inline SQL
 * query and passes the same request on to JudgeMultipleIduty only when no blocking rows come back.
 * Each method takes a DbContext from PubInstance and releases it in a finally block, and
 * exceptions become error responses instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Model;
using Newtonsoft.Json;
using System.Data;
using static EVTAVIA.Common;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Data.SqlClient;
using static EVTAVIA.Common;
using Quartz;
using Quartz.Impl;
using System.IO.IsolatedStorage;
using DBUtility;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 后段调度相关API接口类
    /// </summary>
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 获取配载调度汇总明细
        /// </summary>
        public string GetDispatchBillSetData(Model.Web_Query.GetDispatchBillSetDataModelN data)
        {
            WebResResult result = new WebResResult();
            result.Tag = WebResTag.Ok;
            // Declared outside the try so the finally block can still dispose it if an exception
            // is thrown later in the method.
            DbContext dbContext = null;
            object paraValues = null;
            string procName = "";
            try
            {
                dbContext = PubInstance.DbContext;

                //开单时间开始
                string iWoStartDate = data.VcStartData;

                //开单时间截至
                string iWoEndDate = data.VcEndData;

                //按发站
                string VcStarNameDetail = (data.VcStarName == null || data.VcStarName == "") ? "" : data.VcStarName.Replace("'", "");

                //按到站
                string VcArrNameDetail = (data.VcArrName == null || data.VcArrName == "") ? "" : data.VcArrName.Replace("'", "");

                //按承运公司
                string VcCarrierName = (data.VcCarrierName == null || data.VcCarrierName == "") ? "" : data.VcCarrierName.ToString().Replace("'", "");

                //按专线公司
                string iBrandId = data.IBrandId == null ? "" : data.IBrandId.ToString();

                //指派时间大于
                string scoop = data.Scoop == null ? "" : data.Scoop.ToString();

                //指派时间小于
                string cheat = data.Cheat == null ? "" : data.Cheat.ToString();

                //是否指派
                string dzistate = data.DZIState == null ? "" : data.DZIState.ToString();

                //客户名称
                string vcnum = data.VcnumState == null ? "" : "'" + data.VcnumState;

                //按车牌号
                string vehiclenum = data.VehicleNumState == null ? "" : data.VehicleNumState.ToString().Replace("'", "");

                //业务类型
                string theService = data.TheService == null ? "" : data.TheService.ToString();

                string outbillnature = data.OutBillNature == null ? "" : data.OutBillNature.ToString();

                //开发城市
                string developCity = data.VcCity == null ? "" : data.VcCity.ToString();

                string date = data.Date == null ? "" : data.Date.ToString();


                //运单编号
                string vcBillNumber = data.VcBillNumber == null ? "" : data.VcBillNumber.ToString();

                string driverIphone = data.driverIphone == null ? "" : data.driverIphone.ToString();

                //驾驶员名称
                string driverName = data.driverName == null ? "" : data.driverName.ToString();

                // string.IsNullOrEmpty maps both null and "" to "", and these three values are
                // passed on without the quote stripping applied to the station, carrier and plate
                // fields.
                string outBillNumber = string.IsNullOrEmpty(data.VcOutBillNumber) ? "" : data.VcOutBillNumber;

                string goodsName = string.IsNullOrEmpty(data.VcGoodsName) ? "" : data.VcGoodsName;

                string createUser = string.IsNullOrEmpty(data.VcCreateUser) ? "" : data.VcCreateUser;

                // IState, IOrderBy, Page, PageSize and Ai are passed exactly as received, without
                // the null-to-empty conversion applied to the other fields.
                paraValues = new
                {
                    VcStartData = iWoStartDate,
                    VcEndData = iWoEndDate,
                    VcStarName = VcStarNameDetail,
                    VcArrName = VcArrNameDetail,
                    VcCarrierName = VcCarrierName,
                    IBrandId = iBrandId,
                    Scoop = scoop,
                    Cheat = cheat,
                    DZIState = dzistate,
                    VcnumState = vcnum,
                    VehicleNumState = vehiclenum,
                    TheService = theService,
                    OutBillNature = outbillnature,
                    VcCity = developCity,
                    Date = date,
                    VcBillNumber = vcBillNumber,
                    DriverIphone = driverIphone,
                    DriverName = driverName,
                    VcOutBillNumber = outBillNumber,
                    IState = data.IState,
                    VcGoodsName = goodsName,
                    IOrderBy = data.IOrderBy,
                    VcCreateUser = createUser,
                    Page = data.page,
                    PageSize = data.pagesize,
                    Ai = data.ai
                };

                procName = "V5_GetNeedDispatchBillOrder_Page";
                // The code expects at least two tables back: the first holds a status row, the
                // second holds the page of bills.
                DataTable[] ds = dbContext.ExecuteDataTables(procName, paraValues, null, null, CommandType.StoredProcedure);
                // The first row of the first table carries a Result flag, where "1" means success;
                // any other value sends back that row's Msg column as the error message.
                if (ds[0].Rows[0]["Result"].ToString() == "1")
                {
                    result.Tag = WebResTag.Ok;
                    // Total is read by position from the second column of the status row, so a row
                    // (Result=1, 57) gives a Total of 57; changing the column order in the
                    // procedure output changes this value.
                    result.Total = Convert.ToInt32(ds[0].Rows[0][1]);
                    result.Message = ds[1];
                    return PubInstance.ResulteResultToJson(result);
                }
                result.Tag = WebResTag.Error;
                result.Message = ds[0].Rows[0]["Msg"];
                return PubInstance.ResulteResultToJson(result);
            }
            catch (Exception ex)
            {
                // The exception text goes into ErrMessage, while Message gets a fixed description.
                result.ErrMessage = ex.Message;
                result.Tag = WebResTag.Error;
                result.Message = "获取配载调度汇总明细失败";
                return PubInstance.ResulteResultToJson(result);
            }
            finally
            {
                // Runs on every exit path, including the early success return inside the try.
                if (dbContext != null)
                    PubInstance.DbContextDispose(dbContext);
            }
        }

        /// <summary>
        /// 校验所选运单是否可以指派
        /// </summary>
        public string JudgeDispatchBillEligibility(Model.Web_Query.SetDispatchInfo data)
        {
            WebResResult result = new WebResResult();
            result.Tag = WebResTag.Ok;
            try
            {
                string datamsg = "";
                // If this list is null, the foreach throws, and the outer catch turns that into
                // the failure response.
                System.Collections.Generic.List<Model.Web_Query.CheckDispatchBillInfo> DispatchBillIduty = data.DispatchBillIduty;
                
                foreach (var item in DispatchBillIduty)
                {
                    // Each item adds its bill number, dispatch id and bill date as three quoted
                    // values, with embedded quotes doubled; an item (A1, D1, X) appends
                    // ,'A1','D1','X'.
                    datamsg += string.Format(",'" + Convert.ToString(item.VcBillNumber).Replace("'", "''")
                        + "','" + Convert.ToString(item.VcDispatchId).Replace("'", "''")
                        + "','" + Convert.ToString(item.VcBillDate).Replace("'", "''") + "'");
                }
                //去掉后面的“,”
                datamsg = datamsg.TrimEnd(',');
                //去掉前面的“,”
                char[] charsToTrim = { ',', ',' };
                // Only the leading comma is ever present, so this trim turns ,'A1','D1','X' into
                // 'A1','D1','X'. An empty list leaves IN (), which SQL Server rejects, and the
                // request ends in the catch.
                datamsg = datamsg.TrimStart(charsToTrim);

                DbContext dbContext = PubInstance.DbContext;
                try
                {
                    // A matching bill blocks assignment when it is active (iState 1), is not in
                    // VcProvinceState 5, and has no VcRelationDispatchID.
                    string strSql = " SELECT * FROM T_BillDispatch (NOLOCK) WHERE VcBillNumber IN (" + datamsg + ") and VcProvinceState<>5  AND  VcRelationDispatchID is null AND iState = '1' ";
                    DataTable dt = dbContext.ExecuteDataTable(strSql, null, null, null, CommandType.Text);
                    if (dt.Rows.Count > 0)
                    {
                        result.Tag = WebResTag.Error;
                        // The blocking rows themselves are returned, so the caller can see which
                        // bills failed the check.
                        result.Message = dt;
                        return PubInstance.ResulteResultToJson(result);
                    }
                    else
                    {
                        // Only when no blocking row is found does the request go on to the second
                        // check, whose result is returned unchanged.
                        return JudgeMultipleIduty(data);
                    }
                }
                finally
                {
                    // This inner finally runs before the outer catch handles any exception, so the
                    // context is released on both the success and the failure paths.
                    if (dbContext != null)
                        PubInstance.DbContextDispose(dbContext);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Tag = WebResTag.Error;
                result.Message = "校验运单指派资格失败";
                return PubInstance.ResulteResultToJson(result);
            }
        }
    }
}
