/*
 * Serves the visit-plan screens: three query methods return a DataTable of customer lines, weather
 * forecasts or dealers plus a total count, and three methods return JSON strings. The two SQL
 * query methods share one pattern: a filter fragment is put into both a COUNT subquery column and
 * the row query, paging text from DBUserCommon is appended, and the same text is run twice, once
 * for the first Totals value and once for the rows. Errors come back through out parameters; an
 * exception yields an empty table and its message. AddCallPlanningInitData chains two DealerCommon
 * lookups, feeding the first forecast row's BtypeId into the dealer lookup.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using System.Data;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {
        #region 新建拜访计划
        /// <summary>
        /// 查询客户线路
        /// </summary>
        /// <param name="data"></param>
        /// <param name="Total"></param>
        /// <param name="ErrorCode"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        public DataTable GetCustomerLineUserData(Model.Web_Query.CustomerLineUser data, out int Total, out int ErrorCode, out string Error)
        {
            //要返回的表
            ErrorCode = 0;
            Error = "";
            Total = 0;

            // The out parameters get their defaults before the try, so every return path, the
            // catch included, leaves them assigned.
            try
            {
                string strtermsql = "";
                // The name filter is added only when Name_Lk is non-empty, and the same fragment
                // goes into the count and the row query, so Totals counts exactly the rows being
                // paged.
                if (!DBUserCommon.IsObjectEmpty(data.Name_Lk))
                {
                    strtermsql = " AND CustomerLine.Name LIKE @Name_Lk";
                }

                // This text has no SELECT keyword of its own: it holds the select list and FROM
                // clause, with Totals as a COUNT subquery that repeats the same value on every
                // row.
                string strWhere = @"  (SELECT COUNT(1) FROM Evtavia_V3.dbo.CustomerLine  WHERE CustomerLine.IsDel=0 " + strtermsql +
                 ") AS Totals,CustomerLine.intId,CustomerLine.Name " +
                 " FROM Evtavia_V3.dbo.CustomerLine WHERE CustomerLine.IsDel=0 " + strtermsql + " ORDER BY CreateTime  ";

                // A null Page or Rows becomes 0 through GetValueOrDefault before it reaches the
                // paging helper, which can also set ErrorCode by ref.
                strWhere += DBUserCommon.DataReturnByPage(ref ErrorCode, data.Page.GetValueOrDefault(), data.Rows.GetValueOrDefault(), "pagewlt1");
                // The pattern is wrapped in % on both sides, so Name_Lk "abc" matches any name
                // containing "abc"; an empty name binds "".
                var para = new { Name_Lk = DBUserCommon.IsObjectEmpty(data.Name_Lk) ? "" : "%" + data.Name_Lk + "%", UserID = WebID(this) };
                using (DbContext db = new DbContext(GetCurrentCompany(), (object)WebID(this)))
                {
                    string sqlTotal = "SELECT TOP 1 Totals FROM (" + strWhere + ") AS c";
                    string sqlData = "SELECT * FROM (" + strWhere + ") AS c ORDER BY IntId DESC";
                    // After success the caller sees ErrorCode 20; if either query throws, it also
                    // stays 20 and Error carries the message.
                    ErrorCode = 20;
                    // Every row carries the same count, so the first row's Totals is enough.
                    Total = db.ExecuteSingle<int>(sqlTotal, para);
                    // The outer query re-sorts the page by IntId descending.
                    return db.ExecuteDatatable(sqlData, para);
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                return new System.Data.DataTable();
            }
        }

        /// <summary>
        /// 查询气象预告
        /// </summary>
        /// <param name="data"></param>
        /// <param name="Total"></param>
        /// <param name="ErrorCode"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        public DataTable GetCustomerLineLodeData(Model.Web_Query.CustomerLineLode data, out int Total, out int ErrorCode, out string Error)
        {
            //要返回的表
            ErrorCode = 0;
            Error = "";
            Total = 0;

            try
            {
                // Without GridBtypeIntID the method returns code 21 and an empty table before any
                // connection is opened.
                if (DBUserCommon.IsObjectEmpty(data.GridBtypeIntID))
                {
                    ErrorCode = 21;
                    return new System.Data.DataTable();
                }

                var para = new { UserID = WebID(this), Stime = data.Stime, GridBtypeIntID = data.GridBtypeIntID };
                using (DbContext db = new DbContext(GetCurrentCompany(), (object)WebID(this)))
                {
                    string strtermsql = "";
                    if (!DBUserCommon.IsObjectEmpty(data.Stime))
                    {
                        // Only the date part of Ddate is compared, so an Stime of a given day
                        // includes every reading on that day.
                        strtermsql = " AND (Convert(Date,Ddate))>=@Stime ";
                    }
                    // A forecast matches when its Linetree ProvinceId, CityId or CountyId, cast to
                    // text, occurs inside the GridBtypeIntID string and is positive; for example
                    // ProvinceId 12 matches "5,12". Rows with no joined Linetree have NULL ids and
                    // never pass.
                    string strWhere = " (SELECT COUNT(1) FROM Evtavia_V3.dbo.LodeYb WITH(NOLOCK) LEFT JOIN Evtavia_V3.dbo.Linetree WITH(NOLOCK) ON LodeYb.linetreeintid=Linetree.intid " +
                     " WHERE isdel=0 " + strtermsql + " AND ((CHARINDEX(CAST(Linetree.ProvinceId AS VARCHAR),@GridBtypeIntID)>0 AND Linetree.ProvinceId>0) OR (CHARINDEX(CAST(Linetree.CityId AS VARCHAR),@GridBtypeIntID)>0 AND Linetree.CityId>0) OR (" +
                     "CHARINDEX(CAST(Linetree.CountyId AS VARCHAR),@GridBtypeIntID)>0 AND Linetree.CountyId>0)))  AS Totals,LodeYb.intId,LodeYb.AreaName,LodeYb.Fx,LodeYb.Fs,LodeYb.Wd1,LodeYb.Wd2,LodeYb.Jsl,LodeYb.Qw,LodeYb.Sd,LodeYb.Qy,DateName(weekday,Ddate) AS week,LodeYb.Wdh,LodeYb.Qk,Ddate" +
                     " FROM Evtavia_V3.dbo.LodeYb WITH(NOLOCK) LEFT JOIN Evtavia_V3.dbo.Linetree WITH(NOLOCK) ON LodeYb.linetreeintid=Linetree.intid WHERE isdel=0 " + strtermsql + 
                     " AND ((CHARINDEX(CAST(Linetree.ProvinceId AS VARCHAR),@GridBtypeIntID)>0 AND Linetree.ProvinceId>0) OR (CHARINDEX(CAST(Linetree.CityId AS VARCHAR),@GridBtypeIntID)>0 AND Linetree.CityId>0) OR (" +
                     "CHARINDEX(CAST(Linetree.CountyId AS VARCHAR),@GridBtypeIntID)>0 AND Linetree.CountyId>0))  ORDER BY Ddate ASC";

                    strWhere += DBUserCommon.DataReturnByPage(ref ErrorCode, data.Page.GetValueOrDefault(), data.Rows.GetValueOrDefault(), "pagewlt1");


                    string sqlTotal = "SELECT TOP 1 Totals FROM (" + strWhere + ") AS c";
                    string sqlData = "SELECT * FROM (" + strWhere + ") AS c ORDER BY IntId DESC";
                    // As in the line query, code 20 is what the caller sees whether the two
                    // queries succeed or throw.
                    ErrorCode = 20;
                    Total = db.ExecuteSingle<int>(sqlTotal, para);
                    return db.ExecuteDatatable(sqlData, para);
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                return new System.Data.DataTable();
            }
        }

        /// <summary>
        /// 查询经销商
        /// </summary>
        /// <param name="data"></param>
        /// <param name="Total"></param>
        /// <param name="ErrorCode"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        public DataTable GetCustomerLineBtypeData(Model.Web_Query.CustomerLineBtype data, out int Total, out int ErrorCode, out string Error)
        {
            //要返回的表
            ErrorCode = 0;
            Error = "";
            Total = 0;

            try
            {
                // Code 30 reaches the caller only when Bname_Lk is empty, since that path returns
                // an empty table without querying.
                ErrorCode = 30;

                if (DBUserCommon.IsObjectEmpty(data.Bname_Lk))
                {
                    return new System.Data.DataTable();
                }
                // Otherwise the DealerCommon helper assigns all three out parameters itself,
                // replacing the 30.
                return DealerCommon.GetBtypeDataForAddCallPlanningData(WebID(this), data, out Total, out ErrorCode, out Error, GetCurrentCompany());
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                return new System.Data.DataTable();
            }
        }


        /// <summary>
        /// 获取最高SAAS版本
        /// </summary>
        /// <returns></returns>
        public string GetHighModle()
        {
            WebResResult r = new WebResResult();
            // r starts with code 50. On success it also gets the query's string, and on failure
            // the exception message.
            r.Set(50);

            try
            {
                using (DbContext db = new DbContext(GetCurrentCompany(), (object)WebID(this)))
                {
                    // The single versionId returned is from the row with the largest SortIndex.
                    string Sql = " SELECT top 1 versionId FROM Evtavia_V3.dbo.Versions WITH(NOLOCK) ORDER BY SortIndex DESC ";
                    r.Set(db.ExecuteSingle<string>("c02038", Sql));

                    return JSONHelper.ObjectToJson(r);
                }
            }
            catch (Exception ex)
            {
                // The catch sets both the message and the same string that was passed to
                // ExecuteSingle before serializing.
                r.Set(ex.Message);
                r.Set("c02038");
                return JSONHelper.ObjectToJson(r);
            }
        }
        /// <summary>
        /// 保存，执行计划
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string AddCallPlanningInitData(Model.Web_Query.GetCallPlanningDataModel data)
        {
            Model.Web_Query.GetCallPlanningDataReturnModel r = new Model.Web_Query.GetCallPlanningDataReturnModel();
            System.Data.DataTable dt = new System.Data.DataTable();

            // These defaults are serialized on any path that doesn't overwrite them, so both early
            // returns report Total 666 and empty tables.
            r.c = 200;
            r.Error = "";
            r.Total = 666;
            r.Wldt = dt;
            r.Zdkh = 0;
            r.BasicData = dt;

            int iErrorCode = 0;
            string Error = "";
            int Total = 0;

            Model.Web_Query.GetLodeDataForCallPlanningModel model = new Model.Web_Query.GetLodeDataForCallPlanningModel();
            model.GridBtypeIntID = data.GridBtypeIntID;
            model.Page = data.Page;
            model.Rows = data.Rows;
            // The forecast lookup uses the request's grid id and paging. Its code 1 is answered
            // with 10000 and its message, and an empty table with 10045.
            dt = DealerCommon.GetLodeDataForCallPlanningData(this, model, out iErrorCode, out Error, out Total);
            if (iErrorCode == 1)
            {
                //该客户线路下无气象预告信息
                r.c = 10000;
                r.Error = Error;
                return JSONHelper.ObjectToJson(r);
            }
            else if (dt.Rows.Count == 0)
            {
                // 10045    没有经销商气象预告
                r.c = 10045;
                return JSONHelper.ObjectToJson(r);
            }
            else
            {
                r.Total = Total;
                r.Wldt = dt;

                Model.Web_Query.GetBtypeDataForCallPlanningModel model_b = new Model.Web_Query.GetBtypeDataForCallPlanningModel();
                // Only the first forecast row's BtypeId keys the dealer lookup, together with the
                // request's GridLadID; dt is reused for its result.
                model_b.GridBtypeIntID = dt.Rows[0]["BtypeId"].ToString();
                model_b.GridLadID = data.GridLadID;
                dt = DealerCommon.GetBtypeDataForAddCallPlanningData(this, model_b, out iErrorCode, out Error, out Total);
                // Here a code of 0 from the dealer lookup is answered with 10400 and its message.
                if (iErrorCode == 0)
                {
                    r.c = 10400;
                    r.Error = Error;
                    return JSONHelper.ObjectToJson(r);
                }
                else
                {
                    // Any other code gives 10099, with the dealer table in BasicData and its total
                    // in Zdkh, while Total and Wldt keep the forecast results.
                    r.c = 10099;
                    r.Zdkh = Total;
                    r.BasicData = dt;
                    return JSONHelper.ObjectToJson(r);
                }
            }
        }

        /// <summary>
        /// 搜索客户
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetBtypeByAddCallPlanning(Model.Web_Query.GetBtypeDataForCallPlanningModel data)
        {
            WebResResult r = new WebResResult();

            int iErrorCode = 0;
            string Error = "";
            int Total = 0;
            // The request goes straight to the dealer helper without any check here.
            System.Data.DataTable dt = DealerCommon.GetBtypeDataForAddCallPlanningData(this, data, out iErrorCode, out Error, out Total);
            // The code, message, table and total go onto r through successive Set calls, each
            // overload chosen by argument type.
            r.Set(iErrorCode);
            r.Set(Error);
            r.Set(dt);
            r.Set(Total);
            return JSONHelper.ObjectToJson(r);
        }
        #endregion
    }
}
