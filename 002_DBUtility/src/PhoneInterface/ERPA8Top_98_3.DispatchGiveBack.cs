/*
 * Builds and runs SQL queries for the dispatch give-back report and its material detail, and
 * submits an edited bill summary through a stored procedure. All three methods are virtual members
 * of the shared phone interface base, which the empty ERPA8Top_98_3 partial inherits unchanged.
 * The report method builds a customer filter and a status filter from the request model, combines
 * them with check-state fragments in up to two query templates, and returns both result tables
 * through ref parameters. Each call opens its own DbContext from GetConnectionString() and the
 * model's DbName, and disposes it before returning.
 */
using System;
using System.Linq;
using System.Text;
using static Model.JsonClass;
using System.Data;

namespace DBUtility.PhoneInterface
{
    internal partial class ERPA8Top_98_3 : BasePhoneInterface
    {
    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 回库单
        /// </summary>
        /// <param name="Model"></param>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <returns></returns>
        public virtual RALMEVEL.HashObject.HashObject GetDispatchGiveBackGoodsReport(Model.JsonClass.GetDispatchGiveBackGoodsReportModel Model, ref System.Data.DataTable dt1, ref System.Data.DataTable dt2)
        {
            // Collects customer predicates against alias cpi; the same string fills {0} in both
            // templates, so each piece must begin with AND and may only use tables both queries
            // join.
            string sql = string.Empty;
            // Holds the dispatch status filter; only the second query has a {1} slot, so it never
            // reaches the first query.
            string where = string.Empty;
            // Returned as created; the actual results travel back through dt1 and dt2.
            RALMEVEL.HashObject.HashObject hashObject = new RALMEVEL.HashObject.HashObject();
            StringBuilder sb1 = new StringBuilder();
            if (!string.IsNullOrEmpty(Model.CustomerId))
            {
                sql += this.GetInWhere("cpi.Cus_ID", Model.CustomerId);
            }
            if (!string.IsNullOrEmpty(Model.CustomerClassId))
            {
                sql += this.GetInWhere("cpi.CH_ID", Model.CustomerClassId);
            }
            // Applies only when both ids are set; one alone adds nothing. The @ names are bound
            // from the anonymous parameter object passed at execution.
            if (!string.IsNullOrEmpty(Model.ProvinceId) && !string.IsNullOrEmpty(Model.ProvinceClassId))
            {
                sql += " AND EXISTS (SELECT 1 FROM TdCustomerInformationExpand WHERE CPI_ID=cpi.CPI_ID AND SalesChannel=@ProvinceId AND SalesProvinceID=@ProvinceClassId)";
            }
            if (!string.IsNullOrEmpty(Model.CustomerLevelId))
            {
                sql += " AND EXISTS (SELECT 1 FROM TdCustomerInformationExpand WHERE CPI_ID=cpi.CPI_ID AND CityLevelID=@CustomerLevelId)";
            }
            // Search_range "全部" excludes status '10'; otherwise only Search_type "1" narrows to
            // status '发货', and any other Search_type leaves where empty.
            if (Model.Search_range == "全部")
            {
                where += " AND (dl.Status<>'10') ";
            }
            else if (Model.Search_type == "1")
            {
                where += " AND (dl.Status='发货') ";
            }
            // Check-state fragments stay empty unless Search_range is "全部", so in other cases the
            // second query has no check filter at all.
            string Contidtion1 = string.Empty;
            string Contidtion2 = string.Empty;
            // If the first query does not run, dt1 receives this empty table with no columns.
            DataTable dwCheck = new DataTable();
            if (Model.Search_range == "全部")
            {
                // Check_type "1" adds no check filter; "2" keeps lines with no scan row (DF.NUMBER
                // is null through the left join); any other value keeps scanned lines whose
                // dispatch has PrintDeliveryOrder=1.
                if (Model.Check_type != "1")
                {
                    if (Model.Check_type == "2")
                    {
                        Contidtion1 += " AND DF.NUMBER IS NULL ";
                    }
                    else
                    {
                        Contidtion1 = " AND DF.NUMBER IS NOT NULL ";
                        Contidtion2 = " AND dl.PrintDeliveryOrder=1 ";
                    }
                }
                // Pieces are concatenated in this order: fragment 1, customer slot {0}, fragment
                // 2, then ordering. For example, Check_type "2" gives "where 1=1 AND DF.NUMBER IS
                // NULL <customer filter> order by dl.CreateDateTime desc".
                var sql1 = new string[] {
                        @"select distinct f.TheOtherWay As Remark, dl.DispatchNumber,dl.Type,dl.Status,case when dl.Status = '作废' then '作废' else '发货' end as status,dl.CreateDateTime,dl.SourceBill,case when dl.Status = '作废' then remarks else dl.Illustration end as Illustration,dl.Creater,dl.toTransport AS toTransport_sguid,dl.Title,dl.FromId,dl.OutboundWarehouseId,dl.DestNo,
                            case when dl.Status = '作废' then 1 else dl.Confirmation end as Confirmation,dl.ToId,dl.Type,dl.InBoundWarehouseId,dl.ENPCode,f.CheckWeight,f.SnNumber,f.BuildingNumber,df.WarehouseAreaNumber,
                            f.RealNumber,f.OldNumber,f.SendBoxCode,f.ProductCode,f.DispatchGoodId,f.ProductName,f.RefBillNo,f.CalcNumber,f.CreateDateTime AS formCreateTime
                            ,f.ProductSpec,f.Unit
                        from dbo.DispatchLibrary dl
                        inner join dbo.DispatchLibraryList f on dl.DispatchID = f.DispatchID
                        left join DispatchDispLibraryList df on f.DispatchListId = df.DispatchListId
                        left join TdCustomerInformation cpi on cpi.Cus_ID = dl.ToId
                        where 1=1 ",
                        Contidtion1,
                        " {0} ",
                        Contidtion2,
                        " order by dl.CreateDateTime desc" };
                // Format runs on the already concatenated text, so any braces inside the fragments
                // or the base SQL would also be read as placeholders; the current text has none
                // besides {0}.
                string sql2 = string.Format(string.Concat(sql1), sql);
                using (DbContext conn = new DbContext(GetConnectionString(), Model.DbName))
                {
                    // The same three model values are passed whether or not the predicates that
                    // use them were added.
                    dwCheck = conn.ExecuteDataTable(sql2.ToString(), new { Model.ProvinceId, Model.ProvinceClassId, Model.CustomerLevelId }, null, null, CommandType.Text);
                }
            }
            // Runs in every case. CheckResult turns the scan and print state into a label: '未校验'
            // when no scan row exists, otherwise '已打印' or '未打印' depending on PrintDeliveryOrder.
            var sql3 = new string[] {
                        @"
                        WITH DispatchList AS (SELECT * FROM dbo.f_DispatchList())
                        SELECT DL.Title AS NumberTitle
                              ,CASE WHEN DL.Status = '作废' THEN '作废' ELSE '正常' END AS DispatchStatus
                              ,DL.CreateDateTime AS DispatchCreateDateTime
                              ,DLL.DataSourceCode AS SourceBill
                              ,DL.Illustration
                              ,DL.toTransport AS toTransport_sguid 
                              ,DLL.ProductCode
                              ,DLL.ProductName
                              ,DLL.TotalBoxes
                              ,DLL.RealNumber
                              ,DLL.OldNumber
                              ,DLL.TheOtherWay AS OtherInstruction 
                              ,DF.CreateDateTime AS scanDateTime 
                              ,DLL.SnNumber
                              ,DLL.CalcNumber
                              ,DLL.Unit
                              ,DLL.BuildingNumber
                              ,DF.WarehouseAreaNumber
                              ,CASE WHEN DF.NUMBER IS NOT NULL THEN ( CASE WHEN DL.PrintDeliveryOrder=1 THEN '已打印' ELSE '未打印' END) ELSE '未校验' END AS CheckResult
                              ,DF.CheckWeight
                              ,DL.Creater
                              ,DL.FromId
                              ,DL.OutboundWarehouseId
                              ,DL.DestNo
                              ,DL.ToId
                              ,DLL.SendBoxCode
                              ,DL.InBoundWarehouseId
                              ,DL.ENPCode
                        FROM dbo.DispatchLibrary DL
                        INNER JOIN dbo.DispatchLibraryList DLL
                        ON DL.DispatchID = DLL.DispatchID
                        LEFT JOIN dbo.AppPrintExcelReport AER
                        ON DL.DispatchID = AER.ReportID
                        AND AER.PrintName = 'ClientAppDeliveryOrder'
                        LEFT JOIN DispatchDispLibraryList DF
                        ON DLL.DispatchListId = DF.DispatchListId
                        LEFT JOIN TdCustomerInformation cpi
                        ON cpi.Cus_ID = DL.ToId
                        WHERE 1=1 ",
                        Contidtion1,
                        " {0} {1} ",
                        Contidtion2,
                        " ORDER BY DL.CreateDateTime DESC" };
            // {0} takes the customer predicates and {1} the status filter, so this query is the
            // only one the status filter affects.
            sb1.AppendFormat(string.Concat(sql3), sql, where);
            System.Data.DataTable HostDt = new DataTable();
            using (DbContext conn2 = new DbContext(GetConnectionString(), Model.DbName))
            {
                HostDt = conn2.ExecuteDataTable(sb1.ToString(), new { Model.ProvinceId, Model.ProvinceClassId, Model.CustomerLevelId }, null, null, CommandType.Text);
            }
            // dt1 gets the check-filtered line list, or the empty table; dt2 always gets the main
            // report.
            dt1 = dwCheck;
            dt2 = HostDt;
            return hashObject;
        }
        /// <summary>
        /// 获得调度物料明细
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public virtual DataTable GetDispatchGiveBackPTypeBody(GetDispatchGiveBackPTypeBodyModel Model)
        {
            // Format has no arguments here, so the text passes through unchanged; DispatchID
            // reaches the table-valued function as a bound parameter.
            string sql = string.Format("SELECT * FROM dbo.f_GetDispatchGiveBackPTypeBody(@DispatchID)");
            using (DbContext conn = new DbContext(GetConnectionString(), Model.DbName))
            {
                // The return happens inside using, so the connection is disposed only after the
                // table has been filled.
                return conn.ExecuteDataTable(sql.ToString(), new { Model.DispatchID }, null, null, CommandType.Text);
            }
        }
        /// <summary>
        /// 编辑草稿单提交资金流水（归集调单汇总单新增）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual string SubmitEditBillSummaryByAccountBill(EditBillSummaryByAccountBill model)
        {
            string result = string.Empty;
            string sql = string.Empty;
            string flag = string.Empty;
            string whcde = string.Empty;
            // Any OutOrIn other than "1", including null or empty, yields flag "0".
            if (model.OutOrIn == "1")
            {
                flag = "1";
            }
            else
            {
                flag = "0";
            }
            // Called outside the try, so a failure in the warehouse lookup propagates to the
            // caller instead of becoming the returned message.
            whcde = GetWarehouseCode(model.MvCode, model.DbName);
            try
            {
                var param = new { model.Ssguid, whcde, model.Loc_No, model.Dev_No };
                using (DbContext conn = new DbContext(GetConnectionString(), model.DbName))
                {
                    // The flag is written into the text as the fifth argument; it can only be "1"
                    // or "0", while the other values are bound.
                    sql = string.Format(" exec PR_ERP_Submit_acc_one_new @Ssguid,@whcde,@Loc_No,@Dev_No,'{0}'", flag);
                    var num = conn.Execute(sql, param, null, null, null);
                    // Success depends only on a positive count from Execute; zero or a negative
                    // count returns the fallback message, even though no exception occurred.
                    if (num > 0)
                    {
                        result = "OK";
                    }
                    else
                    {
                        result = "添加成功，但更新单据状态或资金流水失败";
                    }
                }
            }
            catch (Exception e)
            {
                // Errors become the return value, so callers must compare the result with "OK" to
                // tell success from failure.
                result = e.Message;
            }
            return result;
        }
    }
}
