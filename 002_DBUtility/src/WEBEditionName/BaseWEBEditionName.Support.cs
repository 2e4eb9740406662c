using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

// The base edition's (BaseWEBEditionName*.cs) members and helpers that no file held, written from their callers.
namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        // Statements on a connection string, as the base's call-planning and attendance members call them.
        protected static int ExecuteSql(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
        protected static DataSet Query(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        protected static object GetSingle(string connectionString, string sql) { return DbHelperSQL.GetSingle(connectionString, sql); }

        /// <summary>The signed-in user of the running web request.</summary>
        protected WebRequestUser CurrUserInfo { get { return new WebRequestUser(); } }

        /// <summary>A condition on the column for the comma-separated values: "(col like '%a%' or ...)" or "col in ('a',...)".</summary>
        public string StrConverToWhereLikes(bool isLike, string kind, string columnName, string str)
        {
            string[] values = (str ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim().Replace("'", "''")).ToArray();
            if (values.Length == 0) return "";
            return isLike ? "(" + string.Join(" or ", values.Select(v => columnName + " like '%" + v + "%'")) + ")"
                          : columnName + " in ('" + string.Join("','", values) + "')";
        }

        /// <summary>"col in ('a','b')" for comma-separated ids; with quote false the ids go in as numbers.</summary>
        protected string GetQueryCondStr(bool quote, string columnName, string ids) { return quote ? StrConverToWhereLikes(false, "sql", columnName, ids) : columnName + " in (" + string.Join(",", (ids ?? "").Split(',').Select(v => WebDb.ToInt(v))) + ")"; }

        protected static string GetGuidFormat() { return "D"; }

        /// <summary>The display-bill types the account set's UI kind shows, as a list for "in (...)".</summary>
        protected string GetuiType(string DBName, string uiType)
        {
            using (DbContext db = WebDb.Context(DBName))
            {
                DataTable dt = db.ExecuteDataTable("select BillType from tFI_DisplayBillType where UIType=@UIType", new { UIType = uiType });
                return dt.Rows.Count == 0 ? "''" : string.Join(",", dt.Rows.Cast<DataRow>().Select(r => "'" + Convert.ToString(r[0]).Replace("'", "''") + "'"));
            }
        }

        // The data-board procedures' parameters: the filter, the 1-based row range and the kind.
        private static object BoardParameters(string where, int startRow, int endRow, string type) { return new { Where = where, StartRow = startRow, EndRow = endRow, Type = type }; }
        protected static object PRF_SC_WltDataBoardByDeliveryReport(object model, string procedure, int startRow, int endRow, string where, string type) { return BoardParameters(where, startRow, endRow, type); }
        protected static object PRF_SC_WltDataBoardByDeliveryDetailReport(object model, string procedure, string where, int startRow, int endRow, string type) { return BoardParameters(where, startRow, endRow, type); }
        protected static object PRF_SC_WltDataBoardByDispatchReport(object model, string procedure, int startRow, int endRow, string where, string type) { return BoardParameters(where, startRow, endRow, type); }
        protected static object PRF_SC_WltDataBoardByDispatchDetailReport(object model, string procedure, int startRow, int endRow, string where, string type) { return BoardParameters(where, startRow, endRow, type); }

        /// <summary>The business rows (car, summary, amount) of the loading bills given as "'n1','n2'" for the bill @ID.</summary>
        protected string GetVehicleBusinessSql(string numberList)
        {
            return "select * from T_CarLoadBillBusiness where CarLoadBillID=@ID" + (string.IsNullOrEmpty(numberList) ? "" : " and CarLoadBillNumber in (" + numberList + ")");
        }

        /// <summary>The business bills of the vehicles given as "'n1','n2'", limited to the summary codes when given.</summary>
        public virtual DataTable Belrator_GetVehicleBusinessBillData(string vehicleNumberList, string DBName, string summaryNumber)
        {
            string sql = "select * from T_CarLoadBillBusiness where 1=1" + (string.IsNullOrEmpty(vehicleNumberList) ? "" : " and CarNumber in (" + vehicleNumberList + ")")
                + (string.IsNullOrEmpty(summaryNumber) ? "" : " and SummaryCode in (" + summaryNumber + ")");
            using (DbContext db = WebDb.Context(DBName)) { return db.ExecuteDataTable(sql); }
        }

        /// <summary>The income records of the loading bills given as "'n1','n2'", limited to the summary codes when given.</summary>
        public virtual DataTable GetIncomeRecordByCarLoadBillNumber(string summaryNumber, string carLoadBillNumbers, string DBName)
        {
            string sql = "select * from T_CarLoadBillIncome where 1=1" + (string.IsNullOrEmpty(carLoadBillNumbers) ? "" : " and CarLoadBillNumber in (" + carLoadBillNumbers + ")")
                + (string.IsNullOrEmpty(summaryNumber) ? "" : " and SummaryCode in (" + summaryNumber + ")");
            using (DbContext db = WebDb.Context(DBName)) { return db.ExecuteDataTable(sql); }
        }

        // Promotion ordering-unit page (GetPromoBtype): its work table, and the reset of one customer's rows.
        protected bool CheckTableExists(string DBName)
        {
            using (DbContext db = WebDb.Context(DBName)) { return db.ExecuteSingle<int>(0, "select count(1) from sys.tables where name='T_PromoBtype'") > 0; }
        }

        protected bool ZeroByttypeid(string btypeid, string billNid, string DBName, string BillType, string TypeUseruuID)
        {
            using (DbContext db = WebDb.Context(DBName))
            {
                return db.Execute("update T_PromoBtype set Selected=0 where BTypeID=@btypeid and BillNid=@billNid and BillType=@BillType and uuid=@TypeUseruuID", new { btypeid, billNid, BillType, TypeUseruuID }) > 0;
            }
        }

        // Period promotion import (ImportPeriodPromotionData).
        protected string GetOTypeQueryBillNumberBackID(string DBName) { return DateTime.Now.ToString("yyyyMMdd") + "-" + DateTime.Now.ToString("HHmmssfff"); }
        protected string getLoginName() { return CurrUserInfo.LoginId; }
        private int UpdatePrice(string DBName, string set, object param) { using (DbContext db = WebDb.Context(DBName)) { return db.Execute("update T_DecideTieredPrice set " + set + ", EditOperator=@Operator where PTypeID=@PTypeID", param); } }
        protected int InsertOrderDataHandler(string op, string ptypeId, string safeNum, string DBName, string barCode) { return UpdatePrice(DBName, "SafeNum=@SafeNum, BarCode=@BarCode", new { Operator = op, PTypeID = ptypeId, SafeNum = safeNum, BarCode = barCode }); }
        protected int InsertPayCodeHandler(string op, string topNum, string DBName) { return UpdatePrice(DBName, "TopNum=@Value", new { Operator = op, PTypeID = op, Value = topNum }); }
        protected int InsertSpecificationHandler(string op, string specification, string DBName) { return UpdatePrice(DBName, "Specification=@Value", new { Operator = op, PTypeID = op, Value = specification }); }
        protected int InsertComPidHandler(string op, string comPid, string DBName) { return UpdatePrice(DBName, "ComPID=@Value", new { Operator = op, PTypeID = op, Value = comPid }); }

        /// <summary>The plant value (FactoryNum) of the bill type.</summary>
        protected string GetBillType(string type, string DBName)
        {
            using (DbContext db = WebDb.Context(DBName)) { return Convert.ToString(db.GetSingle("select top 1 FactoryNum from CM_BillType where BillTypeName=@type", new { type })) ?? ""; }
        }

        /// <summary>The department ID of the department code (kind: the archive whose department it is), or "" when there is none.</summary>
        protected string GetDeptIDBycDepCode(string DBName, string kind, string code, string depCode, string remark)
        {
            using (DbContext db = WebDb.Context(DBName)) { return Convert.ToString(db.GetSingle("select top 1 cDepCode from Department where cDepCode=@depCode or cDepName=@depCode", new { depCode })) ?? ""; }
        }

        /// <summary>The table's rows that match every value of the filter object except sqlsSqlOne.</summary>
        protected DataTable GetCustomerList(string DBName, string table, object filter)
        {
            var values = filter.GetType().GetProperties().Where(p => p.Name != "sqlsSqlOne").ToDictionary(p => p.Name, p => p.GetValue(filter));
            string where = string.Join(" and ", values.Keys.Select(k => k + "=@" + k));
            using (DbContext db = WebDb.Context(DBName)) { return db.ExecuteDataTable("select * from " + table + (where.Length > 0 ? " where " + where : ""), new Dapper.DynamicParameters(values)); }
        }

        /// <summary>Moves the customer to the department (its management department).</summary>
        protected int UpdateCusDepid(string DBName, string EditionName, string cusCode, string depId)
        {
            using (DbContext db = WebDb.Context(DBName)) { return db.Execute("update Customer set cCusDepart=@depId where cCusCode=@cusCode", new { depId, cusCode }); }
        }
    }

    /// <summary>The web request's signed-in user: the name (user ID) of its login ticket, "" when there is none.</summary>
    public sealed class WebRequestUser
    {
        public string LoginId
        {
            get
            {
                System.Web.Security.FormsAuthenticationTicket ticket = Ticket;
                return ticket == null ? "" : ticket.Name;
            }
        }

        /// <summary>The request's valid (unexpired) login ticket; null when there is none.</summary>
        internal static System.Web.Security.FormsAuthenticationTicket Ticket
        {
            get
            {
                HttpContext context = HttpContext.Current;
                HttpCookie cookie = context == null ? null : context.Request.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName];
                if (cookie == null || string.IsNullOrEmpty(cookie.Value)) return null;
                try
                {
                    System.Web.Security.FormsAuthenticationTicket ticket = System.Web.Security.FormsAuthentication.Decrypt(cookie.Value);
                    return ticket == null || ticket.Expired ? null : ticket;
                }
                catch (Exception) { return null; }
            }
        }
    }

    internal interface IHashObject { T GetValue<T>(string key); }

    /// <summary>One row's values by column name.</summary>
    internal sealed class RowHashObject : Dictionary<string, object>, IHashObject
    {
        public T GetValue<T>(string key) { object value; return TryGetValue(key, out value) && value != null && !(value is DBNull) ? (T)Convert.ChangeType(value, typeof(T)) : default(T); }
    }

    internal static class BaseEditionExtensions
    {
        /// <summary>The first row of the query as named values (empty when there is none); closes the context when autoClose.</summary>
        internal static IHashObject ExecuteHashObject(this DbContext db, string sql, object param, IDbTransaction transaction, int? unused, int? commandTimeout, CommandType? commandType, bool autoClose)
        {
            try
            {
                DataTable dt = db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType);
                RowHashObject row = new RowHashObject();
                if (dt.Rows.Count > 0) foreach (DataColumn c in dt.Columns) row[c.ColumnName] = dt.Rows[0][c];
                return row;
            }
            finally { if (autoClose) db.Dispose(); }
        }

        internal static DataTable SqlQuery(this DbContext db, string sql, bool autoClose)
        {
            try { return db.ExecuteDataTable(sql); }
            finally { if (autoClose) db.Dispose(); }
        }

        /// <summary>The query on the named database: named values (a dictionary), or positional ones ({0}, {1} ...) from a list.</summary>
        internal static DataTable SqlQuery(this string database, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            System.Collections.IList list = param as System.Collections.IList;
            if (list != null) param = DapperExtensions.Positional(ref sql, list);
            using (DbContext db = DbContext.Create(database)) { return db.ExecuteDataTable(sql, param, null, commandTimeout, commandType); }
        }

        /// <summary>The query's rows on the connection string.</summary>
        internal static DataTable ExecuteDataTable(this string connectionString, CommandType commandType, string sql) { return SqlHelper.ExecuteDataset(connectionString, commandType, sql).Tables[0]; }

        /// <summary>The table's rows that match every value of the filter (named tableName).</summary>
        internal static DataTable GetDataTable(this DbContext db, string sql, string tableName, IDictionary<string, object> filter)
        {
            string where = string.Join(" and ", filter.Keys.Select(k => k + "=@" + k));
            DataTable dt = db.ExecuteDataTable(sql + (where.Length > 0 ? " where " + where : ""), new Dapper.DynamicParameters(filter));
            dt.TableName = tableName;
            return dt;
        }

        internal static bool CheckTransaction(this DbContext db) { return db.IsInTransaction; }
        internal static T ExecuteSingle<T>(this DbContext db, string sql, object param, IDbTransaction transaction, bool? buffered, int? commandTimeout, CommandType? commandType) { return db.ExecuteSingle<T>(default(T), sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable ExecuteDataSet(this DbContext db, string sql, object param, IDbTransaction transaction, bool? buffered, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static int ToInt(this DefineCom.EdiType type) { return (int)type; }
        internal static string ToStr(this object value) { return Convert.ToString(value); }

        internal static T ConvertTo<T>(this DataSet set) where T : class { return set.Tables.Count > 0 ? set.Tables[0] as T : null; }
        internal static DataTable ToDataTable(this DataSet set) { return set.Tables.Count > 0 ? set.Tables[0] : new DataTable(); }
    }

    /// <summary>Named statement values, given as key/value pairs.</summary>
    internal partial class KeyValueParams<TKey, TValue> : Dictionary<string, object>
    {
        public KeyValueParams() { }
        public KeyValueParams(TKey key, TValue value) { Add(key, value); }
        public void Add(TKey key, TValue value) { this[Convert.ToString(key)] = value; }
    }

    /// <summary>Positional statement values ({0}, {1} ... in the statement).</summary>
    internal class StringList<T> : List<T>
    {
        public StringList() { }
        public StringList(T item) { Add(item); }
    }
}
