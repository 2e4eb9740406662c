/*
 * Exposes dispatch HTTP endpoints that return every result as a JSON string, never as a thrown
 * error. Each method builds a response object, calls either T_DispatchBll or a DbContext stored
 * procedure or SQL statement, fills status, data and count, and serializes it with JsonHelper.
 * Exceptions are caught per method and turned into the same JSON shape with the exception text in
 * Message. Methods that open a DbContext dispose it in a finally block. No state is shared between
 * calls except the inherited Context and UserInfo, which are passed down to the data layer.
 */
using DBUtility;
using Model;
using static Model.Web_Query;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Web;
using System.Web.Http;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 物流通调度管理接口
    /// </summary>
    public partial class WltDispatchController : BaseController
    {
        #region 3.1 获取坐标接口
        /// <summary>
        /// 获取年卡司机坐标接口
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public string GetLatitudeAndLongitude(string KtypeID)
        {
            WebResResult Res = new WebResResult();
            // Status starts as SYSTEMERROR so that the catch path returns that code without
            // setting it again.
            Res.Status = (int)StatusCode.SYSTEMERROR;

            try
            {
                DataTable dt = T_DispatchBll.GetLatitudeAndLongitude(Context, KtypeID, UserInfo);
                // An empty table is not treated as success: the client gets ERROR with a text
                // message in Data instead of an empty array. Only a non-empty result yields OK
                // with the table itself.
                if (dt.Rows.Count == 0)
                {
                    Res.Data = "操作成功,但返回数据为空";
                    Res.Status = (int)StatusCode.ERROR;
                }
                else
                {
                    Res.Status = (int)StatusCode.OK;
                    Res.Data = dt;
                }

                return JsonHelper.ToJson(Res);
            }
            catch (Exception ex)
            {
                Res.Message = ex.Message;
                Res.Data = "3.1 获取坐标接口查询异常";
                return JsonHelper.ToJson(Res);
            }
        }
        #endregion

        #region 3.2 获取需要定位的运单接口
        /// <summary>
        /// 获取需要定位的运单接口
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public string GetNoLngLatBillList(GetNoLngLatBillListModel data)
        {
            WebResResult Res = new WebResResult();
            Res.Status = (int)StatusCode.SYSTEMERROR;

            try
            {
                string UserID = data.UserID;
                string Sender = data.Sender;
                // Doubling single quotes turns a value such as O'Neil into O''Neil; empty or null
                // codes become an empty string rather than null, so the procedure always receives
                // a string for these two fields.
                string ReceiveCode = !(string.IsNullOrEmpty(data.ReceiveCode)) ? data.ReceiveCode.Replace("'", "''") : "";
                string VehicleCode = !(string.IsNullOrEmpty(data.VehicleCode)) ? data.VehicleCode.Replace("'", "''") : "";
                Object obj = new { UserID = UserID, Sender = Sender, ReceiveCode = ReceiveCode, VehicleCode = VehicleCode, ReceiverAddress = data.ReceiverAddress, SiteCode = "", SiteName = "", QueryDate = "480", BillNumber = data.BillNumber, QueryCount = data.QueryCount };
                string tsql;
                // The context is created outside the inner try, so the finally below disposes it
                // on both the success and the failure path; an exception raised while creating it
                // goes straight to the outer catch.
                DbContext dbContext = DbContext.GetDbContext(WMS_TConfigHelper.LocalConnString, Context);

                try
                {
                    tsql = string.Format("{0}sp_get_No_Wool_VehicleList", Const.WMS_GD_DB);

                    // The procedure returns at least two result sets: the first holds a single
                    // status row and the second holds the bill list that is sent to the client.
                    DataTable[] tables = dbContext.RunProc(tsql, obj, null, null, CommandType.StoredProcedure);
                    // Success is recognized only when the status row echoes the same value that
                    // was passed as QueryDate. Any other value is treated as a refusal whose
                    // reason is in the Message column.
                    if (tables[0].Rows[0]["AutoRefres"].ToString() == "480")
                    {
                        Res.Status = (int)StatusCode.OK;
                        // The total count is read by column position 1 of the status row, not by
                        // name, so the procedure's column order matters. A DBNull there makes
                        // Convert throw, and the outer catch then returns SYSTEMERROR.
                        Res.TotalResultNumber = Convert.ToInt32(tables[0].Rows[0][1]);
                        Res.Data = tables[1];
                        return JsonHelper.ToJson(Res);
                    }

                    Res.Data = tables[0].Rows[0]["Message"].ToString();
                    return JsonHelper.ToJson(Res);
                }
                finally
                {
                    if (dbContext != null)
                        dbContext.Dispose();
                }
            }
            catch (Exception ex)
            {
                Res.Message = ex.Message;
                Res.Data = "获取需要定位的提货单异常";
                return JsonHelper.ToJson(Res);
            }
        }
        #endregion

        #region 3.3 更新运单坐标接口
        /// <summary>
        /// 更新运单坐标接口
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public string UpdateBelratorLatitude(UpdateBelratorLatitudeModel model)
        {
            WebResResult Res = new WebResResult();

            try
            {
                // The change log entry is keyed by BillID; its returned id is only carried along
                // in the parameter object below.
                GraspBaseData _GraspBaseData = new GraspBaseData();
                // The change log entry is written before the belrator update and stays even when
                // the update then matches no row or throws.
                int result = _GraspBaseData.Add(Context, UserInfo, GraspBaseDataEnum.UpdateLatitude, model.BillID);
                string strSql = @"update belrator set UpdateLatitude = @UpdateLatitude, UpdateLongitude=@UpdateLongitude, UpdateDate= @UpdateDate where BillID=@BillID";

                // UpdateDate is formatted from the web server's local clock, not the database's.
                // ID is supplied to the parameter object although the UPDATE text does not
                // reference @ID.
                object obj = new { ID = result, BillID = model.BillID, UpdateLatitude = model.UpdateLatitude, UpdateLongitude = model.UpdateLongitude, UpdateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };

                DbContext dbContext = DbContext.GetDbContext(WMS_TConfigHelper.LocalConnString, Context);
                try
                {
                    int number = dbContext.ExecuteNonQuery(strSql, obj);
                    // Zero affected rows means no belrator row has this BillID, so it is reported
                    // as ERROR rather than thrown.
                    if (number <= 0)
                    {
                        Res.Data = "更新失败";
                        Res.Status = (int)StatusCode.ERROR;
                    }
                    else
                    {
                        Res.Data = "更新成功";
                        Res.Status = (int)StatusCode.OK;
                    }
                    return JsonHelper.ToJson(Res);
                }
                finally
                {
                    if (dbContext != null)
                        dbContext.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Status is set only here on the failure path because this method, unlike the
                // others, does not preset it.
                Res.Status = (int)StatusCode.SYSTEMERROR;
                Res.Message = ex.Message;
                return JsonHelper.ToJson(Res);
            }
        }
        #endregion

        #region 3.4 通过BillID获取中转部排序数量详情信息接口
        /// <summary>
        /// 接口3.4 通过BillID获取中转部排序数量详情信息接口
        /// </summary>
        /// <param name="BillID"></param>
        /// <returns></returns>
        [HttpGet]
        public string GetCarLoadBillIndexSortInfo(string BillID)
        {
            // ResponseData uses a Success flag and Msg rather than a status code, so clients of
            // this endpoint read a different JSON shape from the other endpoints.
            ResponseData res = new ResponseData();
            res.Success = false;

            try
            {
                DataTable dt = T_DispatchBll.GetCarLoadBillIndexSortInfo(Context, BillID, UserInfo);
                // Unlike 3.1, an empty table still counts as success here and is returned as an
                // empty Data array.
                res.Success = true;
                res.Data = dt;
                return JsonHelper.ToJson(res);
            }
            catch (Exception ex)
            {
                res.Msg = ex.Message;
                return JsonHelper.ToJson(res);
            }
        }
        #endregion

        #region 3.5 获取调度终止原因
        /// <summary>
        /// 接口2.6.86.1 获取调度终止原因
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public string GetDispatchStopReason(DispatchStopReason model)
        {
            WebResResult Res = new WebResResult();
            Res.Status = (int)StatusCode.SYSTEMERROR;

            try
            {

                int TotalResultNumber = (int)StatusCode.NotFoundData;

                // The data layer assigns TotalResultNumber through the out parameter; it is copied
                // into the response so the client can page through the list.
                DataTable dt = T_DispatchBll.GetDispatchStopReasonList(Context, model, UserInfo, out TotalResultNumber);
                Res.TotalResultNumber = TotalResultNumber;
                Res.Status = (int)StatusCode.OK;
                Res.Data = dt;

                return JsonHelper.ToJson(Res);
            }
            catch (Exception ex)
            {
                Res.Message = ex.Message;
                return JsonHelper.ToJson(Res);
            }
        }
        #endregion

        #region 3.6 获取调度签到情况列表
        /// <summary>
        /// 调度签到情况列表
        /// </summary>
        /// <param name="DispatchDate_Begin"></param>
        /// <param name="DispatchDate_End"></param>
        /// <param name="DispatchUserID"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        [HttpGet]
        public string GetDispatchPercentageList(string DispatchDate_Begin, string DispatchDate_End, string DispatchUserID, int Page, int PageSize)
        {
            WebResResult Res = new WebResResult();
            // If the data layer throws, dt is never assigned into the response, so Data stays
            // unset in the error JSON.
            DataTable dt = new DataTable();

            Res.Status = (int)StatusCode.SYSTEMERROR;
            int TotalResultNumber = (int)StatusCode.NotFoundData;

            try
            {
                // Paging values and date bounds are passed to the data layer unchanged, without
                // any check in this method.
                dt = T_DispatchBll.GetDispatchPercentageList(Context, DispatchDate_Begin, DispatchDate_End, DispatchUserID, Page, PageSize, UserInfo, out TotalResultNumber);
                Res.TotalResultNumber = TotalResultNumber;
                Res.Status = (int)StatusCode.OK;
                Res.Data = dt;
                return JsonHelper.ToJson(Res);
            }
            catch (Exception ex)
            {
                Res.Message = ex.Message;
                return JsonHelper.ToJson(Res);
            }
        }
        #endregion

        /// <summary>
        /// 获取单据类型
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public string GetBillTypeForDispatchPercentage()
        {
            WebResResult Res = new WebResResult();
            Res.Status = (int)StatusCode.SYSTEMERROR;

            try
            {
                // The context is opened before the inner try so that its finally always releases
                // it once creation has succeeded.
                DbContext dbcontext = DbContext.GetDbContext(WMS_TConfigHelper.LocalConnString, Context);
                try
                {
                    string dispatchTypeSql = string.Empty;

                    // The value is read from the request's query string or form collection through
                    // Context.Request.
                    if (!string.IsNullOrEmpty(Context.Request["enableState"]))
                    {
                        dispatchTypeSql = dispatchTypeSql + " and IsWork = ";
                    }

                    string sql = string.Format("{0}Sp_Get_BillTypeForDispatchPercentage ", Const.WMS_GD_DB) + dispatchTypeSql;
                    // Only the first result set is used, and it goes straight to Data.
                    DataTable dt = dbcontext.GetDataTable(sql, null, null, null, CommandType.StoredProcedure);
                    Res.Status = (int)StatusCode.OK;
                    Res.Data = dt;
                    return JsonHelper.ToJson(Res);
                }
                finally
                {
                    if (dbcontext != null)
                        dbcontext.Dispose();
                }
            }
            catch (Exception ex)
            {
                Res.Message = ex.Message;
                // On failure Data holds a text message, whereas GetDispatchBillTypeList returns an
                // empty table instead.
                Res.Data = "获取单据类型异常";
                return JsonHelper.ToJson(Res);
            }
        }

        /// <summary>
        /// 获取调度单据类型列表
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public string GetDispatchBillTypeList()
        {
            WebResResult Res = new WebResResult();
            Res.Status = (int)StatusCode.SYSTEMERROR;

            try
            {
                DbContext dbcontext = DbContext.GetDbContext(WMS_TConfigHelper.LocalConnString, Context);
                try
                {
                    // This calls the same procedure as GetBillTypeForDispatchPercentage but never
                    // reads enableState.
                    string sql = string.Format("{0}Sp_Get_BillTypeForDispatchPercentage ", Const.WMS_GD_DB);
                    DataTable dt = dbcontext.GetDataTable(sql, null, null, null, CommandType.StoredProcedure);
                    Res.Status = (int)StatusCode.OK;
                    Res.Data = dt;
                    return JsonHelper.ToJson(Res);
                }
                finally
                {
                    if (dbcontext != null)
                        dbcontext.Dispose();
                }
            }
            catch (Exception ex)
            {
                Res.Message = ex.Message;
                // An empty DataTable serializes as an empty array, so clients get list-shaped Data
                // even when the call fails.
                Res.Data = new DataTable();
                return JsonHelper.ToJson(Res);
            }
        }
    }
}
