/*
 * Resolves incoming unit names against the Unit table of the database chosen by DbName, and sends
 * a commodity payload to a stored procedure. SaveUnit matches each unit by Name, falling back to
 * Sname, and writes the matched Name back into the list item. For the "大单位" type it may also clear
 * the SelfUnit flag of the matched row. CheckCommodity serialises its argument to JSON, runs a
 * stored procedure, and turns failures into a returned string instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;

namespace DBUtility.PhoneInterface
{
    partial class ERPA8Top_98_3: DBUtility.PhoneInterface.BasePhoneInterface
    {


        #region IPhoneInterfaceA8Top Members
        /// <summary>
        /// 单位更新
        /// </summary>
        /// <param name="PtypeType"></param>
        /// <param name="DbName"></param>
        /// <param name="unitList"></param>
        protected void SaveUnit(string PtypeType,
                                       string DbName,
                                       string UserCode,
                                       string FullName,
                                       List<Model.JsonClass.UnitList> unitList)
        {
            string s = string.Empty;
            string mess = string.Empty;

            // Reused for every lookup; holds only the latest query result.
            DataTable dt = new DataTable();
            foreach (var Unit in unitList)
            {
                s = "Select * from Unit where Name='" + EscapeSql(Unit.UnitName) + "'";
                if (IxtelinSqlHelper.GetList(DBUtility.Hades.ConnectString.GetConnectString(DbName), s).Rows.Count < 1)
                {
                    // No row has this text as its Name, so try it as an Sname and take that row's
                    // Name.
                    s = "Select * from Unit where Sname='" + EscapeSql(Unit.UnitName) + "'";
                    dt = IxtelinSqlHelper.GetList(DBUtility.Hades.ConnectString.GetConnectString(DbName), s);
                    if (dt.Rows.Count > 0) mess = dt.Rows[0]["Name"].ToString();
                }
                else
                {
                    // The Name match exists, so it is read again to fetch the stored Name.
                    s = "Select * from Unit where Name='" + EscapeSql(Unit.UnitName) + "'";

                    dt = IxtelinSqlHelper.GetList(DBUtility.Hades.ConnectString.GetConnectString(DbName), s);
                    if (dt.Rows.Count > 0) mess = dt.Rows[0]["Name"].ToString();
                }

                if (PtypeType == "大单位")
                {
                    // The clear runs only when the incoming SelfUnit is exactly empty, not null.
                    if (Unit.SelfUnit == "")
                    {
                        // Only the first placeholder is used, so this turns off SelfUnit on the
                        // matched unit only.
                        s = string.Format("update Unit set SelfUnit=0 where SelfUnit=1 and Name = '{0}'",
                            EscapeSql(mess),
                            EscapeSql(UserCode),
                            EscapeSql(FullName));

                        IxtelinSqlHelper.ExecuteSql(DBUtility.Hades.ConnectString.GetConnectString(DbName), s);
                    }
                }

                // Updates the caller's list item in place, so callers see resolved names after the
                // call.
                Unit.UnitName = mess;
            }
        }
        #endregion
    }
    public abstract partial class BasePhoneInterface
    {
        public virtual string CheckCommodity(Model.JsonClass.PTypeRootObject UPback)
        {
            // Returned unchanged unless an exception sets a different text.
            string result = "服务器升级，请于2015年11月17号 15:30分才能使用！";

            SqlDbParameters dbp = null;
            DbContext db = null;
            try
            {
                dbp = new SqlDbParameters();
             
                // The whole object goes to the procedure as a single JSON string parameter.
                dbp.SetDbParamter("@DbModel", IxtelinDataTableHelper.ToJson(UPback));
                dbp.SetDbParamter("@CompanyName", "had");
                db = new DbContext(DbContext.HDDBConnection, DbProviderType.SqlServer);
                try
                {
                    db.ExecuteSqlNoQuery("Hello_OutputCommodity", dbp);
                }
                catch (SqlException ex)
                {
                    // Only a SqlException with this exact ErrorCode is reported; any other
                    // SqlException is swallowed and the preset text returned.
                    if (ex.ErrorCode == -2146232060)
                    {
                        // "\r\n" is replaced before "\r" and "\n", so "a\r\nb" gets the one long
                        // marker rather than "a++" followed by "+b".
                        result = ex.ToString().Replace("\r\n", "+++++++++++++++++++++").Replace("\r", "++").Replace("\n", "+");
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Catches failures outside the inner try, such as building the parameters or the
                // context.
                result = ex.ToString();
            }
            finally
            {
                // Runs on every path, including after a swallowed exception.
                if (db != null)
                    db.Dispose();
            }

            return result;
        }
    }
}
