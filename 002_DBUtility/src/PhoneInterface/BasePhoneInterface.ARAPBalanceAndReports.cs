/*
 * Builds phone-facing balance and sales figures by running stored procedures and SQL against the
 * database named by the caller. GetBTypeARAPTotalBalance hands back the procedure's table
 * unchanged. GetEmpSaleCollectionReport also sums three money columns into strings passed back by
 * ref. GetReportFormPush turns the request date into year-month form, then runs four queries in
 * turn, each through a new DbContext. It copies their values into one ReportFrmPushData object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;

//DBUtility.Helper 操作处理类

//LINQ公共类库

//json.net
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

namespace DBUtility
{
    namespace PhoneInterface
    {
        public abstract partial class BasePhoneInterface
        {
            /// <summary>
            /// 获取往来单位欠款总计
            /// </summary>
            /// <param name="dbName">dbName</param>
            /// <param name="loginID">登陆ID</param>
            /// <param name="sTypeID_"></param>
            /// <param name="bTypeID_"></param>
            /// <returns></returns>
            public virtual System.Data.DataTable GetBTypeARAPTotalBalance(string dbName, string loginID, string sTypeID_, string bTypeID_)
            {
                // The using block disposes the context once the procedure's table has been
                // returned.
                using (DbContext db = new DbContext(ConfigSettings.Instance.CommandTimeOut, dbName))
                {
                    //执行存储过程
                    return db.ExecuteDataTable("SP_ERP83_GetBTypeARAPTotalBalance", new { Tp = sTypeID_, TypeID = bTypeID_ }, null, null, System.Data.CommandType.StoredProcedure);
                }
            }
            /// <summary>
            /// 客户 取 销售总计，收款总计，应收账款余额  #功能函数#
            /// </summary>
            /// <param name="escrm">查询条件Model</param>
            /// <param name="SumSaleTotal">返回销售总计</param>
            /// <param name="SumCollectionTotal">返回回款总计</param>
            /// <param name="SumARTotal">返回应收账款余额</param>
            /// <returns></returns>
            public virtual System.Data.DataTable GetEmpSaleCollectionReport(Model.JsonClass.EmpSaleCollectionReportModel escrm, ref string SumSaleTotal, ref string SumCollectionTotal, ref string SumARTotal)
            {
                // This empty table is handed to ExecuteProcedure, and whatever table it returns
                // replaces it.
                System.Data.DataTable mydt = new System.Data.DataTable();
                try
                {
                    // The check-operator filter gets the caller's UserID only when UsingCheckOper
                    // is exactly "1"; any other value sends an empty string.
                    IDataParameter[] parms = new SqlParameter[]{ 
				    new SqlParameter("@StartDate", escrm.StartDate),
                    new SqlParameter("@EndDate", escrm.EndDate),
                    new SqlParameter("@StartOccurDate", escrm.StartOccurDate),
                    new SqlParameter("@EndOccurDate", escrm.EndOccurDate),//结束单据日期
                    new SqlParameter("@LoginID", escrm.LoginID),
                    new SqlParameter("@CheckOperID", (escrm.UsingCheckOper == "1" ? escrm.UserID : "")),
                };
                    // The connection targets the database named in escrm.DbName, not a fixed one.
                    mydt = ExecuteProcedure(new DbContext(ConfigSettings.Instance.CommandTimeOut, escrm.DbName), "SP_Mobile_GetEmpSaleCollectionReport", parms, mydt);
                    // The sums start at zero, so a result with no rows still passes zeros through
                    // FornatResult and fills all three ref totals.
                    decimal dSumSaleTotal = 0;
                    decimal dSumARTotal = 0;
                    decimal dSumCollectionTotal = 0;
                    if (mydt.Rows.Count > 0)
                    {
                        for (int i = 0; i < mydt.Rows.Count; i++)
                        {
                            // Each cell is read as a string and converted by FormatMoey before
                            // adding, so two rows that FormatMoey turns into 100 and 50.5
                            // accumulate to 150.5.
                            dSumSaleTotal = dSumSaleTotal + FormatMoey(Convert.ToString(mydt.Rows[i]["SaleTotalMoney"]));
                            dSumARTotal = dSumARTotal + FormatMoey(Convert.ToString(mydt.Rows[i]["ARTotalMoney"]));
                            // The collection total comes from the ARATotalMoney column, while the
                            // AR balance above comes from ARTotalMoney.
                            dSumCollectionTotal = dSumCollectionTotal + FormatMoey(Convert.ToString(mydt.Rows[i]["ARATotalMoney"]));
                        }
                    }
                    // FornatResult takes the sum by ref, so it may change the decimal as well as
                    // return the string.
                    SumSaleTotal = FornatResult(ref dSumSaleTotal);
                    SumARTotal = FornatResult(ref dSumARTotal);
                    SumCollectionTotal = FornatResult(ref dSumCollectionTotal);
                    return mydt;
                }
                catch (Exception Ex)
                {
                    // Any failure in the procedure call or the summing ends up here, so callers
                    // get a null table and the ref totals keep whatever they held before.
                    return null;
                }
            }
            /// <summary>
            /// 获取报表推送数据
            /// </summary>
            /// <param name="DbName">库名</param>
            /// <param name="LoginID">登录ID</param>
            /// <param name="Date">时间</param>
            /// <returns></returns>
            public virtual Model.JsonClass.ReportFrmPushData GetReportFormPush(string DbName, string LoginID, string Date)
            {
                // Only the date conversion is guarded here; failures in the later queries
                // propagate to the caller.
                try
                {
                    //如果格式不正确 转换一个格式给sql  只取年月份 SP中只用年月
                    DateTime sss = Convert.ToDateTime(Date);
                    // A parsable date keeps only its year and month, written as yyyy-MM with the
                    // invariant culture.
                    Date = sss.ToString("yyyy-MM", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    // If the input can't be parsed, the current month is used instead, formatted
                    // with the current culture.
                    DateTime d1 = DateTime.Now;
                    Date = d1.ToString("yyyy-MM");
                }
                Model.JsonClass.ReportFrmPushData ReportFrmPushData = new Model.JsonClass.ReportFrmPushData();

                //查询语句
                string sql = string.Format(@" SELECT * FROM t_ERPMobileTitle WHERE  IsMobile = 100009 ");

                // The table and its Rows[0] are indexed without checks, so an empty result throws
                // out of this method.
                System.Data.DataTable mydt = ExecuteDataSet(
              new DbContext(ConfigSettings.Instance.CommandTimeOut, DbName),
              sql).Tables[0];

                ReportFrmPushData.HeadLabelValue1 = Convert.ToString(mydt.Rows[0]["Field1"]);
                ReportFrmPushData.HeadLabelValue2 = Convert.ToString(mydt.Rows[0]["Field2"]);
                ReportFrmPushData.HeadLabelValue3 = Convert.ToString(mydt.Rows[0]["Field2"]);
                ReportFrmPushData.HeadLabelValue4 = Convert.ToString(mydt.Rows[0]["Field3"]);
                ReportFrmPushData.HeadLabelValue5 = Convert.ToString(mydt.Rows[0]["Field4"]);

                //分析新增客户查询
                string sql_AnalysisAddcustomerinfo = string.Format(@" SP_ERP83_MobileGetSellDataInfo  @YearMonth='{0}' ", Date);

                // The normalized Date is placed straight into the command text, so only the
                // yyyy-MM value from the steps above reaches the procedure.
                System.Data.DataTable mydt_AnalysisAddcustomerinfo = ExecuteDataSet(
              new DbContext(ConfigSettings.Instance.CommandTimeOut, DbName),
              sql_AnalysisAddcustomerinfo).Tables[0];
                ReportFrmPushData.TotalAmount = Convert.ToString(mydt_AnalysisAddcustomerinfo.Rows[0]["Field1"]);
                ReportFrmPushData.CompleteAmount = Convert.ToString(mydt_AnalysisAddcustomerinfo.Rows[0]["Field2"]);
                ReportFrmPushData.ActualAmount = Convert.ToString(mydt_AnalysisAddcustomerinfo.Rows[0]["ActualAmount"]);

                //业务员业绩查询
                string BackAmount = "0.00";
                string LastAmount = "0.00";
                System.Data.DataTable mydt_GetStockReport = new System.Data.DataTable();
                // The request model carries the procedure name in Sql and is passed, together with
                // this instance, to GetDblistSQLite_.
                Model.JsonClass.GetStockReportRootObject GetStockReportRootObject = new Model.JsonClass.GetStockReportRootObject();
                GetStockReportRootObject.DbName = DbName;
                GetStockReportRootObject.Sql = " SP_ERP83_MobileGetStockReport ";
                GetStockReportRootObject.LoginID = LoginID;
                string str = "";
                string key = "";

                // The str and key values written back through ref are not used later in this
                // method.
                mydt_GetStockReport = GetDblistSQLite_(this, GetStockReportRootObject, ref str, ref key);
                // With no rows, Compute is skipped and both amounts stay at "0.00".
                if (mydt_GetStockReport.Rows.Count > 0)
                {
                    BackAmount = Convert.ToString(mydt_GetStockReport.Compute("Sum(BackAmount)", ""));
                    LastAmount = Convert.ToString(mydt_GetStockReport.Compute("Sum(LastAmount)", ""));
                }
                // Summing a column that holds only nulls gives DBNull, which Convert.ToString
                // turns into an empty string; this fallback restores "0.00".
                ReportFrmPushData.BackAmount = string.IsNullOrEmpty(BackAmount) ? "0.00" : BackAmount;
                ReportFrmPushData.LastAmount = string.IsNullOrEmpty(LastAmount) ? "0.00" : LastAmount;

                //业务员统计查询
                string sql_GetVouchStat = string.Format(@" SP_ERP83_MobileGetVouchStat @YearMonth='{0}' ", Date);

                System.Data.DataTable mydt_GetVouchStat = ExecuteDataSet(
              new DbContext(ConfigSettings.Instance.CommandTimeOut, DbName),
              sql_GetVouchStat).Tables[0];
                // Like the earlier queries, this reads the first row directly and throws if the
                // procedure returns none.
                ReportFrmPushData.UnAuditQty = Convert.ToString(mydt_GetVouchStat.Rows[0]["UnAuditQty"]);
                ReportFrmPushData.SebmitQty = Convert.ToString(mydt_GetVouchStat.Rows[0]["SebmitQty"]);

                // Both values are fixed at "0.00", so the checks below always give "0.00".
                string Amount = "0.00";
                string Day1  = "0.00";
                ReportFrmPushData.Amount = string.IsNullOrEmpty(Amount) ? "0.00" : Amount;
                ReportFrmPushData.Day1 = string.IsNullOrEmpty(Day1) ? "0.00" : Day1;

                // The same object is returned with fields filled from all four queries.
                return ReportFrmPushData;
            }
        }
    }
}
