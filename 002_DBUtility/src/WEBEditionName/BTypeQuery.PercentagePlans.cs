/*
 * Reads plan and pricing rows for percentage-based billing from SQL Server through parameterized
 * queries. GetPercentagePTypePlanList unions a plan-template branch with a list-template branch.
 * It builds one WHERE clause, copies it into the first branch so both branches filter alike, and
 * returns typed rows, or an empty list after logging any error. GetDisCommPlanUnitQtyConform loads
 * a DataTable, then runs one lookup per row on the same context to fill an agreement quantity
 * column and sum it into the ref count. Both methods open a context for the named database and
 * dispose it in a finally block.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace DBUtility.WEBEditionName
{
    internal partial class BTypeQuery : BaseWEBEditionName
    {

        /// <summary>
        /// PercentageBillID and PTypeID are always applied as filters; PTypeName, UsePlan and
        /// Participate narrow the result only when supplied.
        /// </summary>
        public override System.Collections.Generic.List<BaseWEBEditionName.PTypePlanData> GetPercentagePTypePlanList(string DbName, string EditionName, string PercentageBillID, string PTypeID, string PTypeName = "", int? UsePlan = default(int?), bool? Participate = default(bool?))
        {
            List<BaseWEBEditionName.PTypePlanData> result = new List<BaseWEBEditionName.PTypePlanData>();
            try
            {
                // Both UNION branches end up with the same WHERE text, so they share these
                // parameter names and values.
                SqlDbParameters param = new SqlDbParameters();
                param.Add("HPercentageBillID", PercentageBillID);
                param.Add("HPTypeID", PTypeID);

                StringBuilder strSql = new StringBuilder();
                //---------------方案模版清单
                strSql.Append(@" SELECT ");
                strSql.Append(" a.HBillGUID as PlanBillGUID,b.HBillGUID as PlanDetailBillGUID,a.HTitle, ");
                strSql.Append(@" b.HUPSerNum,b.HUPID,b.HUPCode,b.HUPName,b.HCostProjectID,b.HCostProjectCode,b.HCostProjectName,b.HCostCode, ");
                strSql.Append(@" b.HMarkedUnit,b.HCostNorm,b.HCostCompanyID,b.HCostCompanyContent, ");
                strSql.Append(@" b.HCostPrice,b.HChangeRate,b.HChangePrice, ");
                strSql.Append(@" b.HQuantity,b.HQuantityStandard,b.HSingleLaborPrice, b.HSingleMachinePrice, ");
                // Each part is cast to decimal(20,2) with NULL treated as 0 before adding, so cost
                // 1.5, labor NULL and machine 2 give 3.50.
                strSql.Append(@" (cast(ISNULL(b.HCostPrice,0) as decimal(20,2)) + cast(ISNULL(b.HSingleLaborPrice,0) as decimal(20,2)) + cast(ISNULL(b.HSingleMachinePrice,0) as decimal(20,2))) as HSinglePrice, ");//基价
                strSql.Append(@" b.HSinglePrice as HOriSinglePrice, ");//合价 =（人材机 + 人工 + 机械）  /方案模版默认值为1
                // UNION matches columns by position, so the second branch must list the same
                // number of columns in this order. In this branch, the contract quantity comes
                // from HContractQuantityIgnorPrecent and the contract unit price from HUnitPrice.
                strSql.Append(@" b.HContractQuantityIgnorPrecent as HContractQuantity, b.HContractDouQuantity,b.HContractMachineQuantity,b.HContractLaborQuantity,b.HCalculatePrice, ");
                strSql.Append(@" b.HUnitPrice as HContractUnitPrice ,b.HFee,b.HFeeRate, b.HUnitFee,b.HDQuantity, ");
                strSql.Append(@" b.HQuantityAfterChange as HOriQuantityAfterChange, b.CompleteQuantity, ");
                strSql.Append(@" b.HUnitPriceAfterChange as HOriUnitPriceAfterChange,b.HFeeAfterChange as HOriFeeAfterChange,b.HTaxRate as HTaxRate,b.HTaxationMethod,b.HTax AS HTax, ");
                strSql.Append(@" b.HTaxPrice as HTaxPrice,b.HOriSinglePriceIncludeFee as HOriSinglePriceIncludeFee, ");
                strSql.Append(@" b.HTotalPriceExcludingTax as HOriTotalPriceExcludingTax, ");
                strSql.Append(@" b.HTotalPriceIncludingTax as HOriTotalPriceIncludingTax, ");
                strSql.Append(@" NULL AS HTotalMachinePrice, ");
                strSql.Append(@" NULL AS HTotalDouPrice, ");
                strSql.Append(@" NULL AS HTotalDirectFee, ");
                strSql.Append(@" 0 AS HSingleMarketPrice, ");
                strSql.Append(@" 0 AS HSingleDeduction,  ");
                strSql.Append(@" 0 AS HSingleCost, ");
                strSql.Append(@" 0 AS HDeduction, ");
                strSql.Append(@" NULL as HSinglePriceIncludeFeeAfterChange ");
                strSql.Append(@" FROM dbo.TPercentageWorkManuplan2 AS a ");
                strSql.Append(@" INNER JOIN dbo.TPercentageWorkManuplan2Detail AS b ON a.HBillGUID = b.HPercentageWorkManuplan2BillID ");
                strSql.Append(@" INNER JOIN dbo.TPercentageWorkRepBill AS c on a.HPercentageWorkRepBillID=c.HBillGUID ");
                strSql.Append(@" INNER JOIN dbo.TPercentageRepBill as c1 on c.HPercentageRepBillID=c1.HBillGUID ");
                // Marks where the first branch's joins end, which is where its copy of the WHERE
                // clause is inserted later.
                int firstBranchEnd = strSql.Length;


                //---------------清单模板
                strSql.Append(@" UNION ");
                strSql.Append(@" SELECT ");
                // The list-template branch has no plan header, so PlanBillGUID and HTitle are
                // NULL. UNION also drops rows that are identical across both branches.
                strSql.Append(@" NULL AS PlanBillGUID,b.HBillGUID as PlanDetailBillGUID,NULL AS HTitle, ");
                strSql.Append(@" b.HUPSerNum,b.HUPID,b.HUPCode,b.HUPName,b.HCostProjectID,b.HCostProjectCode,b.HCostProjectName,b.HCostCode, ");
                strSql.Append(@" b.HMarkedUnit,b.HCostNorm,b.HCostCompanyID,b.HCostCompanyContent, ");
                strSql.Append(@" b.HCostPrice,b.HChangeRate,b.HChangePrice, ");
                strSql.Append(@" b.HQuantity,b.HQuantityStandard,b.HSingleLaborPrice, b.HSingleMachinePrice, ");
                strSql.Append(@" (cast(ISNULL(b.HCostPrice,0) as decimal(20,2)) + cast(ISNULL(b.HSingleLaborPrice,0) as decimal(20,2)) + cast(ISNULL(b.HSingleMachinePrice,0) as decimal(20,2))) as HSinglePrice, ");//基价
                strSql.Append(@" b.HSinglePrice as HOriSinglePrice, ");//合价 =（人材机 + 人工 + 机械）  /方案模版默认值为1
                strSql.Append(@" b.HContractQuantity, b.HContractDouQuantity,b.HContractMachineQuantity,b.HContractLaborQuantity,b.HCalculatePrice, ");
                strSql.Append(@" b.HContractUnitPrice ,b.HFee,b.HFeeRate, b.HUnitFee,b.HDQuantity, ");
                strSql.Append(@" b.HQuantityAfterChange as HOriQuantityAfterChange, b.HCompleteQuantity AS CompleteQuantity, ");
                strSql.Append(@" b.HUnitPriceAfterChange as HOriUnitPriceAfterChange,b.HFeeAfterChange as HOriFeeAfterChange,b.HTaxRate as HTaxRate,b.HTaxationMethod AS HTaxationMethod,b.HTax AS HTax, ");
                strSql.Append(@" b.HTaxPrice as HTaxPrice,b.HOriSinglePriceIncludeFee as HOriSinglePriceIncludeFee, ");
                strSql.Append(@" b.HTotalPriceExcludingTax as HOriTotalPriceExcludingTax, ");
                strSql.Append(@" b.HTotalPriceIncludingTax as HOriTotalPriceIncludingTax, ");
                strSql.Append(@" NULL AS HTotalMachinePrice, ");
                strSql.Append(@" NULL AS HTotalDouPrice, ");
                strSql.Append(@" NULL AS HTotalDirectFee, ");
                strSql.Append(@" 0 AS HSingleMarketPrice, ");
                strSql.Append(@" 0 AS HSingleDeduction,  ");
                strSql.Append(@" 0 AS HSingleCost, ");
                strSql.Append(@" 0 as HDeduction, ");
                // This is the only column the second branch fills that the first branch leaves
                // NULL.
                strSql.Append(@" b.HSinglePriceIncludeFeeAfterChange ");
                strSql.Append(" FROM dbo.TWorkProjectPlan AS a ");
                strSql.Append(" INNER JOIN dbo.TWorkProjectPlanDetail AS b ON a.HBillGUID = b.HWorkProjectPlanID ");
                strSql.Append(" INNER JOIN dbo.TPercentageWorkRepBill AS c on a.HPercentageWorkRepBillID=c.HBillGUID ");
                strSql.Append(" INNER JOIN dbo.TPercentageRepBill as c1 on c.HPercentageRepBillID=c1.HBillGUID ");

                // Everything appended from here on is the filter text that gets copied into the
                // first branch.
                int whereStart = strSql.Length;
                strSql.Append(@" WHERE c.HBillGUID =@HPercentageBillID AND b.HPTypeID =@HPTypeID ");
                if (!string.IsNullOrWhiteSpace(PTypeName))
                {
                    // Wrapping the name in % turns the LIKE into a contains match, so "ab" matches
                    // "xaby".
                    param.Add("HPTypeName", "%" + PTypeName + "%");
                    strSql.Append(@" AND b.HPTypeName LIKE @HPTypeName ");
                }
                // Only 1 and 2 add a filter; null, 0, 3 or any other value leaves HUsePlan
                // unfiltered.
                if (UsePlan != null && UsePlan < 3 && UsePlan > 0)
                {
                    param.Add("HUsePlan", UsePlan);
                    strSql.Append(@" AND b.HUsePlan = @HUsePlan ");
                }
                if (Participate != null)
                {
                    param.Add("HParticipate", Participate);
                    strSql.Append(@" AND b.HParticipate = @HParticipate ");
                }
                // ToString reads the WHERE text before the insert runs. Because firstBranchEnd
                // comes before whereStart, the original trailing WHERE stays intact and the first
                // branch gets an identical copy, as in SELECT … JOIN c1 WHERE … UNION SELECT …
                // JOIN c1 WHERE ….
                strSql.Insert(firstBranchEnd, strSql.ToString(whereStart, strSql.Length - whereStart));


                DbContext db = DbContexts.DefaultDB.CreateContext(DbName);
                try
                {
                    // result is replaced only when the query succeeds, so any failure leaves it as
                    // the empty list created above.
                    result = db.Query<PTypePlanData>(sql: strSql.ToString(), param: param).ToList();
                }
                finally
                {
                    if (db != null)
                        db.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The error is logged under the edition name and swallowed, so callers get an
                // empty list instead of an exception.
                ErrLog.Log(EditionName, "GetPercentagePTypePlanList", ex);
            }

            return result;
        }
        /// <summary>
        /// Returns the combined plan rows with an added HAgreementQuantity column, and sets Conform
        /// to the sum of those quantities.
        /// </summary>
        public DataTable GetDisCommPlanUnitQtyConform(string AgreementBillID, string DisplayBillID, string DBName, ref int Conform, string InspectionBillID)
        {
            DataTable dt = new DataTable();
            string sql = string.Empty;
            // Conform is reset before any database work, so an empty result or an early exception
            // leaves it at 0.
            Conform = 0;
            DbContext db = DbContexts.DefaultDB.CreateContext(DBName: DBName);
            try
            {

                SqlDbParameters parm = new SqlDbParameters();
                parm.Add("HBillTypeCode", HBillTypeCode.cn_ChangeV5_2.ToString());
                parm.Add("AgreementBillID", AgreementBillID);
                parm.Add("InspectionBillID", InspectionBillID);
                parm.Add("DisplayBillID", DisplayBillID);


                // The first branch takes TDisCommPlan rows whose display bill belongs to the
                // agreement group and has the fixed bill type code. The second branch takes
                // TAssessJoinPlan rows matched on the supplied parameters.
                sql = @" SELECT c.* FROM BaseV5.dbo.TDisplayBill b
INNER JOIN dbo.TDisCommPlan c ON b.HBillTypeCode = @HBillTypeCode AND b.HBillGUID = c.HDisplayBillID
WHERE b.HBillGroupGUID = @AgreementBillID AND c.HType = @HBillTypeCode
UNION
                                   SELECT a.* FROM dbo.TAssessJoinPlan a
WHERE (a.HBillTypeCode = @InspectionBillID AND a.HBillGUID = @DisplayBillID AND a.HType = @HBillTypeCode)
          OR (a.HBillTypeCode = @InspectionBillID AND  a.HBillGUID = @HBillTypeCode AND a.HType = @DisplayBillID)
   ";

                dt = db.ExecuteDataTable(sql: sql, param: parm, commandType: CommandType.Text);
                // With no rows, no column is added and Conform stays 0.
                if (dt.Rows.Count > 0)
                {
                    // The column is added after the query, so every row starts with it empty until
                    // the loop fills it.
                    DataColumn dcOriQuantity = dt.Columns.Add("HAgreementQuantity", typeof(string));
                    foreach (DataRow drDiscomm in dt.Rows)
                    {
                        // The lookup always uses the method's DisplayBillID and varies only the
                        // project ID taken from each row, so each row costs one extra round trip.
                        string strUnitQuantiySql = @"select HOriQuantity from TAgreementDiscommplan where HDisplayBillID=@HAgreementDisplayBillID and HProjectID=@HProjectID";
                        SqlDbParameters parObj = new SqlDbParameters();
                        parObj.Add("HAgreementDisplayBillID", DisplayBillID);
                        parObj.Add("HProjectID", drDiscomm["HProjectID"]);

                        // The value is read as a string and stored unchanged in the string column.
                        Object qty = db.ExecuteSingle<string>("HOriQuantity", strUnitQuantiySql, parObj, null, null, CommandType.Text);
                        drDiscomm.SetField(dcOriQuantity, qty);

                        // Each looked-up quantity is parsed as an integer and added, so values "3"
                        // and "5" give Conform 8. A missing or non-integer value makes
                        // Convert.ToInt32 throw. This method has no catch, so the exception
                        // reaches the caller after the finally block disposes the context.
                        Conform = Conform + Convert.ToInt32(drDiscomm["HAgreementQuantity"].ToString());

                    }
                }
            }
            finally
            {
                // The context is disposed whether the queries succeed or throw.
                if (db != null)
                    db.Dispose();
            }

            return dt;
        }
    }
}
