/*
 * Backs the call-planning screens: it pages the customers open for a visit, lists the customers
 * already chosen, loads one plan for editing, deletes a plan and lists staff. The first two
 * methods report through ref parameters (ErrorCode, Error, Total) and return a DataTable, while
 * the other three put their outcome in a WebResResult serialized to JSON. In every method
 * ErrorCode 1 marks success and 0 failure, and a caught exception's full text goes into Error or
 * error_. The SQL comes from texts stored on QueryCategory, a named stored procedure, or
 * Billservice.
 */
using System;
using System.Data;
using Model;
using static Model.Web_Query;
using System.Web.Http;

namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {

        #region 内控

        /// <summary>
        /// 获取要拜访客户数据-CallPlanning
        /// </summary>
        public DataTable GetLodeDataForCallPlanning(GetLodeDataForCallPlanningModel data, ref int ErrorCode, ref string Error, ref int Total)
        {
            // Outputs are reset first so the caller sees defaults even when a query throws.
            ErrorCode = 0;
            Error = "";
            Total = 0;
            try
            {
                // Builds a 1-based inclusive row range, so Page 3 with PageSize 20 gives start 41
                // and end 60.
                int start = (data.Page - 1) * data.PageSize + 1;
                int end = data.Page * data.PageSize;

                object ps = new { start = start, end = end, SearchInfo = data.SearchInfo };
                string sSQL = Model.m_Ba_Cacheinfo.QueryCategory.LodeDataForCallPlanning;
                string sqlTotal = Model.m_Ba_Cacheinfo.QueryCategory.LodeDataForCallPlanningTotal;
                // Success is flagged before the queries run, which is why the catch block sets it
                // back to 0.
                ErrorCode = 1;
                using (DBUtility.DbContext dbh = DBUtility.DbContext.Create(c_App.GetConn(), CurrentUser))
                {
                    // The count and the page query share one parameter object and one context, and
                    // the count runs first, so if the page read throws, Total keeps the count
                    // already read.
                    Total = dbh.ExecuteSingle<int>(0, sqlTotal, ps, null, null, CommandType.Text);
                    return dbh.ExecuteRead(sSQL, ps, null, null, CommandType.Text);
                }
            }
            catch (Exception e)
            {
                ErrorCode = 0;
                Error = e.ToString();
                return new DataTable();
            }
        }

        /// <summary>
        /// 获取已选客户-CallPlanning
        /// </summary>
        public DataTable GetBtypeDataForCallPlanning(GetBtypeDataForCallPlanningModel data, ref int ErrorCode, ref string Error, ref int Total)
        {
            ErrorCode = 0;
            Error = "";
            Total = 0;
            try
            {
                // ErrorCode becomes 1 only after the service call returns without throwing.
                DataTable tb = Billservice.GetBtypeDataForCallPlanning(Businessdb.DbContext(), data, ref Total, CurrentUser);
                ErrorCode = 1;
                return tb;
            }
            catch (Exception e)
            {
                Error = e.ToString();
                return new DataTable();
            }

        }

        /// <summary>
        /// 编辑查询-CallPlanning
        /// </summary>
        public string GetCallPlanningByBillID(GetCallPlanningByBillIDModel data)
        {
            WebResResult res = new WebResResult();
            res.ErrorCode = 0;
            try
            {
                // A null or empty BillID returns at once without touching the database.
                if (string.IsNullOrEmpty(data.BillID))
                {
                    res.error_ = "单据编码不能为空";
                    // An empty table is still added so the JSON always carries one table,
                    // whichever path is taken.
                    res.Tables.Add(new DataTable());
                    return res.ToJson();
                }
                else
                {
                    int Total = 0;
                    DataTable tb = Billservice.GetCallPlanningByBillID(Businessdb.DbContext(), data, ref Total, CurrentUser);
                    res.ErrorCode = 1;
                    res.Total = Total;
                    res.Tables.Add(tb);
                    return res.ToJson();
                }
            }
            catch (Exception e)
            {
                res.error_ = e.ToString();
                res.Tables.Add(new DataTable());
                return res.ToJson();
            }

        }

        /// <summary>
        /// 单据删除-CallPlanning
        /// </summary>
        public string DeleteCallPlanning(string BillID)
        {
            WebResResult res = new WebResResult();
            res.ErrorCode = 0;
            try
            {
                object ps = new { BillID = BillID };
                string sSQL = "SP_DeleteCallPlanning";
                using(DBUtility.DbContext dbh = DBUtility.DbContext.Create(c_App.GetConn(), CurrentUser))
                {
                    // The affected row count is not checked, so success is reported whenever the
                    // procedure runs without throwing.
                    int r = dbh.Execute(sSQL, ps, null, null, CommandType.StoredProcedure);
                    res.ErrorCode = 1;
                    return res.ToJson();
                }
            }
            catch (Exception e)
            {
                res.error_ = e.ToString();
                return res.ToJson();
            }
        }

        /// <summary>
        /// 查询业务员-CallPlanning
        /// </summary>
        public string GetLodeByCallPlanning(string EtypeID)
        {
            WebResResult res = new WebResResult();
            res.ErrorCode = 0;
            try
            {
                string sSQL = "";
                object ps = new { EtypeID = EtypeID };
                // No EtypeID selects LodeByCallPlanning and a given one selects
                // LodeByCallPlanningTwo. The same parameter object, holding EtypeID, is passed to
                // either query.
                if (string.IsNullOrEmpty(EtypeID))
                {
                    sSQL = Model.m_Ba_Cacheinfo.QueryCategory.LodeByCallPlanning;
                }
                else
                {
                    sSQL = Model.m_Ba_Cacheinfo.QueryCategory.LodeByCallPlanningTwo;
                }
                using(DBUtility.DbContext dbh = DBUtility.DbContext.Create(c_App.GetConn(), CurrentUser))
                {
                    res.Tables.Add(dbh.ExecuteRead(sSQL, ps, null, null, CommandType.Text));
                    res.ErrorCode = 1;
                    return res.ToJson();
                }
            }
            catch (Exception e)
            {
                res.error_ = e.ToString();
                // The error response also carries one empty table, so its shape matches the
                // success response.
                res.Tables.Add(new DataTable());
                return res.ToJson();
            }
        }


        #endregion


    }
}
