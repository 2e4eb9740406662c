/*
 * Builds the worker percentage report detail as JSON. It calls the stored procedure
 * Proc_GetPercentageRuleDetail with the request filters and the current user's ID, passes the raw
 * rows to CommonLogic3.ProcWorkerPercentageReportDetail, and sums nine percentage columns over
 * every processed row. Paging happens in memory only after those sums and the row count are taken,
 * so the totals cover the whole result and not just one page. The outcome is wrapped in a
 * WebResResult.
 */
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public string GetWorkerPercentageReportDetail(WorkerPercentageReportDetailModel data)
        {
            WebResResult info = new WebResResult();
            CommonLogic.InitResult(info, OperateType.Get_Item);
            var res = new GetWorkerPercentageReportDetailResData();
            try
            {
                var re = new List<GetPercentageRuleDetailModel>();
                int? totalCount = null;
                var parms = new SqlDbParameters();
                parms.Add("@CreatedBy", CurrentUser.UserID);
                parms.Add("@ProjectId", data.ProjectId);
                parms.Add("@SiteId", data.SiteId);
                parms.Add("@BeginTime", data.BeginTime);
                parms.Add("@EndTime", data.EndTime);
                parms.Add("@ContractorId", data.ContractorId);
                parms.Add("@Type", data.Type);
                // A missing keyword is sent as an empty string, not as null.
                parms.Add("@KeyWord", data.KeyWord == null ? "" : data.KeyWord);
                using (var conn = DBUtility.DbObject.CreateDbContext())
                {
                    re = conn.Query<GetPercentageRuleDetailModel>("Proc_GetPercentageRuleDetail", parms, commandType: CommandType.StoredProcedure).ToList();
                }
                if (re != null && re.Count > 0)
                {
                    // All totals below are summed from these processed rows, not from the raw
                    // procedure output.
                    res.Rows = CommonLogic3.ProcWorkerPercentageReportDetail(this.DBHelper, re);
                    res.PercentZh = res.Rows.Sum(x => x.PercentZh);
                    res.PercentHec = res.Rows.Sum(x => x.PercentHec);
                    res.PercentQt = res.Rows.Sum(x => x.PercentQt);
                    res.PercentTotal = res.Rows.Sum(x => x.PercentTotal);
                    res.PercentYq = res.Rows.Sum(x => x.PercentYq);
                    res.PercentHg = res.Rows.Sum(x => x.PercentHg);
                    res.PercentBlf = res.Rows.Sum(x => x.PercentBlf);
                    res.PercentZytj = res.Rows.Sum(x => x.PercentZytj);
                    res.PercentPmgx = res.Rows.Sum(x => x.PercentPmgx);
                    totalCount = res.Rows.Count();
                    // PageIndex is 1-based, and 0 means no paging, so every row is returned.
                    if (data.PageIndex != 0)
                    {
                        // Example: PageIndex 3 with PageSize 20 skips 40 rows and returns rows 41
                        // to 60. A page past the end gives an empty list, while the totals and
                        // count still describe all rows.
                        res.Rows = res.Rows.Skip((data.PageIndex - 1) * data.PageSize).Take(data.PageSize).ToList();
                    }
                    else
                    {
                        res.Rows = res.Rows.ToList();
                    }
                }
                // This is the full match count taken before paging, not just the rows being returned.
                info.msgArrCount = totalCount ?? res.Rows.Count();
                info.retVal = res;
                info.execSuccess(ActExecCode.Normal);
                return JSONHelper.ToJSON(info);
            }
            catch (Exception e)
            {
                LogCenter.Error("WLTManageController_GetWorkerPercentageReportDetail", LogCenter.getExceptionMessage(e));
                info.execFail(ActExecCode.Exception, e.Message);
                // res may already hold rows or totals set before the exception, and they are
                // returned with a count of 0.
                info.retVal = res;
                info.msgArrCount = 0;
                return JSONHelper.ToJSON(info);
            }
        }
    }
}
