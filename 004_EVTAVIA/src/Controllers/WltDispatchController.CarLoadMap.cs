/*
 * Serves the vehicle load-map summary screens. Each query method cleans its filter strings, has a
 * business-layer helper pack them into a parameter object, runs a site-scoped stored procedure and
 * wraps the returned tables in a JSON response. The three query methods follow one pattern but
 * read their status row from different result-table positions, so each is tied to the layout its
 * procedure call returns. ID filters go through FormatShortGuidIdList, while the status filter
 * only gets the empty check. No state is kept between calls, and each call opens and disposes its
 * own database context.
 */
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json.Converters;
using System;
using System.Data;
using System.Data.SqlClient;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 获取调度单据类型
        /// </summary>
        /// <returns>调度单据类型</returns>
        private static string FormatShortGuidIdList(string ids)
        {
            // Doubles every single quote before the IDs are placed inside the quoted
            // dbo.shortGuid('{0}',...) template, so an input of a'b enters the template as a''b
            // and stays one SQL string literal. The comma-separated input is handed to
            // OOUtils.FormatIds with the same comma as separator.
            return OOUtils.FormatIds(ids.Replace("'", "''"), @"dbo.shortGuid('{0}',22,3,',')", ",");
        }

        /// <summary>
        /// Returns the auto-query result for the menu code given below, cast to string, for the
        /// logged-in user and the current site.
        /// </summary>
        public string GetDispatchBillType()
        {
            // A SQL-style condition string passed to the permission query as its where filter.
            string permission = "MN.MenuCode='MN000107'";
            return (string)AutoQueryHelper.Create(OOUtils.GetLoginUser(), OOUtils.GetSiteID(this)).AutoQueryByPermissionMenuCodeAndWhere(permission);
        }


        /// <summary>
        /// 车辆配家汇总表汇总 
        /// </summary>
        /// <param name="billBeginDate">开单开始时间</param>
        /// <param name="billEndDate">开单结束时间</param>
        /// <param name="stypeID">受理公司ID</param>
        /// <param name="lodeID">装货公司ID</param>
        /// <param name="ktypeID">仓库ID</param>
        /// <param name="etypeID">员工ID</param>
        /// <param name="billStatus">单据状态(1-待配家 2-待发运 3-在途中 4-已完成)</param> 
        /// <param name="searchType">查询模式(1-年 2-月)</param> 
        /// <returns></returns>
        public string GetCarLoadMapBtypeTableSummary(string billBeginDate, string billEndDate, string stypeID, string lodeID, string ktypeID, string etypeID, string billStatus, string searchType,int page,int pageSize)
        {
            // The result starts out marked as failed, so any path that does not reach the success
            // branch reports failure.
            WebResResult oResResult = OOUtils.GetResResult();
            OOUtils.SetSuccessed(oResResult, false);
            try
            {
                string billBeginDate_ = billBeginDate;
                string billEndDate_ = billEndDate;
                // Empty IDs, as judged by OOUtils.IsEmptyguid, become an empty string. Any other
                // value is formatted as a short-guid list.
                string stypeID_ = OOUtils.IsEmptyguid(stypeID) ? "" : FormatShortGuidIdList(stypeID);
                string ktypeID_ = OOUtils.IsEmptyguid(ktypeID) ? "" : FormatShortGuidIdList(ktypeID);
                string etypeID_ = OOUtils.IsEmptyguid(etypeID) ? "" : FormatShortGuidIdList(etypeID);
                // Status values are passed through unformatted when not empty.
                string billStatus_ = OOUtils.IsEmptyguid(billStatus) ? "" : billStatus;
                // The key SummaryFirstKey is the only argument that differs from
                // GetCarLoadMapBtypeListSummary. The table positions read below depend on the
                // result layout this key produces.
                object dict = bsBllTransportBill.SummarySingleParams(billBeginDate_, billEndDate_, stypeID_, ktypeID_, etypeID_, billStatus_, "SummaryFirstKey");
                // The context is bound to the current site ID, and the using block disposes it on
                // both return paths and when an exception is thrown.
                using (DbContext dbContext = DbContext.DbContextWithSiteID(DbHelper.GetConnectionString(), OOUtils.GetSiteID(this)))
                {
                    string procedureName = OOUtils.FormatWlt03PodExecProcedureName("BackSingleSummary");
                    DataTable[] listDataTable = DbHelper.GetDataSetByProceduce(dbContext, procedureName, dict, null, null, CommandType.StoredProcedure);
                    // The status row is the first row of table 4. Only the string "1" counts as
                    // success, so any other value, including a database null (which gives an empty
                    // string), takes the else branch.
                    if (listDataTable[4].Rows[0]["Result"].ToString() == "1")
                    {
                        OOUtils.SetSuccessed(oResResult, true);
                        // The big-data message comes from the first column of the same status row
                        // that holds Result.
                        OOUtils.SetBigDataMessage(oResResult, Convert.ToString(listDataTable[4].Rows[0][0]));
                        OOUtils.SetMainData(oResResult, listDataTable[0]);
                        return OOUtils.GetSuccessedJsonValue(oResResult); 
                    }
                    else
                    {
                        // On failure the success flag stays false and the procedure's Message text
                        // becomes the main data.
                        OOUtils.SetMainData(oResResult, listDataTable[4].Rows[0]["Message"].ToString());
                        return OOUtils.GetSuccessedJsonValue(oResResult);
                    }
                }
            }
            catch (Exception ex)
            {
                // This also catches index errors thrown when the procedure returns fewer tables or
                // an empty status table than the reads above expect.
                OOUtils.AppendError(oResResult, OOUtils.GetExceptionMessage(ex));
                OOUtils.SetMainData(oResResult, "Query failed.");
                // The error response is still serialized through GetSuccessedJsonValue, with the
                // success flag left false.
                return OOUtils.GetSuccessedJsonValue(oResResult);
            }
        }

        /// <summary>
        /// 车辆配家汇总表列表
        /// </summary>
        /// <param name="billBeginDate">开单开始时间</param>
        /// <param name="billEndDate">开单结束时间</param>
        /// <param name="stypeID">受理公司ID</param>
        /// <param name="lodeID">装货公司ID</param>
        /// <param name="ktypeID">仓库ID</param>
        /// <param name="etypeID">员工ID</param>
        /// <param name="billStatus">单据状态(1-待配家 2-待发运 3-在途中 4-已完成)</param> 
        /// <returns></returns>
        public string GetCarLoadMapBtypeListSummary(string billBeginDate, string billEndDate, string stypeID, string lodeID, string ktypeID, string etypeID, string billStatus)
        {
            WebResResult oResResult = OOUtils.GetResResult();
            OOUtils.SetSuccessed(oResResult, false);
            try
            {
                string billBeginDate_ = billBeginDate;
                string billEndDate_ = billEndDate;
                string stypeID_ = OOUtils.IsEmptyguid(stypeID) ? "" : FormatShortGuidIdList(stypeID);
                string ktypeID_ = OOUtils.IsEmptyguid(ktypeID) ? "" : FormatShortGuidIdList(ktypeID);
                string etypeID_ = OOUtils.IsEmptyguid(etypeID) ? "" : FormatShortGuidIdList(etypeID);
                string billStatus_ = OOUtils.IsEmptyguid(billStatus) ? "" : billStatus;
                // Uses the key SummarySecondKey, which gives a shorter result layout than
                // SummaryFirstKey.
                object dict = bsBllTransportBill.SummarySingleParams(billBeginDate_, billEndDate_, stypeID_, ktypeID_, etypeID_, billStatus_, "SummarySecondKey");
                using (DbContext dbContext = DbContext.DbContextWithSiteID(DbHelper.GetConnectionString(), OOUtils.GetSiteID(this)))
                {
                    string procedureName = OOUtils.FormatWlt03PodExecProcedureName("BackSingleSummary");
                    DataTable[] listDataTable = DbHelper.GetDataSetByProceduce(dbContext, procedureName, dict, null, null, CommandType.StoredProcedure);
                    // In this layout the status row is in table 2, not table 4.
                    if (listDataTable[2].Rows[0]["Result"].ToString() == "1")
                    {
                        OOUtils.SetSuccessed(oResResult, true);
                        // Unlike the table summary, the big-data message is read from table 1,
                        // which is separate from the status table.
                        OOUtils.SetBigDataMessage(oResResult, Convert.ToString(listDataTable[1].Rows[0][0]));
                        OOUtils.SetMainData(oResResult, listDataTable[0]);
                        return OOUtils.GetSuccessedJsonValue(oResResult);
                    }
                    else
                    {
                        OOUtils.SetMainData(oResResult, listDataTable[2].Rows[0]["Message"].ToString());
                        return OOUtils.GetSuccessedJsonValue(oResResult);
                    }
                }
            }
            catch (Exception ex)
            {
                OOUtils.AppendError(oResResult, OOUtils.GetExceptionMessage(ex));
                OOUtils.SetMainData(oResResult, "Query failed.");
                return OOUtils.GetSuccessedJsonValue(oResResult);
            }
        }

        /// <summary>
        /// 车辆配家汇总表地图信息
        /// </summary>
        /// <param name="billBeginDate">开单开始时间</param>
        /// <param name="billEndDate">开单结束时间</param>
        /// <param name="stypeID">受理公司ID</param>
        /// <param name="lodeID">装货公司ID</param>
        /// <param name="ktypeID">仓库ID</param>
        /// <param name="billStatus">单据状态(1-待配家 2-待发运 3-在途中 4-已完成)</param> 
        /// <param name="btypeID">客户ID</param>
        /// <param name="selectLodeID">选择装货公司ID</param> 
        /// <param name="Longitude">选择公司经度</param>
        /// <param name="Latitude">选择公司纬度</param>
        /// <returns></returns>
        public string GetMapBtypeBillInfo(string billBeginDate, string billEndDate, string stypeID, string lodeID, string ktypeID, string billStatus, string btypeID,string selectLodeID,string Longitude,string Latitude)
        {
            WebResResult oResResult = OOUtils.GetResResult();
            OOUtils.SetSuccessed(oResResult, false);
            try
            {
                string billBeginDate_ = billBeginDate;
                string billEndDate_ = billEndDate;
                string stypeID_ = OOUtils.IsEmptyguid(stypeID) ? "" : FormatShortGuidIdList(stypeID);
                string ktypeID_ = OOUtils.IsEmptyguid(ktypeID) ? "" : FormatShortGuidIdList(ktypeID);
                string billStatus_ = OOUtils.IsEmptyguid(billStatus) ? "" : billStatus;
                // btypeID, selectLodeID, Longitude and Latitude are passed as received, without
                // the empty check or short-guid formatting. A fixed empty string fills the
                // argument between selectLodeID and Longitude.
                object dict = bsBllBtypeBillInfo.GetMapBtypeBillInfoParams(billBeginDate_, billEndDate_, stypeID_, ktypeID_, billStatus_, btypeID, selectLodeID, "", Longitude, Latitude); 
                using (DbContext dbContext = DbContext.DbContextWithSiteID(DbHelper.GetConnectionString(), OOUtils.GetSiteID(this)))
                {
                    string procedureName = OOUtils.FormatWlt03PodExecProcedureName("GetMapBtypeBillInfo");
                    DataTable[] listDataTable = DbHelper.GetDataSetByProceduce(dbContext, procedureName, dict, null, null, CommandType.StoredProcedure);
                    // Here the status row is table 1, directly after the data table 0.
                    if (listDataTable[1].Rows[0]["Result"].ToString() == "1")
                    {
                        OOUtils.SetSuccessed(oResResult, true);
                        // As in the first summary method, the big-data message is the first column
                        // of the status row.
                        OOUtils.SetBigDataMessage(oResResult, Convert.ToString(listDataTable[1].Rows[0][0]));
                        OOUtils.SetMainData(oResResult, listDataTable[0]);
                        return OOUtils.GetSuccessedJsonValue(oResResult);
                    }
                    else
                    {
                        OOUtils.SetMainData(oResResult, listDataTable[1].Rows[0]["Message"].ToString());
                        return OOUtils.GetSuccessedJsonValue(oResResult);
                    }
                }
            }
            catch (Exception ex)
            {
                OOUtils.AppendError(oResResult, OOUtils.GetExceptionMessage(ex));
                OOUtils.SetMainData(oResResult, "Query failed.");
                return OOUtils.GetSuccessedJsonValue(oResResult);
            }
        }
    }
}
