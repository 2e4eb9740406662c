/*
 * Partial BasePhoneInterface members that query a database named per request: a two-step car-load
 * bill list, a bill cancel that writes back through DispatchBillPubClass before running an update,
 * a name lookup, and two per-login limit checks. SQL text, comparison values and command types all
 * come from StringResources and IntConstants lookups, so which branch runs depends on those
 * tables. Each method builds its own connection and no state is kept between calls.
 */
using Model;
using Singletons;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// Runs a first query whose rows name the tables to read, joins those names into the final
        /// SQL and runs it with the model's five filter values. If the first query does not return
        /// more rows than the threshold constant, that first result is returned as is.
        /// </summary>
        public DataTable GetDispatchCarLoadBillList(Model.JsonClass.GetDispatchCarLoadBillListModel model, ref bool state)
        {
            DataTable dt_result = new DataTable();
            // The caller reads state through ref. It starts from constant 201864 and changes only
            // when the first query passes the row check.
            state = IntConstants.GetInt(201864) != 0;

            DbContext cmd = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
            int? timeout = null;
            try
            {
                string tableName = string.Empty;
                timeout = null;
                dt_result = DapperExtensions.ExecuteDataTable(cmd, StringResources.GetString(7430362), null, null, timeout, (CommandType)IntConstants.GetInt(201868));
                // Opens the connection when its state equals constant 201872, ahead of the second
                // query.
                if ((int)cmd.State == IntConstants.GetInt(201872))
                    cmd.Open();
                if (dt_result.Rows.Count > IntConstants.GetInt(201876))
                {
                    state = IntConstants.GetInt(201880) != 0;
                    List<string> list = new System.Collections.Generic.List<string>();
                    IEnumerator rows = dt_result.Rows.GetEnumerator();
                    try
                    {
                        while (rows.MoveNext())
                        {
                            DataRow drr = (DataRow)rows.Current;
                            // One value per row is collected. A database null yields an empty
                            // string, because DBNull.ToString returns "".
                            list.Add(drr[StringResources.GetString(157966)].ToString());
                        }
                    }
                    finally
                    {
                        IDisposable disposable = rows as IDisposable;
                        if (disposable != null) disposable.Dispose();
                    }
                    // For example, rows "A" and "B" give "A", then the separator from resource
                    // 102732, then "B".
                    tableName = string.Join(StringResources.GetString(102732), list.ToArray());
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(StringResources.GetString(7430502), tableName);
                    // An empty Latitude makes constant 201888 decide. Otherwise, whether Longitude
                    // is empty (1 or 0) is compared with constant 201884.
                    if (string.IsNullOrEmpty(model.Latitude)
                        ? IntConstants.GetInt(201888) != 0
                        : (string.IsNullOrEmpty(model.Longitude) ? 1 : 0) == IntConstants.GetInt(201884))
                    {
                        sb.Append(StringResources.GetString(7430559));
                    }
                    // Same pattern for the phone coordinates. When it fails, the two clauses below
                    // are tested separately, so either one may be appended alone.
                    if (string.IsNullOrEmpty(model.PhoneLongitude)
                        ? IntConstants.GetInt(201896) != 0
                        : (string.IsNullOrEmpty(model.PhoneLatitude) ? 1 : 0) == IntConstants.GetInt(201892))
                    {
                        sb.Append(StringResources.GetString(7430793));
                    }
                    else
                    {
                        if ((string.IsNullOrEmpty(model.PhoneLongitude) ? 1 : 0) == IntConstants.GetInt(201900))
                        {
                            sb.Append(StringResources.GetString(7431337));
                        }
                        if ((string.IsNullOrEmpty(model.PhoneLatitude) ? 1 : 0) == IntConstants.GetInt(201904))
                        {
                            sb.Append(StringResources.GetString(7431412));
                        }
                    }
                    // The inventory-time clause is added only when InventoryTime differs from
                    // resource 44250.
                    if (model.InventoryTime != StringResources.GetString(44250))
                    {
                        sb.Append(StringResources.GetString(7431882));
                    }
                    // The outer template wraps the assembled fragment.
                    string sql = string.Format(StringResources.GetString(7431965), sb.ToString());
                    // All five values are always bound, even when their clauses were left out. The
                    // phone pair goes in longitude-first order.
                    ParameterSet5<string, string, string, string, string> parameters = CarLoadParameters.Create(model.Latitude, model.Longitude, model.PhoneLongitude, model.PhoneLatitude, model.InventoryTime);
                    timeout = null;
                    dt_result = DapperExtensions.ExecuteDataTable(cmd, sql, parameters, null, timeout, (CommandType)IntConstants.GetInt(201908));
                }
            }
            finally
            {
                // There is no catch, so errors reach the caller after the connection is disposed.
                if (cmd != null) cmd.Dispose();
            }
            return dt_result;
        }
        /// <summary>
        /// Counts matching rows for BillID and userCode. Only when the count equals constant 202000
        /// does it write back and run the cancel SQL. BillCount is set before that check, so the
        /// caller always gets it.
        /// </summary>
        public bool DispatchBillCancel(Model.JsonClass.GetBillListByQCodeModel Model, ref int BillCount)
        {
            DispatchBillPubClass dbp = new DispatchBillPubClass();
            bool result = IntConstants.GetInt(201988) != 0;

            StringBuilder strsql = new StringBuilder();
            DbContext cmd = new DbContext(ConnectionStringProvider.GetConnection(), Model.DbName);
            int? timeout = null;
            CommandType? commandType = null;
            try
            {
                strsql.Append(StringResources.GetString(7436358));
                StringDictionary<string, string> parameters = new StringDictionary<string, string>(Model.BillID, Model.userCode);
                timeout = null;
                BillCount = DapperExtensions.ExecuteSingle<int>(cmd, IntConstants.GetInt(201992), strsql.ToString(), parameters, null, timeout, (CommandType)IntConstants.GetInt(201996));
                if (BillCount == IntConstants.GetInt(202000))
                {
                    // userCode is passed as CarLoadBillID and BillID as GraspBillID.
                    DispatchBillPubClass disPress = dbp;
                    global::Model.JsonClass.DispatchWriteGraspBillModel dmBillMrp = new JsonClass.DispatchWriteGraspBillModel();
                    dmBillMrp.EditionName = Model.EditionName;
                    dmBillMrp.DbName = Model.DbName;
                    dmBillMrp.CarLoadBillID = Model.userCode;
                    dmBillMrp.GraspBillID = Model.BillID;
                    dmBillMrp.BillType = StringResources.GetString(7436588);
                    bool check = disPress.DispatchWriteGraspBill(dmBillMrp);
                    // The builder still holds the count query, and clearing it keeps that text out
                    // of the update SQL.
                    strsql.Clear();
                    strsql.Append(StringResources.GetString(7436593));
                    strsql.Append(StringResources.GetString(7436757));
                    strsql.Append(StringResources.GetString(7436921));
                    string sql = strsql.ToString();
                    StringDictionary<string, string> cancelParameters = new StringDictionary<string, string>(Model.BillID, Model.userCode);
                    timeout = null;
                    commandType = null;
                    // result changes only when the affected-row count exceeds constant 202004.
                    if (DapperExtensions.Execute(cmd, sql, cancelParameters, null, timeout, commandType) > IntConstants.GetInt(202004))
                    {
                        result = IntConstants.GetInt(202008) != 0;
                    }
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Chooses a title and field pair by edition, formats them into the lookup SQL and reads
        /// one value for BTypeID.
        /// </summary>
        public string GetBTypeName(string DbName, string EditionName, string BTypeID)
        {
            string result = string.Empty;
            try
            {
                string title = StringResources.GetString(7437089);
                string field = StringResources.GetString(7437132);
                // Editions that match resource 46022 use the alternate pair, and every other
                // edition keeps the defaults.
                if (EditionName == StringResources.GetString(46022))
                {
                    title = StringResources.GetString(7437161);
                    field = StringResources.GetString(7437206);
                }
                string tableName = string.Format(StringResources.GetString(7437251), title, field);
                DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DbName);
                try
                {
                    StringList2<string> parameters = new StringList2<string>(BTypeID);
                    int? timeout = null;
                    timeout = null;
                    result = DapperExtensions.ExecuteSingle<string>(db, string.Empty, tableName, parameters, null, timeout, (CommandType)IntConstants.GetInt(202012));
                }
                finally
                {
                    if (db != null) db.Dispose();
                }

            }
            catch (Exception ex)
            {
                // Any failure is logged under the edition name, and the method then returns an
                // empty string instead of throwing.
                LogHelper.Error(EditionName, StringResources.GetString(7437330), ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns constant 202024 as a bool when the per-login query yields more rows than
        /// constant 202020. Otherwise it returns constant 202016. Errors propagate to the caller.
        /// </summary>
        public bool IsStockAreaNoContrlInfoLimit(string DbName, string loginid)
        {
            bool xt = IntConstants.GetInt(202016) != 0;
            // Single quotes are doubled before loginid is spliced into the SQL text, so "o'neil"
            // becomes "o''neil". A null loginid stays null, and string.Concat treats it as empty.
            string safeLoginId = loginid == null ? null : loginid.Replace("'", "''");
            string sql = string.Concat(StringResources.GetString(7437355), safeLoginId, StringResources.GetString(50560));
            // The connection string is the server prefix followed by DbName.
            DataTable dt = PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), DbName), sql.ToString(), new DataTable());
            if (dt.Rows.Count > IntConstants.GetInt(202020))
            {
                xt = IntConstants.GetInt(202024) != 0;
            }
            return xt;
        }
        /// <summary>
        /// Same quote-doubling and row-count pattern as the stock-area check, but with its own SQL
        /// and constants 202028, 202032 and 202036.
        /// </summary>
        public bool IsCostContrlInfoLimit(string DbName, string loginid)
        {
            bool limited = IntConstants.GetInt(202028) != 0;
            string safeLoginId = loginid == null ? null : loginid.Replace("'", "''");
            string sql = string.Concat(StringResources.GetString(7437577), safeLoginId, StringResources.GetString(50560));
            DataTable dt = PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), DbName), sql.ToString(), new DataTable());
            if (dt.Rows.Count > IntConstants.GetInt(202032))
            {
                limited = IntConstants.GetInt(202036) != 0;
            }
            return limited;
        }
    }
}
