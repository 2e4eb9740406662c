/*
 * Validates imported call-plan rows and answers with a serialized WebResResult in JSON.
 * CallPlanningExcelData drops rows without a start date and merges exact duplicates. For each
 * remaining row it checks the date, then runs three stored-procedure lookups and a permission
 * check on one DbContext, and stops at the first rejection. Rows that pass are rebuilt, trimmed,
 * into the caller's list, which is then written to the log. QuoteCallPlanArg escapes each value
 * placed into the joined stored-procedure argument text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Model;
using System.Data;
using static Model.Web_Query;
using DBUtility;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;

namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {
        //核查计划表导入
        public string CallPlanningExcelData(List<CallPlanningExcelDataModel> data)
        {
            WebResResult wr = new WebResResult();
            // Starts as the failure status; every early return and the catch keep it, and only
            // full success sets ok.
            wr.Status = (int)WebResStatus.aboundnostast;

            try
            {
                //剔除开始日期为空的
                var rowsWithStartDate = data.Where(T => !string.IsNullOrWhiteSpace(T.StartDate)).ToList();
                //相同时间客户id人员id一样的只要一条
                var CodeDiff = rowsWithStartDate.GroupBy(T => new { T.StartDate, T.DistributorNo, T.Operator, T.Supervisor, T.ApprovalStatus, T.ClientReminder }).ToList();

                // The caller's list is reused as the output. After an early return it holds only
                // the rows validated before the rejected one.
                data.Clear();

                using (DbContext charp = DbContext.GetInstance(SysConst.ProductLinkKeyName, CZY))
                {
                    foreach (var p in CodeDiff)
                    {
                        string BeginDate = string.IsNullOrEmpty(p.Key.StartDate) ? "" : p.Key.StartDate.Trim();
                        string DistributorNo = string.IsNullOrEmpty(p.Key.DistributorNo) ? "" : p.Key.DistributorNo.Trim();
                        string Operator = string.IsNullOrEmpty(p.Key.Operator) ? "" : p.Key.Operator.Trim();
                        string Supervisor = string.IsNullOrEmpty(p.Key.Supervisor) ? "" : p.Key.Supervisor.Trim();
                        string ApprovalStatus = string.IsNullOrEmpty(p.Key.ApprovalStatus) ? "" : p.Key.ApprovalStatus.Trim();
                        string ClientReminder = string.IsNullOrEmpty(p.Key.ClientReminder) ? "" : p.Key.ClientReminder.Trim();

                        DateTime Temp_date = DateTime.Now;
                        // Today is cut to midnight by the format round-trip, so a start date of
                        // today passes and one a day earlier is rejected. A date text that cannot
                        // be parsed throws, and the catch reports it.
                        if (DateTime.Compare(Convert.ToDateTime(Temp_date.ToString("yyyy-MM-dd")), Convert.ToDateTime(BeginDate)) > 0)
                        {
                            wr.Context = String.Concat("日期需要大于当前日期", p.Key.StartDate.Trim());
                            return JsonHelper.Instance.Serializer(wr);
                        }

                        //1006判断有没有此客户
                        int CustomNumber = 0;
                        // The values are joined as a','b with the outer quotes left to the
                        // procedure. Escaping turns O'Brien into O''Brien so a quote cannot end
                        // its slot early.
                        CustomNumber = DBUtility.DapperExtensions.ExecuteSingle<int>(charp, (int)ConstLib.执行脚本名称.CheckCallPlanCustomer, string.Format("{0}','{1}", QuoteCallPlanArg(DistributorNo), QuoteCallPlanArg(Operator)), null, null, null, CommandType.StoredProcedure);

                        if (CustomNumber == 0)
                        {
                            wr.Context = String.Concat("客商简称有误", Operator);
                            return JsonHelper.Instance.Serializer(wr);
                        }

                        //验证是否有重复记录
                        int Repetition = 0;
                        // A count above zero means a record already exists for this date,
                        // distributor and operator.
                        Repetition = DBUtility.DapperExtensions.ExecuteSingle<int>(charp, (int)ConstLib.执行脚本名称.customercaoc62, string.Format("{0}','{1}','{2}", QuoteCallPlanArg(BeginDate), QuoteCallPlanArg(DistributorNo), QuoteCallPlanArg(Operator)), null, null, null, CommandType.StoredProcedure);
                        if (Repetition > 0)
                        {
                            wr.Context = String.Concat("有重复记录", BeginDate, DistributorNo);
                            return JsonHelper.Instance.Serializer(wr);
                        }

                        //1007判断有没有此操作者
                        int OperatorNumber = 0;
                        OperatorNumber = DBUtility.DapperExtensions.ExecuteSingle<int>(charp, (int)ConstLib.执行脚本名称.CheckCallPlanOperator, string.Format("{0}','{1}", QuoteCallPlanArg(ClientReminder), QuoteCallPlanArg(Operator)), null, null, null, CommandType.StoredProcedure);
                        if (OperatorNumber == 0)
                        {
                            wr.Context = String.Concat("操作者有误", ClientReminder, ",", Operator);
                            return JsonHelper.Instance.Serializer(wr);
                        }

                        //1008判断是否指定人
                        int Designate = 0;
                        // Checks the logged-in user against Supervisor and ApprovalStatus; a
                        // result of zero means no permission.
                        Designate = BLL.Seting.Seting_UserInfoBLL.isDesignate(BLL.Login.LoginBLL.V3_Instance.GetMCZY(this), Supervisor, ApprovalStatus, CZY);
                        if (Designate == 0)
                        {
                            wr.Context = String.Concat("没有权限访问操作者", Supervisor, ",", ApprovalStatus);
                            return JsonHelper.Instance.Serializer(wr);
                        }

                        CallPlanningExcelDataModel row = new CallPlanningExcelDataModel();
                        row.StartDate = BeginDate;
                        row.DistributorNo = DistributorNo;
                        row.Operator = Operator;
                        row.Supervisor = Supervisor;
                        row.ApprovalStatus = ApprovalStatus;
                        row.ClientReminder = ClientReminder;
                        // Rows are added only after all four checks pass, with every field
                        // trimmed.
                        data.Add(row);
                    }
                }

                // Logs the rebuilt list of trimmed, deduplicated rows.
                BLL.Login_CZYSBLL.WriteLogToDB(BLL.Login.LoginBLL.V3_Instance.GetMCZY(this), data, this.GetClientIP(), CZY);

                wr.Status = (int)WebResStatus.ok;
                wr.Context = "导入成功";
            }
            catch (System.Exception ex)
            {
                // Keeps the exception text in Message, while Context carries the generic failure
                // text.
                wr.Message = ex.Message;
                wr.Context = "导入失败";
            }

            return JsonHelper.Instance.Serializer(wr);
        }

        private static string QuoteCallPlanArg(string value)
        {
            // Null becomes an empty string; each single quote is doubled.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Holds a begin and end date as unparsed strings.
        /// </summary>
        public class PreviewDataModel
        {
            public string BeginDate { get; set; }

            public string EndDate { get; set; }
        }
    }
}
