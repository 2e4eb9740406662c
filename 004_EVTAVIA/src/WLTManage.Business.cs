using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // The business calls of the web management pages (WLTManageController): plain statements on the
    // signed-in user's account set (the connection of the request's login ticket).

    /// <summary>Statements on the account set of the current request's user.</summary>
    public static class WebDb
    {
        public static string ConnectionString { get { return BaseController.GetConnectionString(); } }

        public static DataTable Table(string sql, object param = null)
        {
            using (DbContext db = new DbContext(ConnectionString)) { return db.ExecuteDataTable(sql, param); }
        }

        public static int Execute(string sql, object param = null)
        {
            using (DbContext db = new DbContext(ConnectionString)) { return db.Execute(sql, param); }
        }

        public static T Single<T>(T defaultValue, string sql, object param = null)
        {
            using (DbContext db = new DbContext(ConnectionString)) { return db.ExecuteSingle(defaultValue, sql, param); }
        }

        /// <summary>The connection of the named account set on the configured server.</summary>
        public static string ConnectionOf(string dbName) { return SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, dbName); }

        public static DataTable TableOf(string dbName, string sql, object param = null)
        {
            using (DbContext db = new DbContext(ConnectionOf(dbName))) { return db.ExecuteDataTable(sql, param); }
        }

        public static int ExecuteOf(string dbName, string sql, object param = null)
        {
            using (DbContext db = new DbContext(ConnectionOf(dbName))) { return db.Execute(sql, param); }
        }

        /// <summary>The signed-in user of the current request (null when none).</summary>
        public static WebUser User { get { return BaseController.ReadUser(System.Web.HttpContext.Current.Request.Cookies); } }
        public static string DbName { get { WebUser u = User; return u == null ? "" : u.DBName; } }
        /// <summary>The web edition of the current request's user.</summary>
        public static DBUtility.WEBEditionName.BaseWEBEditionName Edition { get { return EditionOf(User); } }
        /// <summary>The web edition of the user's account set.</summary>
        public static DBUtility.WEBEditionName.BaseWEBEditionName EditionOf(WebUser u) { return DBUtility.WEBEditionName.WEBEditionNameFactory.Create(u == null ? "" : u.EditionName); }
    }

    public class WLT_SysGlobalSettingBLL
    {
        private readonly string userId;
        public WLT_SysGlobalSettingBLL(string userId) { this.userId = userId; }

        /// <summary>The global settings (SEGMENTCODE, SEGMENTTEXT).</summary>
        public DataTable Detail(bool onlyEnabled)
        {
            return WebDb.Table("select * from WLT_SysGlobalSetting");
        }
    }

    public class SU_OrgModel
    {
        public string cCode { get; set; }
        public string cName { get; set; }
    }

    public class SU_OrgBLL
    {
        private readonly string userId;
        public SU_OrgBLL(string userId) { this.userId = userId; }

        /// <summary>The organisation of this code; null when there is none.</summary>
        public SU_OrgModel GetModel(string code)
        {
            DataTable dt = WebDb.Table("select cCode, cName from SU_Org where cCode=@code", new { code = code ?? "" });
            return dt.Rows.Count == 0 ? null : new SU_OrgModel { cCode = Convert.ToString(dt.Rows[0]["cCode"]), cName = Convert.ToString(dt.Rows[0]["cName"]) };
        }
    }

    public static class Enumeration
    {
        public enum GlobalConfigEnum { WLTGlobalOrgTopCode }
    }

    /// <summary>The mobile settings tables, read with the caller's where clause.</summary>
    public static class DtoWLTNoticeSettings
    {
        public static DataTable GetList(string where) { return WebDb.Table("select * from WLTNoticeSettings " + where); }
    }

    public static class DtoWLTLog4NetSettings
    {
        public static DataTable GetList(string where) { return WebDb.Table("select * from WLTLog4NetSettings " + where); }
    }

    public static class DtoWLTOAAPIConfig
    {
        public static DataTable GetList(string where) { return WebDb.Table("select * from WLTOAAPIConfig " + where); }
    }

    /// <summary>The licence records shown on the rights pages (read only; no check passes through them).</summary>
    public class WLTLicenceDALNew
    {
        private readonly string agentSys;
        public WLTLicenceDALNew(string agentSys) { this.agentSys = agentSys; }

        /// <summary>The undeleted licence records of this edition.</summary>
        public DataTable GetListByEdition(string editionName)
        {
            return WebDb.Table("select * from WLTLicence where EditionName=@edition and (isnull(isdelete,0)=0 or isdelete='False')", new { edition = editionName ?? "" });
        }

        public static DataSet GetList(string where)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(WebDb.Table("select * from WLTLicence " + where));
            return ds;
        }
    }

    public partial class AjaxResult
    {
        public static object Error(Exception ex) { return new { isOk = false, msg = ex.Message }; }
    }

    /// <summary>The system parameters (one row of SysParameter, a column per parameter).</summary>
    public static class SysParameterBLL
    {
        /// <summary>The switch parameter of this number (SysParameterSwitch.ParaID); 0 when not set.</summary>
        public static int GetSysParaBoolValue(int paraId)
        {
            return WebDb.Single(0, "select top 1 isnull(ParaValue,0) from SysParameterSwitch where ParaID=@paraId", new { paraId });
        }

        public static DataTable GetSysParasTable(string fields)
        {
            return WebDb.Table("select top 1 " + fields + " from SysParameter");
        }
    }

    public static class SysParameterDAL
    {
        public static int UpdateSysPara(string sql) { return WebDb.Execute(sql); }
    }

    /// <summary>The signed-in user's settings the pages read from the login cookies.</summary>
    public static class UserCookiesValue
    {
        public static string AuthoritygroupSqec(BaseController c) { return c.ReadCookieValue("Authoritygroup"); }
        public static string Shipperid(BaseController c) { return c.ReadCookieValue("shipperid"); }
        public static string DeptID(BaseController c) { return c.ReadCookieValue("deptid"); }
        public static string DeptName(BaseController c) { return c.ReadCookieValue("deptname"); }
    }

    public static class BillTypeBLL
    {
        public static DataTable GetMyBillTypes(string shipperId, string deptId)
        {
            return WebDb.Table("select * from BillType where ShipperID=@shipperId and DeptID=@deptId", new { shipperId = shipperId ?? "", deptId = deptId ?? "" });
        }
    }

    public static class ShipperBLL
    {
        public static string GetShipperName(string shipperId)
        {
            return WebDb.Single("", "select ShipperName from Shipper where ShipperID=@shipperId", new { shipperId = shipperId ?? "" });
        }
    }

    public static class ResultHelperNPOI
    {
        public static void SetResultDataSource(WebResResult result, DataTable data) { result.Data = data; result.SetSuccess(); }
    }

    public static class LoginUserHelper
    {
        public static bool IsLogin(BaseController c) { return c.IsSignedIn; }
    }

    /// <summary>The rights groups (WLTRightsGroup) and the users' price rights (WLTPriceRights).</summary>
    public static class RightsDetailsBLL
    {
        public const string GetPriceRightsList = "select * from WLTPriceRights where LoginID='{0}'";

        public static DataTable GetRightsGroupData(string loginId, string groupId, string dbName)
        {
            return WebDb.Table("select * from WLTRightsGroup where GroupID=@groupId order by ID", new { groupId = groupId ?? "" });
        }

        /// <summary>The markup of one rights item of the group.</summary>
        public static string GetRightsGroupItem(string loginId, string project, string id, string state)
        {
            return "<li data-id=\"" + System.Web.HttpUtility.HtmlAttributeEncode(id) + "\" data-state=\"" + state + "\">" + System.Web.HttpUtility.HtmlEncode(project) + "</li>";
        }

        public static int SaveRightsGroupData(string loginId, string content, string dbName)
        {
            return WebDb.Execute("update WLTRightsGroupUser set RightsContent=@content where LoginID=@loginId", new { content, loginId = loginId ?? "" });
        }
    }

    public class WLTEntities
    {
        public class DatabaseInfo
        {
            public System.Data.Common.DbConnection Connection { get; set; }
        }

        /// <summary>The signed-in user's account set.</summary>
        public DatabaseInfo Database { get { return new DatabaseInfo { Connection = new System.Data.SqlClient.SqlConnection(WebDb.ConnectionString) }; } }
    }
}

namespace EVTAVIA
{
    public class ShopMargin
    {
        public decimal jhzcxszjl { get; set; }
    }

    public class CommGroup
    {
        public string CLASSCODE { get; set; }
        public string FATHERNAME { get; set; }
    }

    /// <summary>The configuration views and commodity groups of the management pages.</summary>
    public class WLTManageQueryBll
    {
        /// <summary>One page of the view's rows of the user's company.</summary>
        public DataTable DataQuery(string companyId, string relationId, string groupList, string userName, string view, string fields, string where, bool distinct, int page, int pageSize)
        {
            string filter = GetWhereInfo(companyId, relationId, groupList, userName) + (string.IsNullOrEmpty(where) ? "" : " and " + where);
            string sql = "select * from (select " + (distinct ? "distinct " : "") + fields + ", row_number() over(order by (select 0)) as RowNo from " + view + " where " + filter + ") t where RowNo between @first and @last";
            return WebDb.Table(sql, new { first = (page - 1) * pageSize + 1, last = page * pageSize });
        }

        /// <summary>The filter of the user's company.</summary>
        public string GetWhereInfo(string companyId, string relationId, string groupList, string userName)
        {
            return "CompanyID='" + (companyId ?? "").Replace("'", "''") + "'";
        }

        public List<CommGroup> WltCommgroup(string parent, string shopId, string groupType, string level, string storeType)
        {
            DataTable dt = WebDb.Table("select CLASSCODE, FATHERNAME from Commgroup where ShopID=@shopId and GroupType=@groupType and ClassLevel=@level and isnull(ParentCode,'')=@parent and StoreType=@storeType order by CLASSCODE",
                new { shopId = shopId ?? "", groupType, level, parent = parent ?? "", storeType = storeType ?? "" });
            return dt.Rows.Cast<DataRow>().Select(r => new CommGroup { CLASSCODE = Convert.ToString(r["CLASSCODE"]), FATHERNAME = Convert.ToString(r["FATHERNAME"]) }).ToList();
        }

        public List<CommGroup> GetCommgroup4(string shopId, string groupType, string level, string storeType)
        {
            return WltCommgroup("", shopId, groupType, level, storeType);
        }
    }

    public static class ConvertHelper
    {
        public static int CInt(object value) { int n; return int.TryParse(Convert.ToString(value), out n) ? n : 0; }
    }

    public static class ConvertHelper<T>
    {
        public static string ObjectToJson(object value) { return Newtonsoft.Json.JsonConvert.SerializeObject(value); }
    }
}

namespace Public
{
    /// <summary>Table helpers of the configuration pages.</summary>
    public static class Public
    {
        /// <summary>The table's rows ordered by the sort expression ("Sort desc").</summary>
        public static DataTable DataTableOrderByColumn(DataTable table, string sort)
        {
            DataView view = table.DefaultView;
            view.Sort = sort;
            return view.ToTable();
        }

        /// <summary>The table's rows matching both filters, one per id.</summary>
        public static DataTable SelectDistinctChinaCountOrder(string table, string idColumn, string nameColumn, string filter, string where, string order)
        {
            string sql = "select * from " + table + " where " + filter + (string.IsNullOrEmpty(where) ? "" : " and " + where) + (string.IsNullOrEmpty(order) ? "" : " order by " + order);
            DataTable dt = EVTAVIA.WebDb.Table(sql);
            DataTable distinct = dt.Clone();
            HashSet<string> seen = new HashSet<string>();
            foreach (DataRow row in dt.Rows)
            {
                if (seen.Add(Convert.ToString(row[idColumn]))) distinct.ImportRow(row);
            }
            return distinct;
        }

        public static string GetCompanyName(string companyId)
        {
            return EVTAVIA.WebDb.Single("", "select CompanyName from Company where CompanyID=@companyId", new { companyId = companyId ?? "" });
        }
    }
}
