using System.Collections.Generic;
using System.Data;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    /// <summary>Queries on the controller's account-set database and the reply they fill.</summary>
    public static class AspBaseData
    {
        /// <summary>The connection of the controller's account set.</summary>
        public static DbContext SqlStrGetDataSet(BaseController controller) => new DbContext(controller.ConnectionString);

        public static int ExecuteSql(DbContext db, string sql) { using (db) return db.ExecuteSql(sql); }
        public static DataSet SpliceGetDataSet(DbContext db, string sql) { using (db) return db.Query(sql); }
        public static object SpliceGetDataSetCount(DbContext db, string sql) { using (db) return db.GetSingle(sql); }

        /// <summary>A number sets the reply's code, text its message, a table its data.</summary>
        public static void WriteDataControlsDAL(WebResResult res, int code) => res.code = code;
        public static void WriteDataControlsDAL(WebResResult res, string msg) => res.msg = msg;
        public static void WriteDataControlsDAL(WebResResult res, DataTable data) => res.data = data;
        public static void WriteDataControlsDAL(ResponseData res, int code) => res.code = code;
        public static void WriteDataControlsDAL(ResponseData res, string msg) => res.msg = msg;
    }

    public static class JsonResUtility
    {
        public static string ResultData(object res) => JsonHelper.ToJson(res);

        /// <summary>A chart reply: its code, the total and the two tables it draws.</summary>
        public static object EchartsSuccess(int code, int total, DataTable data, DataTable data2) => new { code, total, data, data2 };
    }

    /// <summary>The reply of a LigerUI grid: {"Rows": [...], "Total": n} and the message.</summary>
    public static class LigerGridHelper
    {
        public static string GetSearch(int total, string msg, object rows) => JsonHelper.ToJson(new { Rows = rows, Total = total, msg });
        public static string GetSearch(int total, string msg) => GetSearch(total, msg, new object[0]);
        public static string GetSearch(DataTable dt) => GetSearch(dt.Rows.Count, "", dt);
        public static string GetSearch(List<object> list) => GetSearch(list.Count, "", list);
    }

    /// <summary>The connections of the web actions: the signed-in user's account set, or a named one.</summary>
    public class DbHelper : DbContext
    {
        /// <summary>A connection; the caller's name goes with it for its log.</summary>
        public DbHelper(string connectionString, string caller) : base(connectionString) { }

        public static readonly DbHelper.Databases Instance = new Databases();

        public class Databases
        {
            /// <summary>A connection to the named account-set database.</summary>
            public DbContext GetDatabase(string dbName) => new DbContext(ConnectionStringProvider.GetConnection().GetConnectionString(dbName));
        }

        public static string ConnectionString => BaseController.GetConnectionString();
        public static string GetConnectionString() => BaseController.GetConnectionString();

        /// <summary>A connection for the user's projects; the projects go to the log of its queries.</summary>
        public static DbContext CreateOMSContext(string connectionString, object projects) => new DbContext(connectionString);

        public static DataTable ExecuteDataTable(DbContext db, string sql, object param, IDbTransaction tran, int? timeout, CommandType commandType)
            => db.ExecuteDataTable(sql, param, tran, timeout, commandType);

        /// <summary>The tables a stored procedure returns.</summary>
        public static DataTable[] GetDataSetByProceduce(DbContext db, string procedure, object param, IDbTransaction tran, int? timeout, CommandType commandType)
        {
            DataSet ds = db.ExecuteDataSet(procedure, param, tran, timeout, commandType);
            DataTable[] tables = new DataTable[ds.Tables.Count];
            ds.Tables.CopyTo(tables, 0);
            return tables;
        }
    }
}

namespace EVTAVIA
{
    public static class DicToJson
    {
        public static string ObjectToJson(object obj) => JsonHelper.ToJson(obj);
    }

    /// <summary>The connection of the signed-in user's account set, opened per use.</summary>
    public static class PubInstance
    {
        public static DBUtility.DbContext DbContext => new DBUtility.DbContext(Controllers.BaseController.GetConnectionString());
        public static void DbContextDispose(DBUtility.DbContext db) { if (db != null) db.Dispose(); }
        public static string ResulteResultToJson(WebResResult res) => res.ToJson();
    }

    public static class BLLCommon
    {
        public static string GetString(object value) => value == null || value is System.DBNull ? "" : value.ToString();

        /// <summary>Marks the WeChat assistant record deleted.</summary>
        public static bool UpdateUserWeChat(DBUtility.WEBEditionName.BaseWEBEditionName edition, string dbName, string id)
            => edition.SaveData("update Belrator_UserWeChat set IsDel = 1 where ID = '" + (id ?? "").Replace("'", "''") + "'", dbName);

        /// <summary>Drops the group members of the WeChat assistant record.</summary>
        public static bool DeleteUserWeChat(DBUtility.WEBEditionName.BaseWEBEditionName edition, string dbName, string id)
            => edition.SaveData("delete from Belrator_UserWeChatMember where UserWeChatID = '" + (id ?? "").Replace("'", "''") + "'", dbName);
    }

    public static class ReflectionUtil
    {
        public static class WebConfigKey
        {
            /// <summary>The name of the method a method-group expression names.</summary>
            public static string MakeMemberName(System.Linq.Expressions.Expression<System.Func<System.Func<string>>> expression) => MakeMemberName<System.Func<string>>(expression);

            /// <summary>The name of the member (property or method) the expression names.</summary>
            public static string MakeMemberName<T>(System.Linq.Expressions.Expression<System.Func<T>> expression)
            {
                System.Linq.Expressions.Expression body = expression.Body;
                while (body is System.Linq.Expressions.UnaryExpression u) body = u.Operand;
                if (body is System.Linq.Expressions.MemberExpression m) return m.Member.Name;
                if (body is System.Linq.Expressions.MethodCallExpression call)
                {
                    // A method group: the delegate is built from the method named by a constant.
                    foreach (System.Linq.Expressions.Expression a in call.Arguments)
                        if (a is System.Linq.Expressions.ConstantExpression c && c.Value is System.Reflection.MethodInfo mi) return mi.Name;
                    if (call.Object is System.Linq.Expressions.ConstantExpression o && o.Value is System.Reflection.MethodInfo mi2) return mi2.Name;
                    return call.Method.Name;
                }
                return body.ToString();
            }
        }
    }
}
