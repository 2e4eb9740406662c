using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using static Model.JsonClass;

// What the sales-report edition chain (CMPJ_19_0, BusinessPhoneInterface, PhoneReportGateway,
// LegacyPhoneExporter) calls: its column and parameter names, codes, condition builders and
// connections. Each of these classes keeps its own insertBtype/insertPtype in the form its code
// uses them.
namespace DBUtility.PhoneInterface
{
    /// <summary>Column and parameter names of the sales-report statements (each the name itself).</summary>
    internal static class PropertyNames
    {
        internal const string DatabaseVersion = "DatabaseVersion", SubTenantID = "SubTenantID", TDataType = "TDataType", RetVal = "RetVal",
            ErrMsg = "ErrMsg", PTypeDetailsMinimumFormat = "PTypeDetailsMinimumFormat", SKTypeID = "SKTypeID", FHTypeID = "FHTypeID",
            BTypeID = "BTypeID", TYPEID = "TYPEID", IsEnable = "IsEnable", Disc = "Disc", ForGift = "ForGift", TDate = "TDate",
            frMark = "[", enMark = "]", DecDigit = "DecDigit";
    }

    internal static class IDName
    {
        internal const string BTypeID = "BTypeID", VIPTypeID = "VIPTypeID", PTypeID = "PTypeID", GroupID = "GroupID", BrandID1 = "BrandID1";
    }

    /// <summary>Codes of the sales-report statements; a procedure or adapter is named by its member's name.</summary>
    internal enum ConstantValues
    {
        CMBR_OK, CMBM_SALE, CMBM_DISC, CMBM_PRESENT, CMBM_CLASS, CMBM_BELOW, CMBM_BUSINESS, CMBM_PROHIBIT, CMBDT_DATE,
        DateReplaceCondition, CMBPProcName_NewPTypeCheck, AdapterGetSaleDetailReport
    }

    /// <summary>A sub-tenant (the account set's store) of a request.</summary>
    internal sealed class SubTenant
    {
        internal readonly string ID;
        internal SubTenant(string id) { ID = SubTenantDecoding(id); }
        internal static string SubTenantDecoding(string id) { return (id ?? string.Empty).Trim(); }
    }

    internal static class SqlBuilder
    {
        private static string Text(object value) { return Convert.ToString(value).Replace("'", "''"); }

        /// <summary>The condition narrowed to rows whose column is the value or has it in its second column, for the sub-tenant.</summary>
        internal static string GetInSql(BasePhoneInterface phone, string where, string column, object value, string column2, SubTenant subTenant)
        {
            string condition = string.Format("{0} and ({1}='{2}' or {3}='{2}')", where, column, Text(value), column2);
            return string.IsNullOrEmpty(subTenant.ID) ? condition : string.Format("{0} and {1}='{2}'", condition, PropertyNames.SubTenantID, Text(subTenant.ID));
        }

        /// <summary>The product condition of the request (its product group and search words).</summary>
        internal static string GetPtypeMulityWhere(BasePhoneInterface phone, GetSaleDetailReportRootObject m, bool withAlias)
        {
            string where = string.Empty;
            if (!string.IsNullOrEmpty(m.PTypeGroup)) where += string.Format(" and {0}PTypeID like '{1}%'", withAlias ? "p." : "", Text(m.PTypeGroup));
            if (!string.IsNullOrEmpty(m.searchWords)) where += string.Format(" and {0}PFullName like '%{1}%'", withAlias ? "p." : "", Text(m.searchWords));
            return where;
        }

        /// <summary>The bill-detail condition of the request (customer and bill date).</summary>
        internal static string GetDetailUnionMulityWhere(BasePhoneInterface phone, GetSaleDetailReportRootObject m)
        {
            string where = string.Empty;
            if (!string.IsNullOrEmpty(m.BCode)) where += string.Format(" and BTypeID='{0}'", Text(m.BCode));
            if (!string.IsNullOrEmpty(m.BillDate)) where += string.Format(" and TDate='{0}'", Text(m.BillDate));
            return where;
        }

        /// <summary>The report statement grouped by the list's id column, with the request's condition between the marks; {0}..{5} take the decimals, conditions and codes.</summary>
        internal static string GetDSSaleReportSql(BasePhoneInterface phone, GetSaleDetailReportRootObject m, string groupby)
        {
            string group = string.IsNullOrEmpty(groupby) ? string.Empty : groupby + ",";
            return "select " + group + "round(sum(Qty),{0}) Qty,round(sum(Total),{0}) Total from DlySale where 1=1 {1} {2} and " + PropertyNames.frMark + m.Id + m.Where.key + m.Where.val + PropertyNames.enMark +
                (string.IsNullOrEmpty(groupby) ? string.Empty : " group by " + groupby) + " /* {3} {4} {5} */";
        }

        /// <summary>Adds the date bound of the request's dates (begin or end) to the statement.</summary>
        internal static string GetDetailUnionWhereSql(BasePhoneInterface phone, string sql, string column, string bound, string op, ConstantValues replace, int dateType, string subTenantId, string tenantId)
        {
            return sql.Replace("{2}", string.Format("{{2}} and {0}{1}@{2}", column, op, bound));
        }

        /// <summary>The decimals the account set keeps (its DecDigit setting).</summary>
        internal static string GetMaxDecValueSQL() { return "(select isnull(max(Value),2) from Sysdata where SubName='" + PropertyNames.DecDigit + "')"; }
    }

    internal static partial class DbContextManager
    {
        /// <summary>A new parameter set for a statement.</summary>
        internal static SqlDbParameters GetDbContext() { return new SqlDbParameters(); }
    }

    internal static partial class SQLHelper
    {
        /// <summary>A context on the account set (sub-tenant) database.</summary>
        internal static DbContext Dispense(int kind, string dbName) { return new DbContext(ConnectionStringProvider.GetConnection(), dbName); }
        internal static DataTable ExecuteDataTable(string connectionString, CommandType commandType, string sql, params System.Data.SqlClient.SqlParameter[] parameters) { return SqlHelper.ExecuteDataTable(connectionString, commandType, sql, parameters); }
        internal static object ExecuteScalar(string connectionString, CommandType commandType, string sql, params System.Data.SqlClient.SqlParameter[] parameters) { return SqlHelper.ExecuteScalar(connectionString, commandType, sql, parameters); }
        internal static int ExecuteNonQuery(string connectionString, CommandType commandType, string sql, params System.Data.SqlClient.SqlParameter[] parameters) { return SqlHelper.ExecuteNonQuery(connectionString, commandType, sql, parameters); }
    }

    internal static class PhoneDbContextExtensions
    {
        internal static int ExecuteNonQueryA(this DbContext db, ConstantValues procedure, SqlDbParameters parameters, IDbTransaction transaction)
        {
            return db.Execute(procedure.ToString(), parameters, transaction, null, CommandType.StoredProcedure);
        }
    }

    partial class CMPJ_19_0
    {
        protected new List<object> insertBtype;
        protected new List<object> insertPtype;
        /// <summary>The number of the statement the list goes through.</summary>
        protected object SqlNo;
    }

    partial class BusinessPhoneInterface
    {
        protected new SqlDbParameters insertBtype;
        protected new SqlDbParameters insertPtype;
        /// <summary>1 this store's data, 2 a lower store's, 3 a higher store's.</summary>
        protected string DataType;

        /// <summary>The search condition of the request (its search words over the name and code).</summary>
        private static string GetSearch(GetSaleDetailReportRootObject m)
        {
            return string.IsNullOrEmpty(m.searchWords) ? string.Empty : string.Format(" and (FullName like '%{0}%' or UserCode like '%{0}%')", m.searchWords.Replace("'", "''"));
        }

        /// <summary>The adapter's statement on the sub-tenant's database.</summary>
        private static DataTable GetDataTable(ConstantValues adapter, string subTenantId, string sql)
        {
            using (DbContext db = SQLHelper.Dispense(3, subTenantId))
            {
                return db.ExecuteDataTable(sql);
            }
        }
    }
}
