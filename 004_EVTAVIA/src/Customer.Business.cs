using System;
using System.Data;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // Customer master data of the web pages (WLTManageController 28-31): customer levels, their
    // map positions and visit plans, on the signed-in user's account set.

    /// <summary>The signed-in user's data-access settings as the customer pages name them.</summary>
    public class LoginInfo
    {
        /// <summary>The account set's connection string.</summary>
        public string LoginUserMySerach { get; set; }
        public string LoginUserMySerachXml { get; set; }
        /// <summary>The log name of the running action.</summary>
        public string mylogger { get; set; }
    }

    public class Seller_BTypeSetting
    {
    }

    /// <summary>The customers' purchase levels (Belrator_BTypeLeveal) and their map positions (btype).</summary>
    public static class bTypeLevelStore
    {
        private static DataTable Table(string connectionString, string sql, object param = null)
        {
            using (DBUtility.DbContext db = new DBUtility.DbContext(connectionString)) { return db.ExecuteDataTable(sql, param); }
        }

        private static int Execute(string connectionString, string sql, object param = null)
        {
            using (DBUtility.DbContext db = new DBUtility.DbContext(connectionString)) { return db.Execute(sql, param); }
        }

        /// <summary>The levels as the download template lists them.</summary>
        public static DataTable GetBtypeContentSs(string connectionString, string userId)
        {
            return Table(connectionString, "select UserCode, FullName, Comment from Belrator_BTypeLeveal order by UserCode");
        }

        /// <summary>Clears the map position of the customers the where clause names; success is their count.</summary>
        public static bool UpdateCusBTypeLocation(string connectionString, string whereSql, string logName, ref int success)
        {
            success = Execute(connectionString, "update btype set Longitude='', Latitude=''" + whereSql);
            return success > 0;
        }

        public static DataTable GetBTypeLeveal(string connectionString, string userId, int pagesize, int page, string parID, out int count)
        {
            DataTable all = Table(connectionString, "select * from Belrator_BTypeLeveal where isnull(ParID,'')=@parID order by UserCode", new { parID = parID ?? "" });
            count = all.Rows.Count;
            DataTable pageRows = all.Clone();
            for (int i = (page - 1) * pagesize; i >= 0 && i < all.Rows.Count && i < page * pagesize; i++) pageRows.ImportRow(all.Rows[i]);
            return pageRows;
        }

        public static string AddBTypeLevel(string connectionString, string parentTypeID, string fullName, string userCode, string comment)
        {
            return Execute(connectionString, "insert into Belrator_BTypeLeveal(TypeID, ParID, FullName, UserCode, Comment) values(newid(), @parentTypeID, @fullName, @userCode, @comment)",
                new { parentTypeID = parentTypeID ?? "", fullName, userCode, comment }) > 0 ? "1" : "0";
        }

        public static string UpdateBTypeLevel(string connectionString, string typeID, string fullName, string userCode, string comment)
        {
            return Execute(connectionString, "update Belrator_BTypeLeveal set FullName=@fullName, UserCode=@userCode, Comment=@comment where TypeID=@typeID",
                new { typeID, fullName, userCode, comment }) > 0 ? "1" : "0";
        }

        /// <summary>The parent of the level (the list one level up); empty at the top.</summary>
        public static string BackBTypeLevel(string connectionString, string parid)
        {
            DataTable dt = Table(connectionString, "select isnull(ParID,'') from Belrator_BTypeLeveal where TypeID=@parid", new { parid = parid ?? "" });
            return dt.Rows.Count == 0 ? "" : Convert.ToString(dt.Rows[0][0]);
        }

        /// <summary>Deletes the level when no customer uses it.</summary>
        public static bool deleteANDvalidBTypeLeveleFromList(string companyId, string typeID)
        {
            return WebDb.Execute("delete from Belrator_BTypeLeveal where TypeID=@typeID and not exists(select 1 from btype where LevelID=@typeID)", new { typeID = typeID ?? "" }) > 0;
        }
    }

    /// <summary>The sales visit plans (XSHD_Plan) of one company.</summary>
    public class WLTManageBll
    {
        private readonly string companyCode;
        public WLTManageBll(string companyCode) { this.companyCode = companyCode; }

        /// <summary>Gives the customers' plans to the employees; 0 when the customers are in a plan already.</summary>
        public int UpdatePlanCustomer(string customerCodes, string employeeCodes, WebUser user)
        {
            return WebDb.ExecuteOf(user.DBName, "update XSHD_Plan set EmployeeCode=@employeeCodes where CustomerCode=@customerCodes and isnull(EmployeeCode,'')=''", new { customerCodes = customerCodes ?? "", employeeCodes });
        }

        /// <summary>One page of the plans whose date has passed without a visit.</summary>
        public DataTable GetOverdueVisitDataTable(int page, int pagesize, ref int total, WebUser user)
        {
            const string where = " from XSHD_Plan where RelateDate < convert(date, getdate()) and isnull(VisitState,0)=0";
            total = Convert.ToInt32(WebDb.TableOf(user.DBName, "select count(1)" + where).Rows[0][0]);
            return WebDb.TableOf(user.DBName, "select * from (select row_number() over(order by RelateDate) RowNo, *" + where + ") t where RowNo between @first and @last",
                new { first = (page - 1) * pagesize + 1, last = page * pagesize });
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The account sets' data-access contexts.</summary>
    public class CommonBLL
    {
        public static readonly CommonBLL Instance = new CommonBLL();

        public DBUtility.DbContext GetDbHelper(string dbName) { return DBUtility.DbContext.Create(dbName); }
    }

    /// <summary>The customer changes sent from the phones, for review (through the web edition).</summary>
    public class ModifyCustomerBLL
    {
        private readonly string companyId;
        private ModifyCustomerBLL(string companyId) { this.companyId = companyId; }

        public static ModifyCustomerBLL GetInstance(string companyId) { return new ModifyCustomerBLL(companyId); }

        /// <summary>The departments of the account set (tb_sys_dept).</summary>
        public DataTable GetDepartList(string dbName)
        {
            return WebDb.TableOf(dbName, "select * from tb_sys_dept where isdelete=0");
        }

        public DataTable GetModifyCustomerList(string datatype, string uploadLoginId, string auditState, string uploadState, string startDate, string endDate, string customerId, string loginUser, string dbName)
        {
            return WebDb.Edition.GetModifyCustomerList(datatype, uploadLoginId, auditState, uploadState, startDate, endDate, customerId, loginUser, dbName);
        }
    }
}

namespace BLL
{
    /// <summary>The system database of the signed-in user's web request.</summary>
    public class tb_SetUp_Manage
    {
        public DBUtility.DbContext GetCurrSysDbContext(EVTAVIA.Controllers.BaseController controller)
        {
            return new DBUtility.DbContext(controller.ConnectionString);
        }
    }
}

namespace EVTAVIA
{
    /// <summary>Value checks and paging text of the delivery-line pages.</summary>
    public static class DBUserCommon
    {
        public static bool IsObjectEmpty(object value) { return value == null || value is System.DBNull || string.IsNullOrWhiteSpace(value.ToString()); }

        /// <summary>The paging clause that follows an ordered select; an invalid page or size sets the error code and adds nothing.</summary>
        public static string DataReturnByPage(ref int errorCode, int page, int rows, string name)
        {
            if (page < 1 || rows < 1)
            {
                errorCode = 1;
                return "";
            }
            return " OFFSET " + ((page - 1) * rows) + " ROWS FETCH NEXT " + rows + " ROWS ONLY";
        }
    }
}

namespace EVTAVIA
{
    /// <summary>Promotion rows through the web edition.</summary>
    public class PromotionBLL
    {
        private readonly string companyCode;
        public PromotionBLL(string companyCode) { this.companyCode = companyCode; }

        public bool DelPromoPtypeByID(string typeId, string billNumberId, string dbName, string billType, string userId)
        {
            return WebDb.Edition.DelPromoPtypeByID(typeId, billNumberId, dbName, billType, userId);
        }
    }

    /// <summary>The customer records of the export page (WLT_INFO).</summary>
    public class WLTINFO_BLL
    {
        private readonly EVTAVIA.Controllers.BaseController controller;
        public WLTINFO_BLL(EVTAVIA.Controllers.BaseController controller) { this.controller = controller; }

        /// <summary>The records matching the filter.</summary>
        public object GetList(string where)
        {
            using (DBUtility.DbContext db = new DBUtility.DbContext(controller.ConnectionString))
            {
                return db.ExecuteDataTable("select * from WLT_INFO where " + where);
            }
        }
    }

    /// <summary>The shops of the signed-in user (Shop_Basic).</summary>
    public static class cShop_Basic
    {
        public static DataTable GetBasicShopInfoByUserId(string userId)
        {
            return WebDb.Table("select * from Shop_Basic where UserID=@userId", new { userId = userId ?? "" });
        }
    }

    /// <summary>The customer-change kinds (ModifyDType).</summary>
    public static class ModifyDTypeBll
    {
        /// <summary>Deletes the kinds of the id list (quoted, comma separated, as the page builds it).</summary>
        public static int DeleteDType(string userId, string quotedIds, string userName)
        {
            if (string.IsNullOrEmpty(quotedIds)) return 0;
            return WebDb.Execute("delete from ModifyDType where ID in (" + quotedIds + ")");
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The customers' sign-off records (through the web edition, on the request's account set).</summary>
    public class PublicBll
    {
        private readonly string userId;
        private PublicBll(string userId) { this.userId = userId; }

        public static PublicBll Instance(string userId) { return new PublicBll(userId); }

        private static DBUtility.WEBEditionName.BaseWEBEditionName Edition { get { return WebDb.Edition; } }

        public DataTable GetWltCusPhoneSign(Model.Web_Query.GetWltCusPhoneSignModel data, ref int pages, string dbName) { return Edition.GetWltCusPhoneSign(data, ref pages, dbName); }
        public DataTable GetCusSignData(Model.Web_Query.GetCusSignDataModel data, ref int pages, string dbName) { return Edition.GetCusSignData(data, ref pages, dbName); }
        public DataTable GetCusSignImageData(Model.Web_Query.GetCusSignImageDataModel data, ref int pages, string dbName) { return Edition.GetCusSignImageData(data, ref pages, dbName); }

        /// <summary>The signed bills of the check table, the user and the receiver's region.</summary>
        public DataTable GetCusSignBillData(Model.Web_Query.GetCheckTableDataModel model, string dbName)
        {
            const string sql = "select * from Belrator_CusSignBill where CheckTableID=@checkTableId and (@userId='' or UserID=@userId)"
                + " and (@province='' or ReceiverProvinceCode=@province) and (@city='' or ReceiverCityCode=@city) and (@county='' or ReceiverCountyCode=@county)";
            return WebDb.TableOf(dbName, sql, new
            {
                checkTableId = model.CheckTableId ?? "",
                userId = model.UserId ?? "",
                province = model.ReceiverProvinceCode ?? "",
                city = model.ReceiverCityCode ?? "",
                county = model.ReceiverCountyCode ?? ""
            });
        }
    }

    public class DataQueryBll
    {
        /// <summary>The sign-off check table of the customer and period (the latest one); empty when none.</summary>
        public string GetSignCheckTableId(string userId, Model.Web_Query.GetCusSignBillDataModel data)
        {
            return WebDb.Single("", "select top 1 CheckTableID from Belrator_SignCheckTable where (@btypeId='' or BtypeID=@btypeId) and BeginDate<=@endDate and EndDate>=@beginDate order by BeginDate desc",
                new { btypeId = data.BtypeID ?? "", beginDate = data.BeginDate, endDate = data.EndDate });
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The customers on the shops' delivery lines (CustomerLineBtype: line, customer) of an account set.</summary>
    public static class ShopBLL
    {
        /// <summary>Puts the template's customers on their lines; the reply tells how many were added.</summary>
        public static string LodeTemplateImportExcel(string userCode, Model.Web_Query.LodeTemplateImportExcelModel data, string dbName)
        {
            int count = 0;
            const string sql = "if not exists(select 1 from CustomerLineBtype where LodeID=@lodeId and BtypeID=@btypeId) insert into CustomerLineBtype(LodeID, BtypeID, CreateUser, CreateTime) values(@lodeId, @btypeId, @userCode, getdate())";
            foreach (Model.Web_Query.LodeTemplateImportExcelItem item in data.LodeTemplateImportExcelList ?? new System.Collections.Generic.List<Model.Web_Query.LodeTemplateImportExcelItem>())
            {
                if (string.IsNullOrEmpty(item.LodeID) || string.IsNullOrEmpty(item.BtypeID)) continue;
                count += WebDb.ExecuteOf(dbName, sql, new { lodeId = item.LodeID, btypeId = item.BtypeID, userCode = userCode ?? "" });
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(new { code = count > 0 ? 1 : 0, count });
        }

        /// <summary>The customers of the line whose name or code holds the search text.</summary>
        public static DataTable GetLineBtypeData(string userCode, Model.Web_Query.GetLineBtypeDataModel data, string dbName)
        {
            return WebDb.TableOf(dbName, "select l.LodeID, b.typeId BtypeID, b.UserCode, b.FullName from CustomerLineBtype l join btype b on b.typeId=l.BtypeID where l.LodeID=@lodeId and (@search='' or b.FullName like '%' + @search + '%' or b.UserCode like '%' + @search + '%')",
                new { lodeId = data.LodeID ?? "", search = data.Search ?? "" });
        }

        /// <summary>The lines the customers are on.</summary>
        public static DataTable GetBtypeLine_BtypeID(string userCode, string[] btypeIds, string dbName)
        {
            Dapper.DynamicParameters p = new Dapper.DynamicParameters();
            p.Add("ids", btypeIds ?? new string[0]);
            return WebDb.TableOf(dbName, "select * from CustomerLineBtype where BtypeID in @ids", p);
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The delivery-line pages' statements on an account set of the configured server.</summary>
    public static class SqlDbHelper
    {
        /// <summary>The configured server's connection with {0} for the account set.</summary>
        public static string ConnectionString { get { return DBUtility.DbHelperSQL.MySqlConnectionString; } }
        /// <summary>The configured server (the account set is given per call).</summary>
        public static string DbConfig { get { return DBUtility.SqlHelper.ConnectionString; } }

        public static int ExecuteNonQuery(string connectionString, string sql, params System.Data.SqlClient.SqlParameter[] parameters)
        {
            return DBUtility.SqlHelper.ExecuteNonQuery(connectionString, sql, parameters);
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The call-planning lists: the line customers through the web edition.</summary>
    public static class DealerCommon
    {
        /// <summary>The customers of the delivery line whose name holds the filter.</summary>
        public static DataTable GetBtypeDataForAddCallPlanningData(string userId, Model.Web_Query.CustomerLineBtype data, out int total, out int errorCode, out string error, string connectionString)
        {
            total = 0; errorCode = 0; error = "";
            return WebDb.Edition.GetCustomerLineBtypeData(data, ref total, ref errorCode, ref error, WebDb.DbName);
        }
    }
}

namespace EVTAVIA
{
    public static class IntValueExtensions
    {
        /// <summary>The number itself (the pages read whole-number page values as they read optional ones).</summary>
        public static int GetValueOrDefault(this int value) { return value; }
    }
}

namespace EVTAVIA
{
    /// <summary>Reads one page of the delivery-line tables (OMS_CustomerLine, its folders and their customers).</summary>
    internal static class CustomerLineTables
    {
        public static DataTable Page(EVTAVIA.Controllers.BaseController controller, string table, string filter, object param, string order, int page, int pageSize, out int row, out int status, out string errorInfo)
        {
            row = 0; status = ReturnDataCode.b000; errorInfo = "";
            try
            {
                using (DBUtility.DbContext db = new DBUtility.DbContext(controller.ConnectionString))
                {
                    row = db.ExecuteSingle(0, "select count(1) from " + table + " where IsDelete=0 and " + filter, param);
                    Dapper.DynamicParameters p = new Dapper.DynamicParameters(param);
                    p.Add("first", (System.Math.Max(page, 1) - 1) * pageSize + 1);
                    p.Add("last", System.Math.Max(page, 1) * pageSize);
                    return db.ExecuteDataTable("select * from (select *, row_number() over(order by " + order + ") RowNo from " + table + " where IsDelete=0 and " + filter + ") t where RowNo between @first and @last", p);
                }
            }
            catch (System.Exception ex)
            {
                status = ReturnDataCode.b001;
                errorInfo = ex.Message;
                return new DataTable();
            }
        }
    }

    /// <summary>The customers' delivery lines whose customer name or code holds the search text.</summary>
    public static class BLLCustomerLine
    {
        public static DataTable GetTable(EVTAVIA.Controllers.BaseController controller, Model.Web_Query.CustomerLineUser data, out int row, out int status, out string errorInfo)
        {
            return CustomerLineTables.Page(controller, "OMS_CustomerLine", "(@search='' or CustomerName like '%' + @search + '%' or CustomerCode like '%' + @search + '%')",
                new { search = data.Search ?? "" }, "CustomerCode", data.Page, data.PageSize, out row, out status, out errorInfo);
        }
    }

    /// <summary>The folders of a customer's delivery lines.</summary>
    public static class BLLCustomerLodeClassify
    {
        public static DataTable GetTable(EVTAVIA.Controllers.BaseController controller, Model.Web_Query.CustomerLineLode data, out int row, out int status, out string errorInfo)
        {
            return CustomerLineTables.Page(controller, "OMS_CustomerLineLode", "CustomerCode=@customerCode and (@search='' or LodeName like '%' + @search + '%')",
                new { customerCode = data.customercode ?? "", search = data.Search ?? "" }, "LodeGuid", data.Page, data.PageSize, out row, out status, out errorInfo);
        }
    }

    /// <summary>The customers in a delivery-line folder.</summary>
    public static class BLLCustomerLodeBtype
    {
        public static DataTable GetTable(EVTAVIA.Controllers.BaseController controller, Model.Web_Query.CustomerLineBtype data, out int row, out int status, out string errorInfo)
        {
            return CustomerLineTables.Page(controller, "OMS_CustomerLineLodeBtype", "LodeGuid=@lodeGuid and (@search='' or BtypeName like '%' + @search + '%')",
                new { lodeGuid = data.lodeguid ?? "", search = data.Search ?? "" }, "BtypeID", data.Page, data.PageSize, out row, out status, out errorInfo);
        }
    }

    public static partial class DbContextFactory
    {
        /// <summary>A context on the page's account set.</summary>
        public static DBUtility.DbContext Create(EVTAVIA.Controllers.BaseController controller) { return new DBUtility.DbContext(controller.ConnectionString); }
    }
}
