/*
 * Sends a serialized commodity payload to a database outbound queue and reports any server warning
 * as text. It also resolves each unit in a list to a SYSID and stores that id back on the unit. In
 * CheckCommodity, success yields an empty string, and failures come back as message text rather
 * than exceptions. SaveUnit builds SQL from resource-string templates, and EscapeSql quotes the
 * text values placed into them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility.PhoneInterface
{
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        public override string CheckCommodity(Model.JsonClass.PTypeRootObject UPback)
        {
            string Result = "";
            try
            {

                DBUtility.SqlDbParameters Param = new SqlDbParameters();
                // The payload is serialized to JSON and then Base64-encoded; CALLBACK names the
                // result handler that goes with it.
                Param.add("DATA", DataModule.EncodeBase64(DataModule.Json.JsonHelper.JsonSerilizer<Model.JsonClass.PTypeRootObject>(UPback)));
                Param.add("CALLBACK", "CHECKPTYPERESULT");
                // The context is picked by the configured database key and the session derived
                // from UPback, and the finally block hands it back.
                DBUtility.DbContext Db = Model.DbContexts.GetDbContext(Model.BLL.SysConfig.BLL.GetDBKey(), Model.DbContexts.GetSessionID(UPback));
                try
                {
                    int? timeout = null;
                    int ret = Db.ExecuteProcedureNonQuery("dbo.outboundQueue", Param, null, timeout);
                }
                catch (SqlException ex)
                {
                    // Only server warnings become Result, with several resource strings mapped to
                    // one replacement; any other SqlException is rethrown to the outer catch.
                    if (DataModule.getSqlExceptionType(ex) == DataModule.SqlExceptionType.SQL_SERVER_WARNING)
                    {
                        Result = ex.Message
                            .Replace(Singletons.StringResources.GetString(6035816), Singletons.StringResources.GetString(6035825))
                            .Replace(Singletons.StringResources.GetString(6035834), Singletons.StringResources.GetString(6035825))
                            .Replace(Singletons.StringResources.GetString(6035841), Singletons.StringResources.GetString(6035825))
                            .Replace(Singletons.StringResources.GetString(6035846), Singletons.StringResources.GetString(6035825))
                            .Replace(Singletons.StringResources.GetString(6035851), Singletons.StringResources.GetString(6035825));
                    }
                    else
                        throw;
                }
                finally
                {
                    if (Db != null)
                        Model.DbContexts.ReturnConn(Db);
                }
            }
            catch (Exception ex)
            {
                
                // Every exception ends here as message text, so the method itself does not throw.
                Result = DataModule.ToStr(ex.Message);
            }
            return Result;
        }

        protected void SaveUnit(string PtypeType,string DbName, string UserCode, string FullName, List<Model.JsonClass.UnitList> unitList)
        {
            // SysId lives outside the loop, so a unit whose lookup returns no rows keeps the
            // previous unit's id, and the first such unit keeps an empty string.
            string SysId = string.Empty;
            foreach (Model.JsonClass.UnitList ist in unitList)
            {
                string SQL = string.Format(Singletons.StringResources.GetString(6035860), EscapeSql(DataModule.ToStr(ist.dldw)));

                // A positive count for the unit name dldw selects the first lookup query;
                // otherwise the second one runs. Both read SYSID from the first row.
                if (Convert.ToInt32(Model.DbContexts.GetDbContext(Model.BLL.SysConfig.BLL.GetDBKey(), DbName).ExecuteScalar(SQL)) > 0)
                {
                    SQL = string.Format(Singletons.StringResources.GetString(6035985), EscapeSql(DataModule.ToStr(ist.dldw)));
                    DataTable dt = Model.DbContexts.GetDbContext(Model.BLL.SysConfig.BLL.GetDBKey(), DbName).ExecuteTable(SQL);
                    if (dt.Rows.Count > 0)
                        SysId = DataModule.ToStr(dt.Rows[0]["SYSID"]);
                }
                else
                {
                    SQL = string.Format(Singletons.StringResources.GetString(6036314), EscapeSql(DataModule.ToStr(ist.dldw)));
                    DataTable db = Model.DbContexts.GetDbContext(Model.BLL.SysConfig.BLL.GetDBKey(), DbName).ExecuteTable(SQL);
                    if (db.Rows.Count > 0)
                        SysId = DataModule.ToStr(db.Rows[0]["SYSID"]);

                }
                // The comparison is ordinal and case-sensitive; the extra statement runs only for
                // "UploadPType" together with zjlxdm "KG".
                if (string.Equals(PtypeType, "UploadPType"))
                {
                    if (string.Equals(DataModule.ToStr(ist.zjlxdm), "KG"))
                    {
                        SQL = string.Format(Singletons.StringResources.GetString(6036425), EscapeSql(SysId), EscapeSql(UserCode), EscapeSql(FullName));
                        int ret = Model.DbContexts.GetDbContext(Model.BLL.SysConfig.BLL.GetDBKey(), DbName).ExecuteNonQuery(SQL);
                    }
                }
                // This changes the caller's list items in place.
                ist.jydw = SysId;
            }
        }

        /// <summary>
        /// Single quotes are doubled, so O'Neil becomes O''Neil; null is passed through.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
