/*
 * Provides a chain of ERPA8Top_99 classes and one report method for the phone interface.
 * ERPA8Top_99_1 overrides the bill-summary submit so that it runs a stored procedure chosen by
 * transaction type, and _2 through _5 each add only an empty constructor on top of it. The partial
 * BasePhoneInterface adds a stock detail report that first reads the balance before the start date
 * and then returns a paged detail table.
 */
using Model;
using static Model.JsonClass;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility.PhoneInterface
{
    class ERPA8Top_99_1 : ERPA8Top_99_0
    {
        public ERPA8Top_99_1()
        {

        }

        /// <summary>
        /// Runs the procedure "VIEW_ANALYSISOFP_99_new" with "1" or "2" appended and returns a
        /// success or failure message, or the exception text if anything throws.
        /// </summary>
        public override string SubmitEditBillSummaryByAccountBill(EditBillSummaryByAccountBill model)
        {
            string ss = string.Empty;
            string selsql = string.Empty;
            string Querytype = string.Empty;
            string goodscode = string.Empty;
            // TranType "2" selects the procedure ending in 2; any other value, null included,
            // selects the one ending in 1.
            if (model.TranType == "2")
            {
                Querytype = "2";
            }
            else
            {
                Querytype = "1";
            }
            // The goods filter built from the goods code is passed to the procedure as its "where"
            // argument.
            goodscode = GetGoodsCodeWhere(model.goodscode, model.CompanyCode);
            try
            {
                object parameters = new
                {
                    UserName = model.UserName,
                    where = goodscode,
                    rowCount = model.RowCount,
                    WhCode = model.WhCode
                };

                using (DbContext db = new DbContext(DBUtility.DbHelperSQL.connectionString, model.CompanyCode))
                {
                    selsql = "VIEW_ANALYSISOFP_99_new" + Querytype;
                    // Any positive count from Execute gives the saved message; zero or a negative
                    // count gives the failure message.
                    int result = db.Execute(selsql, parameters);
                    if (result > 0)
                    {
                        ss = "保存成功!";
                    }
                    else
                    {
                        ss = "保存失败!";
                    }
                }

            }
            catch (Exception ex)
            {
                ss = ex.ToString();
            }


            return ss;
        }


    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// The connection string comes from the AppSettings entry keyed by the company code.
        /// BeforeData receives the opening balance and the returned table holds the paged rows.
        /// </summary>
        public virtual DataTable GetStockDetailReport(GetStockDetailReportRootObject m, ref string BeforeData)
        {
            string selsql = string.Empty;
            string ss = string.Empty;
            string where = string.Empty;
            string dateWhere = string.Empty;
            // Both queries reuse this array, so it holds every argument either query needs.
            // Concatenating with "" sends each value as a string, and a null becomes an empty
            // string.
            SqlParameter[] parameters = {
                        new SqlParameter("@UserName", m.UserCode),
                        new SqlParameter("@CompanyCode", m.CompanyCode),
                        new SqlParameter("@FirstDate", m.FirstDate + ""),
                        new SqlParameter("@EndDate", m.EndDate + ""),
                        new SqlParameter("@Top", m.Top + ""),
                        new SqlParameter("@beginRows", m.BeginRows + ""),
                        new SqlParameter("@maxRows", m.MaxRows + "")
                        };
            where += MoveWhere(m.CompanyCode, "a", "[WhDetail]", m.WhCode);
            // The chosen name is appended unquoted as the last argument of the paging procedure;
            // unknown or null values fall to the default.
            switch (m.data)
            {
                case "canvt":
                    ss = "CanVT_StockDetailReport_Sql_8Top";
                    break;
                case "repair_nbt":
                    ss = "Repair_NBT_StockAccountBill_Sql_8Top";
                    break;
                case "repairservertablet":
                    ss = "RepairServerTablet_StockAccountBill_Sql_8Top";
                    break;
                case "inputoutput":
                    ss = "InputOutput_StockDetailReport_Sql_8Top";
                    break;
                default:
                    ss = "StockDetailReport_Sql_8Top_new";
                    break;
            }
            dateWhere += DateWhere("a.TranDate", m.FirstDate);
            // Adds CanIn minus CanOut over rows dated before FirstDate, with 0 when there are
            // none; rows of 10 in/3 out and 5 in/0 out give 12.
            selsql = string.Format("select isnull(sum(a.CanIn - a.CanOut),0) from dbo.ufn_BLL_Query_WhDetail(@UserName,@CompanyCode) AS a where a.TranDate < @FirstDate");
            BeforeData = DBUtility.SqlHelper.ExecuteData(ConfigurationManager.AppSettings[m.CompanyCode], selsql, parameters).Tables[0].Rows[0][0].ToString();
            // The where and dateWhere filters are inserted as quoted literals ahead of the report
            // name.
            selsql = string.Format("exec dbo.VIEW_STOCKDETAILREPORT_8TOP_PAGE @UserName,@CompanyCode,@FirstDate,@EndDate,@Top,@beginRows,@maxRows,'{0}','{1}'," + ss, where, dateWhere);
            return DBUtility.SqlHelper.ExecuteData(ConfigurationManager.AppSettings[m.CompanyCode], selsql, parameters).Tables[0];
        }
    }
    /// <summary>
    /// Adds only an empty constructor and inherits everything from ERPA8Top_99_1.
    /// </summary>
    class ERPA8Top_99_2 : ERPA8Top_99_1
    {
        public ERPA8Top_99_2()
        {

        }
    }
    /// <summary>
    /// Like _2, this adds only an empty constructor.
    /// </summary>
    class ERPA8Top_99_3 : ERPA8Top_99_2
    {
        public ERPA8Top_99_3()
        {

        }
    }
    /// <summary>
    /// Adds only an empty constructor.
    /// </summary>
    class ERPA8Top_99_4 : ERPA8Top_99_3
    {
        public ERPA8Top_99_4()
        {

        }
    }
    /// <summary>
    /// The last class in the chain; it adds only an empty constructor.
    /// </summary>
    class ERPA8Top_99_5 : ERPA8Top_99_4
    {
        public ERPA8Top_99_5()
        {

        }
    }
}
