/*
 * Checks whether dispatch bills already exist in oms_dispatch_bill for the given plan, contracter
 * and item triples, and returns a JSON result: Success false with per-triple summed weights when
 * any exist, Success true with "0" when none do, or Success false with the error message if the
 * query throws.
 */
using System;
using System.Data;
using System.Web.Mvc;
using Quartz.Util;
using System.Web;
using BaseHash;
using DBUtility;
using static Model.Web_Query;
using static EVTAVIA.Common;
using NPOI.SS.Formula.Functions;
using System.Collections.Generic;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 判断创建调度单的资格
        /// </summary>
        /// <returns></returns>
        public string JudgeCreateCarBillEligibility(List<CheckDispatchBillInfo> CheckData)
        {
            var res = new WebResResult { Success = false };
            try
            {
                string strSql = "where  ";
                foreach (var item in CheckData)
                {
                    // Each triple becomes a parenthesized AND group, and the groups are joined by
                    // OR.
                    strSql += $" (vcPlanID={SqlLiteral(item.vcPlanID)} and vcContracterID={SqlLiteral(item.vcContracter)} and vcItemCode={SqlLiteral(item.vcItemCode)}) or";
                }
                // Strips the final "or"; for example "...'X') or" becomes "...'X') ".
                strSql = strSql.Trim().TrimEnd('r').TrimEnd('o') + " ";
                
                // Each amount is rounded to 3 decimals before summing, and each returned row is
                // one matched triple.
                string OSql = $"select vcPlanID,ISNULL(SUM(ROUND(nPlanAmount,3)),0)as nWeight from oms_dispatch_bill {strSql} group by vcPlanID ,vcContracterID ,vcItemCode";
                using (DbContext dwc = new DbContext(new DbAccess_oms()))
                {
                    string strOSql = OSql;
                    int? cmdTimeout = null;
                    DataTable dtData = dwc.ExecDataTable(strOSql, null, null, cmdTimeout, CommandType.Text);
                    // Any row means bills already exist, so those rows are returned with Success
                    // false.
                    if(Convert.ToInt32(dtData.Rows.Count)> 0)
                    {
                        res.Success = false;
                        res.SetValue(dtData);
                        return this.JsonString(res);
                        
                    }
                    else
                    {
                        res.Success = true;
                        res.SetValue("0");
                        return this.JsonString(res);
                    }
                }
                
            }
            catch (Exception e)
            {
                res.AppendErrorMsg(e.Message);
                res.SetValue("");
                return this.JsonString(res);
            }
        }

        /// <summary>
        /// Quotes the value's string form and doubles embedded single quotes; for example ab'c
        /// becomes 'ab''c'.
        /// </summary>
        private static string SqlLiteral(object value)
        {
            return "'" + Convert.ToString(value).Replace("'", "''") + "'";
        }
    }
}
