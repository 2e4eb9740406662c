/*
 * Partial of the phone-interface base class covering the customer-visit sign-out flow: it builds
 * T-SQL batches that call stored procedures and runs them against the database chosen by DbName.
 * Completion and sign-out each send their procedures as one concatenated batch, timestamped with
 * the current time to the minute. The lookup methods return either a minute count as text or one
 * of the status codes "JC000" or "JC111", so callers must tell these apart. Minute counts come
 * from TimeDiff.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Model;
using log4net;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机处理基类
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        #region 客户拜访
        /// <summary>
        /// 提交完成拜访信息
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="SignID"></param>
        /// <param name="LoginID"></param>
        /// <param name="BTypeRecID"></param>
        /// <param name="LodeID"></param>
        /// <returns></returns>
        public bool CompleteVisit(string DbName, string SignID, string LoginID, int BTypeRecID, string LodeID)
        {
            // "JC000" is treated the same as an empty LodeID. Both become the quoted text 'null'
            // rather than a quoted code.
            if (!string.IsNullOrEmpty(LodeID) && LodeID != "JC000")
                LodeID = "'" + EscapeSql(LodeID) + "'";
            else
                LodeID = "'null'";
            // SignID and LoginID are placed inside single quotes below, so they are escaped first.
            // LodeID was escaped above in its own branch.
            SignID = EscapeSql(SignID);
            LoginID = EscapeSql(LoginID);
            string nowtime = CommonUtil.GetNowTime.ToString("yyyy-MM-dd HH:mm");
            string strSql = string.Format(@"exec dbo.p_StoreUserVisit '{0}','{1}',{2},{3},'{4}',1 ", SignID, LoginID, BTypeRecID, LodeID, nowtime);
            // The format indices bind as follows: today at 00:00 is {0}, LoginID is {1},
            // BTypeRecID is {2}, nowtime is {3} and SignID is {4}.
            string strSql2 = string.Format(@"exec dbo.P_StoreBelrator_UserSpeak '{0}','{1}',{2},'{3}','{4}'",
                CommonUtil.GetNowTime.ToString("yyyy-MM-dd") + " 00:00", LoginID, BTypeRecID, nowtime, SignID, LodeID);
            // The placeholders are out of order: today at 23:59 is {0}, LoginID is {1}, LodeID is
            // {2}, BTypeRecID is {3} and nowtime is {4}. The procedure therefore receives date,
            // BTypeRecID, LoginID, nowtime and LodeID.
            string strSql3 = string.Format(@"exec dbo.P_StoreBelrator_UserMessages '{0}','{3}','{1}','{4}',{2}",
                CommonUtil.GetNowTime.ToString("yyyy-MM-dd") + " 23:59", LoginID, LodeID, BTypeRecID, nowtime);
            // The three exec statements are joined into one command text and sent in a single
            // ExecuteNonQuery call. The method returns true once that call returns.
            strSql += strSql2 + strSql3;
            SqlHelper.ExecuteNonQuery(WebApiConfig.Get_DBContextConnectiongNew(DbName), CommandType.Text, strSql);
            return true;
        }
        /// <summary>
        /// 签退
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="LoginID"></param>
        /// <param name="BTypeRecID"></param>
        /// <param name="LodeID"></param>
        /// <returns></returns>
        public bool SigOutVisit(string DbName, string LoginID, int BTypeRecID, string LodeID)
        {
            // Looks up dbo.sysobjects to see whether the procedure p_Belrator_StoreWorkInfoNew
            // exists in this database. A missing procedure yields no row, so good is not "1".
            string good = CommonUtil.ToString(SqlHelper.ExecuteScalar(WebApiConfig.Get_DBContextConnectiongNew(DbName), CommandType.Text, "select 1 from dbo.sysobjects where id = object_id(N'[dbo].[p_Belrator_StoreWorkInfoNew]') and OBJECTPROPERTY(id, N'IsProcedure') = 1"));
            if (good == "1")
            {
                if (!string.IsNullOrEmpty(LodeID) && LodeID != "JC000")
                    LodeID = "'" + LodeID + "'";
                else
                    LodeID = "'null'";
            }
            else
            {
                // Without that procedure, LodeID is forced to 'null' whatever the caller passed.
                LodeID = "'null'";
            }
            string nowtime = CommonUtil.GetNowTime.ToString("yyyy-MM-dd HH:mm");
            // LoginID is inserted here without surrounding quotes.
            string strSql = string.Format(@"exec dbo.P_Belrator_StoreBelrator_UserSpeak {0},{1},{2},'{3}',1 ", LoginID, BTypeRecID, LodeID, nowtime);
            // Placeholder order again differs from argument order. The procedure receives LoginID,
            // nowtime, BTypeRecID and LodeID.
            string strSql2 = string.Format(@"exec dbo.P_Belrator_StoreBelrator_UserMessages {0},{2},{1},'{3}',{4}", LoginID, BTypeRecID, nowtime, LodeID);
            strSql += strSql2;
            SqlHelper.ExecuteNonQuery(WebApiConfig.Get_DBContextConnectiongNew(DbName), CommandType.Text, strSql);
            return true;
        }

        /// <summary>
        /// 获取当天最大签到数据
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetMaxToDaySignData(string DbName, Model.Belrator_UserSignData model)
        {
            string strSql = string.Format("exec dbo.p_GetMaxToDaySignData {0},{1},{2}", model.LoginID, model.BeginTime);
            DataTable dt = SqlHelper.ExecuteDataTable(WebApiConfig.Get_DBContextConnectiongNew(DbName), CommandType.Text, strSql);
            // With no row for today the result is "JC000". With a row, the result is "JC111" when
            // its LodeID is empty and "JC000" otherwise.
            if (!(dt.Rows.Count > 0))
            {
                return "JC000";
            }
            else
            {
                return string.IsNullOrEmpty(CommonUtil.ToString(dt.Rows[0]["LodeID"])) ? "JC111" : "JC000";
            }
        }

        /// <summary>
        /// 获取当天最大签到数据
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetMaxToDaySignDataNotBenchID(string DbName, Model.Belrator_UserSignData model)
        {
            string strSql = string.Format("exec dbo.p_GetMaxToDaySignData {0},{1},{2}", model.LoginID, model.BeginTime);
            DataTable dt = SqlHelper.ExecuteDataTable(WebApiConfig.Get_DBContextConnectiongNew(DbName), CommandType.Text, strSql);
            if (dt.Rows.Count > 0)
            {
                // The VisitTimeSpace setting is used below as a minute limit, and the
                // VisitDistance setting as a distance limit.
                string outtime = GetVisitTimeSpace(DbName, "VisitTimeSpace");//拜访时间
                string visittime = GetVisitTimeSpace(DbName, "VisitDistance");
                var dis = GetDistance(
                            CommonUtil.ToDouble(CommonUtil.ToString(dt.Rows[0]["LNG"])),
                            CommonUtil.ToDouble(CommonUtil.ToString(dt.Rows[0]["LAT"])),
                             CommonUtil.ToDouble(model.LNG),
                             CommonUtil.ToDouble(model.LAT));
                // This is the minutes from the stored VisitTime to model.EndTime. For example,
                // 09:00 to 09:25 gives 25.
                var curtimes = TimeDiff(CommonUtil.GetDate(CommonUtil.ToString(dt.Rows[0]["VisitTime"])), CommonUtil.GetDate(model.EndTime));
                // Meeting either limit is enough. With a limit of 30 minutes, 25 passes regardless
                // of distance.
                if (curtimes <= CommonUtil.ToLong(outtime) || dis < CommonUtil.ToDouble(visittime))
                {

                    // Sends the elapsed minutes together with the SignID of the row that was
                    // found.
                    strSql = string.Format("exec dbo.p_GetMaxTodayVisitindex {0},{1},{2}", curtimes.ToString(), CommonUtil.ToString(dt.Rows[0]["SignID"]));
                    SqlHelper.ExecuteNonQuery(WebApiConfig.Get_DBContextConnectiongNew(DbName), CommandType.Text, strSql);
                    return curtimes.ToString();
                }
                else
                    return "JC000";
            }
            else
            {
                return "JC000";
            }
        }

        /// <summary>
        /// 提交前判断一天是否有两个客户计划且两个客户计划的对应客户一致
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="model"></param> 
        /// <returns></returns>
        public string IsSignDataEmBaiCusPlan(string DbName, Model.Belrator_UserSignData model)
        {
            string strSql = string.Format(@"exec dbo.p_IsSignDataEmBaiCusPlan {0},{1},'{2}'", model.LoginID, model.BTypeRecID);
            DataTable dt = SqlHelper.ExecuteDataTable(WebApiConfig.Get_DBContextConnectiongNew(DbName), CommandType.Text, strSql);
            // Any returned row means "JC000". An empty result means "JC111".
            if (dt.Rows.Count > 0)
            {
                return "JC000";
            }
            else
            {
                return "JC111";
            }

        }

        /// <summary>
        /// 是否是用户的签到
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public string IsBelratorUserSign(string DbName, Model.Belrator_UserSignData model)
        {
            string strSql = string.Format("exec dbo.p_IsBelratorUserSign {0},{1},{2},{3}", model.LoginID, model.BeginTime, model.LodeID);
            DataTable dt = SqlHelper.ExecuteDataTable(WebApiConfig.Get_DBContextConnectiongNew(DbName), CommandType.Text, strSql);
            if (dt.Rows.Count > 0)
            {
                // This is the minutes from the stored VisitTime to model.SignTime. It is negative
                // if SignTime is earlier.
                var dbatime = TimeDiff(CommonUtil.GetDate(CommonUtil.ToString(dt.Rows[0]["VisitTime"])), CommonUtil.GetDate(model.SignTime));

                return dbatime.ToString();
            }
            else
                return "JC000";

        }
        /// <summary>
        /// 计算两个时间的间隔（分钟）
        /// </summary>
        /// <param name="t">开始时间</param>
        /// <param name="t2">结束时间</param>
        /// <returns></returns>
        private long TimeDiff(DateTime t, DateTime t2)
        {
            long a = 0;
            // The cast truncates toward zero, so 90.9 minutes becomes 90 and -0.5 becomes 0. The
            // result is negative when t2 precedes t.
            a = (long)(t2 - t).TotalMinutes;
            return a;
        }
        #endregion
    }
}
