/*
 * Handles staff sign-in records: it replays sign-in items queued while a device was offline, and
 * it queries the Belrator_UserSignData table and related visit tables to report sign-in state and
 * time gaps. The methods share no instance state. Each one builds its connection from the DbName
 * it receives via WebApiConfig.Get_DBContextConnectiongNew. Text values placed directly into SQL
 * go through EscapeSqlText first, while GetUserSignBetweenTime passes its values as Dapper-style
 * parameters instead. Time gaps are returned as minute counts held in strings, and "0" means no
 * matching row was found.
 */
using Dapper;
using DBUtility;
using Model;
using static Model.JsonClass;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 所有的Api接口根类，需要新加接口的，从这边继承 新建Action
    /// </summary>
    public abstract partial class BasePhoneInterface
    {

        #region SubmitAutoSignByOffLine 断网后自动签到操作
        /// <summary>
        /// 断网后自动签到操叶
        /// </summary>
        public List<object> SubmitAutoSignByOffLine(SubmitAutoSignByOffLineObject model)
        {
            #region 业务判断

            string UpdPartnerSignMessage = string.Empty;
            string Method = "0";

            // Holds one entry per processed item, pairing the caller's RecordID with "1" or "0" so
            // the client can tell which queued records were stored.
            List<object> BacthReturnModel = new List<object>();//批量返回的结果集

            foreach (var items in model.List)
            {

                // Only items with Type "0" are handled; items of any other type are skipped
                // silently and get no entry in the returned list.
                if (items.Type == "0")
                {
                    #region 自动签到

                    string sql = "/App/Data/PartnerSignData/AutoSignData/SaveAutoSignData.ashx";
                    object[] objData = { EscapeSqlText(items.LoginId), EscapeSqlText(items.Operationreocrdid), EscapeSqlText(items.Longitude), EscapeSqlText(items.Latitude), EscapeSqlText(items.SignAddress), EscapeSqlText(items.StratTime), EscapeSqlText(items.SignType) };
                    UpdPartnerSignMessage = string.Format(sql, objData);
                    // The item counts as stored ("1") only when ExecuteSql reports at least one
                    // affected row; zero affected rows yields "0".
                    Method = DBHelperSQL.ExecuteSql(WebApiConfig.Get_DBContextConnectiongNew(model.DbName), UpdPartnerSignMessage) > 0 ? "1" : "0";

                    BacthReturnModel.Add(new { RecordID = items.RecordID, ProcedureData = Method });
                    #endregion
                }

            }

            #endregion

            return BacthReturnModel;//返回得执行的集合       
        }
        #endregion

        #region TodayUserEndtimeExists 是否最后一次签退
        /// <summary>
        /// 是否最后一次签退
        /// </summary>
        public bool TodayUserEndtimeExists(string DbName, Belrator_UserSignData model)
        {
            var sbsql = new StringBuilder();

            sbsql.Append(" SELECT RecordID,Type FROM Belrator_UserSignData ");
            // Matches the user's rows whose Datetime or EndTime falls on today's server date, so a
            // record that started yesterday but ended today still counts.
            sbsql.Append(" WHERE HotelCode='" + EscapeSqlText(model.HotelCode) + "' AND LoginId='" + EscapeSqlText(model.LoginId) + "' AND  ( DATEDIFF(dd,Datetime,GETDATE())=0 OR DATEDIFF(dd,EndTime,GETDATE())=0 )  ORDER BY StartTime DESC ");
            return DBHelperSQL.Exists(WebApiConfig.Get_DBContextConnectiongNew(DbName), sbsql.ToString());
        }
        #endregion

        #region GetUserSignLoadTime 获取用户的最近一次签到  并且签到到此时时间的时间间隔
        /// <summary>
        /// 获取用户的最近一次签到  并且签到到此时时间的时间间隔（未过时间  min）
        /// </summary>
        public string GetUserSignLoadTime(string DbName, Belrator_UserSignData model)
        {
            var returnSign = "0";
            // Restricts the search to today's rows of the same Type and takes only the newest one.
            string sql = "SELECT top 1 Datetime FROM Belrator_UserSignData WHERE HotelCode='" + EscapeSqlText(model.HotelCode) + "' AND LoginId='" + EscapeSqlText(model.LoginId) + "' AND Type=" + model.Type.ToString() + " and datediff(d, Datetime, getdate())=0 ORDER BY Datetime desc";
            DataTable dt = DBHelperSQL.QueryDataTable(WebApiConfig.Get_DBContextConnectiongNew(DbName), sql);

            if (dt.Rows.Count > 0 && dt.Rows[0]["Datetime"].ToString().IsNotEmpty())
            {
                // Measures from the caller's Datetime, not from the server clock. The result is
                // positive when the stored sign-in is earlier.
                TimeSpan Time = model.Datetime.ToDateTime() - Convert.ToDateTime(dt.Rows[0]["Datetime"]);
                // Math.Round defaults to rounding halves to even. For example, a row at 09:00:00
                // with model.Datetime 09:12:30 gives 12.5, which rounds to 12.
                double timeNumber = Math.Round(Time.TotalMinutes, 0);

                returnSign = timeNumber.ToString();
            }

            return returnSign;

        }
        #endregion

        #region GetUserSignBetweenTime 获取用户的任意一次签到  并且签到到此时时间的时间间隔
        /// <summary>
        /// 获取用户的任意一次签到  并且签到到此时时间的时间间隔(分钟数)
        /// </summary>
        public string GetUserSignBetweenTime(string DbName, Belrator_UserSignData model)
        {
            var returnSign = "0";
            string lastTime = string.Empty;

            // Unlike GetUserSignLoadTime, this query has no same-day filter, so it finds the
            // latest record of this Type on any date. Style 120 returns it as "yyyy-mm-dd
            // hh:mi:ss" text.
            string sqlForUpdate = "SELECT top 1 CONVERT(varchar(19),[Datetime], 120 ) As [Datetime] FROM [Belrator_UserSignData] where HotelCode=@HotelCode AND LoginId=@LoginId AND Type=@Type ORDER BY [Datetime] desc";
            DbContext db = new DbContext(WebApiConfig.Get_DBContextConnectiongNew(DbName));
            try
            {
                lastTime = db.ExecuteSingle<string>(string.Empty, sqlForUpdate, new { HotelCode = model.HotelCode, LoginId = model.LoginId, Type = model.Type }, null, null, CommandType.Text);
            }
            finally
            {
                // Runs even if the query throws, so the connection held by DbContext is released
                // on every path.
                if (db != null)
                {
                    db.Dispose();
                }
            }

            if (lastTime.IsNotEmpty())
            {
                // Measures from the caller's EndTime without rounding, so fractions survive. For
                // example, a last row at 08:00:00 with EndTime 09:30:30 gives "90.5".
                TimeSpan Time = model.EndTime.ToDateTime() - lastTime.ToDateTime();
                double totalMinute = Time.TotalMinutes;
                returnSign = totalMinute.ToString();
            }

            return returnSign;
        }
        #endregion

        #region IsSignServiceMiniMinute 相比较最近一次签到 判断是否需要签退
        /// <summary>
        /// 相比较最近一次签到 判断是否需要签退
        /// </summary>
        public double IsSignServiceMiniMinute(string DbName, string Time)
        {

            double isReturn = 0;

            // Reads the single row with the highest RecordID across the whole table, whatever the
            // user or hotel. Column 0 is its start and column 1 is its end.
            string sql = "select CONVERT(varchar(19),[Datetime], 120 ) As [Datetime],CONVERT(varchar(19),[EndTime], 120 ) As [EndTime] from Belrator_UserSignData where recordid in (select max(recordid) from Belrator_UserSignData)";
            DataTable dt = DBHelperSQL.QueryDataTable(WebApiConfig.Get_DBContextConnectiongNew(DbName), sql);

            if (dt.Rows.Count > 0)
            {
                // A gap is reported only when Time lies before that row's EndTime. For example,
                // with a start of 10:00 and an end of 12:00, a Time of 10:45 gives 45, while 12:30
                // gives 0.
                if (Time.ToDateTime() < dt.Rows[0][1].ToString().ToDateTime())
                {
                    isReturn = (Time.ToDateTime() - dt.Rows[0][0].ToString().ToDateTime()).TotalMinutes;
                }
            }


            return isReturn;
        }
        #endregion

        #region IsUnplannedVisitOutOfControlServiceMiniMinute 判断特殊处理临时拜访 是否超时调度
        /// <summary>
        /// 判断特殊处理临时拜访 是否超时调度
        /// </summary>
        public bool IsUnplannedVisitOutOfControlServiceMiniMinute(string DbName, string loginid, int BTypeRecID)
        {
            bool getone = false, gettwo = false, getthree = false;

            // Each of the three queries is tested only for whether it returned any row; the
            // chatime and recordid columns are never read.
            string sql = string.Format("SELECT datediff(SECOND,Datetime,GETDATE()) as chatime, recordid FROM Belrator_CustomersSignData WHERE RecordID=((SELECT [CustomersDataRecID] from [Belrator_06001] WHERE recordid={0}))and (HDTypeID=1 or HDTypeID=102) order by Datetime desc", BTypeRecID);
            DataTable getoneTable = DBHelperSQL.QueryDataTable(WebApiConfig.Get_DBContextConnectiongNew(DbName), sql);

            sql = string.Format(@"select  datediff(SECOND,Datetime,GETDATE()) as chatime, recordid from Belrator_B060002 where LoginID='{0}' and DataState=1 and HDTypeID=103 and b006recordid={1} order by Datetime desc", EscapeSqlText(loginid), BTypeRecID);
            DataTable gettwoTable = DBHelperSQL.QueryDataTable(WebApiConfig.Get_DBContextConnectiongNew(DbName), sql);
            sql = String.Format("Select datediff(SECOND,Datetime,getdate()) as chatime,recordid from Belrator_B060001 where DataState=1 and LoginId='{0}' and HDTypeID in (35,38,40) and b006recordid={1} order by Datetime desc", EscapeSqlText(loginid), BTypeRecID);
            DataTable getthreeTable = DBHelperSQL.QueryDataTable(WebApiConfig.Get_DBContextConnectiongNew(DbName), sql);
            if (getoneTable.Rows.Count > 0)
            {
                getone = true;
            }
            if (gettwoTable.Rows.Count > 0)
            {
                gettwo = true;
            }
            if (getthreeTable.Rows.Count > 0)
            {
                getthree = true;  
            }
            // The result is false only when the first two lookups both found rows and the third
            // found none. Any other combination returns true.
            if (getone == false || gettwo == false || getthree == true)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion

    }
}
