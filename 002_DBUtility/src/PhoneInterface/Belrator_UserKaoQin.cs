/*
 * Serves attendance data to a phone client. One method pages through sign-in records that carry
 * feedback text, another stores a feedback note, and a third returns today's weekday name. The
 * list query first asks a stored procedure whether attendance is enabled, and builds the rest of
 * its SQL as text from caller strings, with each quoted value passed through SqlText. Both
 * database methods catch every exception and return a result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using Model;
using static Model.JsonClass;
using System.Timers;
/// <summary>
/// 考勤相关接口
/// </summary>
namespace DBUtility.PhoneInterface
{
    public partial class Belrator_UserKaoQin
    {
        private PublicHelper pubcls = new PublicHelper();
        public Belrator_UserKaoQin()
        { }

        #region 人员考勤
        /// <summary>
        /// 获取星期几
        /// </summary>
        /// <returns></returns>
        public string Week()
        {
            // Order matches DayOfWeek, where Sunday is 0, so on a Wednesday the index is 3 and
            // "星期三" is returned.
            var week = new string[] { "星期天", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
            return week[(int)DateTime.Now.DayOfWeek];
        }

        /// <summary>
        /// 获取人员考勤信息列表
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="LoginID"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="OneSelf"></param>
        /// <param name="UseID"></param>
        /// <param name="State"></param>
        /// <param name="TeamID">班组编号</param>
        /// <param name="PageNum">页码</param>
        /// <returns></returns>
        public DataTable GetUserKaoQinList(string DbName, string LoginID, string BeginDate, string EndDate, string OneSelf, string UseID, string State, string TeamID, int PageNum)
        {
            // Stays an empty table with no columns when attendance is off or anything throws, so
            // callers must handle a column-less result.
            DataTable ds = new DataTable();
            string Error = "";
            try
            {
                Boolean IsApp = false;//标识获取的是否为app
                StringBuilder FiledList = new StringBuilder();
                #region     ==================动态拼接搜索条件=================
                String SqlPar = "";
                // Only the stored-procedure call uses these parameters; every other filter below
                // is spliced into the SQL text.
                IDataParameter[] parms = {                                        
											new SqlParameter("@BeginDate",BeginDate),
                                            new SqlParameter("@EndDate",EndDate)
										};
                // Reads the first cell of the first row as a string. Any value other than "False",
                // including DBNull, which converts to "", enables the listing. A result with no
                // rows throws, and the catch then returns the empty table.
                if (Convert.ToString(PublicHelper.ExecuteDataSet(DbName, CommandType.StoredProcedure, "pro_mySoiltWater_Interface_GetKaoQinConfigByParams", parms).Tables[0].Rows[0][0]) != "False")
                {
                    IsApp = true;
                }
                else
                {
                    IsApp = false;
                }
                string cj = "";
                #endregion
                if (IsApp)
                {
                    #region     ==================根据考勤方式动态拼接=================
                    // OneSelf "1" takes precedence over UseID. With neither set, the records are
                    // limited to BianHao values whose PersonAttManage row names the login as
                    // 成员UserBh.
                    if (OneSelf == "1")
                    {
                        SqlPar += " and X.BianHao = '" + SqlText(LoginID) + "'";
                    }
                    else if (Convert.ToString(UseID) != "")
                    {
                        SqlPar += " and X.BianHao = '" + SqlText(UseID) + "'";
                    }
                    else
                    {
                        SqlPar += " AND X.BianHao IN (SELECT BianHao FROM T_Belrator_PersonAttManage WHERE 成员UserBh = '" + SqlText(LoginID) + "') ";
                    }
                    #endregion
                    #region     ==================根据考勤状态动态拼接=================
                    // State "1" keeps records with no feedback tag and "133" keeps tags containing
                    // "11". Any other value adds no state filter.
                    if (State == "1")
                    {
                        cj = " and X.timeID >=0 and SignType is null";
                    }
                    else if (State == "133")
                    {
                        cj = " and SignType is not null and SignType != '' and SignType like '%11%' ";
                    }
                    #endregion
                    #region     ==================根据班组,人员动态拼接=================
                    // Decides the visibility scope: team managers first, then admins, then
                    // ordinary users.
                    string _Sql = "SELECT 主键,BianHao FROM T_Belrator_Project_Team where TeamManager = '" + SqlText(LoginID) + "'";
                    PublicHelper PubCls = new PublicHelper();
                    string TeamSql = "";
                    DataTable DChecked = PublicHelper.ExecuteDataSet(PublicHelper.sConn(DbName), _Sql).Tables[0];
                    // TeamSql is ANDed together with SqlPar, so a record must pass both the scope
                    // filter and the attendance-mode filter.
                    if (DChecked.Rows.Count > 0)
                    {
                        // A manager sees members of the teams they manage, records whose TeamNote
                        // is one of those teams, and their own records.
                        TeamSql = string.Format(" AND (X.BianHao IN(SELECT 成员UserBh FROM T_Belrator_PersonAttManage WHERE BGDJ IN(SELECT 主键 FROM T_Belrator_Project_Team WHERE TeamManager = '" + SqlText(LoginID) + "')) OR X.TeamNote IN(SELECT BianHao FROM T_Belrator_Project_Team WHERE TeamManager = '" + SqlText(LoginID) + "') OR X.BianHao = '" + SqlText(LoginID) + "') ");
                    }
                    else if (PubCls.IsAdmin(DbName, LoginID))
                    {
                        // Admins see every user listed in PersonAttManage, limited to rows whose
                        // TimeID is not negative.
                        TeamSql = string.Format("   and X.TimeID >=0 AND X.BianHao IN(SELECT T_Belrator_PersonAttManage.成员UserBh FROM T_Belrator_PersonAttManage  ) ");
                    }
                    else
                    {
                        TeamSql = " and X.BianHao = '" + SqlText(LoginID) + "'";
                    }
                    #endregion

                    // {0} and {1} bound btime, {2} is the team, where an empty TeamID matches
                    // every team, {3} is SqlPar and {4} is the state filter. SignType is the 16
                    // characters after "Say" in SerialNumber. num counts from 1, newest first.
                    string FormatSql = "SELECT Row_Number()over(order by X.btime desc,X.id desc) as num,X.*,dateName(weekday,X.btime) as 星期 FROM " +
                                  "(SELECT DISTINCT v.id,t.TimeName,v.userBh,ui.UserName,v.bianhao,v.btime,t.BianHao as timeID,ui.TeamNote,substring(v.SerialNumber,CHARINDEX('Say',v.SerialNumber)+3,16) as SignType,convert(varchar(16),v.btime,120) as LinkTime,v.Lat,v.Lng,v.Areaname,v.description,v.photo,v.SerialNumber,v.Type FROM " +
                                  "(SELECT * FROM jcy_AttenceRecord WHERE SerialNumber like '%Say%' AND btime between '{0}' AND '{1}') AS v " +
                                  "LEFT JOIN T_UserInformation AS ui ON v.userBh = ui.BianHao " +
                                  "LEFT JOIN T_Belrator_ProjectTime AS t ON v.BianHao = t.BianHao " +
                                  "WHERE ui.BianHao is not null) AS X WHERE 1=1 " + TeamSql + " {3} {4} AND ('{2}' = '' OR X.TeamNote = '{2}')";
                    FiledList.Append(string.Format(FormatSql, SqlText(BeginDate), SqlText(EndDate), SqlText(TeamID), SqlPar, cj));
                    // Pages of 20 rows. With PageNum 3, rows with num up to 40 are skipped and
                    // rows 41 to 60 are returned. PageNum 1 starts from num 1.
                    string PageSql = string.Format("SELECT TOP 20 * FROM ({0}) AS c WHERE c.num > {1} ORDER BY c.num", FiledList.ToString(), (PageNum - 1) * 20);
                    ds = PublicHelper.ExecuteDataSet(PublicHelper.sConn(DbName), PageSql).Tables[0];
                }
            }
            catch (Exception ex)
            {
                // The message is kept only locally. Because ds is assigned last, a failure returns
                // the empty table.
                Error = PublicHelper.GetExceptionMsg(ex);
            }
            return ds;
        }

        /// <summary>
        /// 添加考勤反馈信息
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="LoginID"></param>
        /// <param name="SignType"></param>
        /// <param name="SignID"></param>
        /// <param name="Say"></param>
        /// <param name="Date"></param>
        /// <param name="TimeID"></param>
        /// <param name="TeamID"></param>
        /// <returns></returns>
        public List<ReturnList> SubmitKaoQinSay(string DbName, string LoginID, string SignType, string SignID, string Say, string Date, string TimeID, string TeamID)
        {
            string ResultState = "0";
            string Error = "";
            List<ReturnList> _r1 = new List<ReturnList>();
            try
            {
                StringBuilder SqlStr = new StringBuilder();
                // All six values are quoted text; Date is stored as given in XGSJ.
                SqlStr.Append("insert into T_Belrator_PersonKQMemo(BZ,XGSJ,UserBH,SignType,TimeID,TeamNote) values ('" + SqlText(Say) + "','" + SqlText(Date) + "','" + SqlText(LoginID) + "','" + SqlText(SignType) + "','" + SqlText(TimeID) + "','" + SqlText(TeamID) + "')");
                // An affected-row count of zero or less reports "0", otherwise "1".
                if (PublicHelper.ExecuteNonQuery(PublicHelper.sConn(DbName), SqlStr.ToString()) <= 0)
                {
                    ResultState = "0";
                }
                else
                {
                    ResultState = "1";
                }
                // The list always holds exactly one item, with ResultInfo "1" on success or "0"
                // when nothing was inserted.
                List<ReturnList> _re = _r1;
                var item = new ReturnList();
                item.ResultInfo = PublicHelper.ConvertTo_String(ResultState);
                item.ResultClass = "";
                item.Garbage = "";
                _re.Add(item);
            }
            catch (Exception ex)
            {
                // ResultState keeps its initial "0" when the insert throws. The exception text
                // goes into both ResultClass and Garbage.
                Error = PublicHelper.GetExceptionMsg(ex);
                List<ReturnList> _re = _r1;
                var item = new ReturnList();
                item.ResultInfo = PublicHelper.ConvertTo_String(ResultState);
                item.ResultClass = PublicHelper.GetExceptionMsg(ex);
                item.Garbage = PublicHelper.GetExceptionMsg(ex);
                _re.Add(item);
            }
            return _r1;
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted SQL literal, so O'Neil becomes
        /// O''Neil. A null passes through, and string concatenation then writes it as an empty
        /// literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
