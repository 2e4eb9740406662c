using System;
using System.Data;
using System.Linq;
using DBUtility;
using EVTAVIA.Controllers;
using Newtonsoft.Json;

namespace EVTAVIA
{
    // Attendance setup of the web pages (WLTManageController 17-19): automatic sign-in, attendance
    // intervals, the people who sign, holidays and the company's sign-in position.

    public partial class WLTManageBLL
    {
        /// <summary>Adds one attendance interval (AttendanceInterval).</summary>
        public static bool BeginSaveAttendanceData(string dbName, string nowTime, string beginTime, string endTime, string text3, string text4, string text5, string text6, string text7, string clsType, string text8, string text9, string functionName)
        {
            const string sql = "insert into AttendanceInterval(NowTime, BeginTime, EndTime, Text3, Text4, Text5, Text6, Text7, ClsType, Text8, Text9) values(@nowTime, @beginTime, @endTime, @text3, @text4, @text5, @text6, @text7, @clsType, @text8, @text9)";
            return WebDb.ExecuteOf(dbName, sql, new { nowTime, beginTime, endTime, text3, text4, text5, text6, text7, clsType, text8, text9 }) > 0;
        }

        public static DataTable GetAttenInterval(string dbName, string loginId, string functionName)
        {
            return WebDb.TableOf(dbName, "select * from AttendanceInterval order by BeginTime");
        }

        /// <summary>Adds the people (login id and name pairs) to the sign-in list BB_PERSONAL.</summary>
        public static int BeginSavePersonData(string dbName, string[] loginIds, string[] names, string functionName)
        {
            const string sql = "if not exists(select 1 from BB_PERSONAL where LoginID=@loginId) insert into BB_PERSONAL(LoginID, PersonName, PersonStatus) values(@loginId, @name, 0) else update BB_PERSONAL set PersonStatus=0 where LoginID=@loginId";
            int count = 0;
            for (int i = 0; i < loginIds.Length; i++)
            {
                if (string.IsNullOrEmpty(loginIds[i])) continue;
                count += WebDb.ExecuteOf(dbName, sql, new { loginId = loginIds[i], name = i < names.Length ? names[i] : "" });
            }
            return count;
        }

        public static int DelPersonData(string dbName, string loginId, string functionName)
        {
            return WebDb.ExecuteOf(dbName, "update BB_PERSONAL set PersonStatus=1 where LoginID=@loginId", new { loginId = loginId ?? "" });
        }

        public static DataTable GetHolidayList(string dbName, string type, string teamId, string functionName)
        {
            return WebDb.Edition.GetHolidayList(type, teamId, dbName);
        }

        /// <summary>One page of the dunning records (tb_Collection) of the product filter; totalCount is their number.</summary>
        public DataTable GetCollectionList(string adminId, Model.Web_Query.GetCollectionModel model, BaseController controller, ref int totalCount)
        {
            const string where = " from tb_Collection where (@name='' or PTypeName like '%' + @name + '%') and (@code='' or PTypeCode like '%' + @code + '%')";
            object param = new { name = model.PTypeName ?? "", code = model.PTypeCode ?? "", first = (model.Page - 1) * model.PageSize + 1, last = model.Page * model.PageSize };
            using (DbContext db = new DbContext(controller.ConnectionString))
            {
                totalCount = db.ExecuteSingle(0, "select count(1)" + where, param);
                return db.ExecuteDataTable("select * from (select row_number() over(order by Nub desc) RowNo, *" + where + ") t where RowNo between @first and @last", param);
            }
        }
    }

    /// <summary>Automatic sign-in settings (AutoCheckInSetUp, AutoCheckInTimeSetUp) and people (AutoCheckInPerson).</summary>
    public class AutoCheckInBLL
    {
        private readonly WebUser user;
        public AutoCheckInBLL(WebUser user) { this.user = user; }

        private static DataTable Table(string connectionString, string sql, object param = null)
        {
            using (DbContext db = new DbContext(connectionString)) { return db.ExecuteDataTable(sql, param); }
        }

        private static int Execute(string connectionString, string sql, object param = null)
        {
            using (DbContext db = new DbContext(connectionString)) { return db.Execute(sql, param); }
        }

        public DataTable GetDataTableWithUserName(string connectionString) { return Table(connectionString, "select count(1) CountNum from AutoCheckInSetUp"); }
        public DataTable GetPersonTableWithUserName(string connectionString) { return Table(connectionString, "select * from AutoCheckInPerson"); }
        public DataTable GetDataWithUserName(string connectionString) { return Table(connectionString, "select * from AutoCheckInTimeSetUp"); }

        /// <summary>Sets the sign-in time range and week days.</summary>
        public int UpdateSetting(string beginTime, string endTime, string weekNum, string connectionString)
        {
            const string sql = "if exists(select 1 from AutoCheckInTimeSetUp) update AutoCheckInTimeSetUp set BeginTime=@beginTime, EndTime=@endTime, WeekNum=@weekNum "
                + "else insert into AutoCheckInTimeSetUp(BeginTime, EndTime, WeekNum) values(@beginTime, @endTime, @weekNum)";
            return Execute(connectionString, sql, new { beginTime, endTime, weekNum });
        }

        public int DeletePerson(string column, string value, string connectionString)
        {
            string name = column == "Num" ? "Num" : "LoginID";
            return Execute(connectionString, "delete from AutoCheckInPerson where " + name + "=@value", new { value = value ?? "" });
        }
    }

    /// <summary>Statements on a connection string, by database kind (SQL Server only here).</summary>
    public static class DBCommon
    {
        public const string DefaultDbType = "SqlServer";

        public class Helper
        {
            private readonly string connectionString;
            public Helper(string connectionString) { this.connectionString = connectionString; }
            public int ExecuteNonQuery(string sql) { return SqlHelper.ExecuteNonQuery(connectionString, sql); }
            public DataSet Query(string sql) { return SqlHelper.ExecuteDataset(connectionString, sql); }
            public object ExecuteScalar(string sql) { return SqlHelper.ExecuteScalar(connectionString, sql); }
        }

        public static Helper CreateHelper(string dbType, string connectionString) { return new Helper(connectionString); }
    }

    /// <summary>Holidays and make-up work days (tb_KaoqinXiuxi through the web edition).</summary>
    public static class HolidayEngine
    {
        /// <summary>True when the week day is one of the attendance cycle's working days (comma list).</summary>
        public static bool CheckHoliday(string cycle, string weekDay)
        {
            return (cycle ?? "").Split(',').Select(d => d.Trim()).Contains(weekDay);
        }

        public static int SaveSchedTwo(string userName, string date, string type, string companyCode)
        {
            return WebDb.Edition.SaveHoliday(date, type, WebDb.DbName);
        }

        public static int DeleteSched(string userName, string num, string companyCode)
        {
            return WebDb.Edition.DelHolidayData(num, WebDb.DbName);
        }
    }

    /// <summary>The company's sign-in position (Lng_And_Lat).</summary>
    public static class QiYeEngine
    {
        public static DataTable GetWLT_QiYe_longitudelatitudeString(string companyCode)
        {
            return WebDb.Table("select top 1 * from Lng_And_Lat");
        }

        public static bool UpdateWLT_QiYe_ulongitude(string companyCode, string lonLat)
        {
            return WebDb.Edition.UpdateLatitudeLongitude(WebDb.DbName, lonLat);
        }
    }

    public static class DataTableHelp
    {
        public static string DataTableToJSON(DataTable table) { return JsonConvert.SerializeObject(table); }
    }

    public static class ConstHelper
    {
        public const string CONSTUpdate = "请填写要更新的内容！";
        public const string CONSTUpdateSuccess = "更新成功！";
        public const string CONSTUpdateFail = "更新失败！";
    }
}
