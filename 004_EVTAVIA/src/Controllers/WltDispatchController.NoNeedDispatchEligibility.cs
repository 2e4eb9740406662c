/*
 * Checks a batch of dispatch bills against the Cyj_NoNeedDispatch table and returns the answer as
 * a JSON-serialized WebResResult. Bill ids are bound as numbered parameters in an IN list. If any
 * bill has a row there, the call fails and returns those rows' Remark values; otherwise the
 * decision passes to CheckAuthorityForOnlyLookState. Any exception becomes a failure result
 * carrying its message.
 */
using DBUtility;
using Model;
using static Model.Web_Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Http.Filters;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 判断订单是否有无车承运权限
        /// </summary>
        public string JudgeNoNeedDispatchEligibility(List<CheckDispatchBillInfo> CheckData)
        {
            WebResResult result = new WebResResult();
            result.Success = 1;
            try
            {
                string idLists = "";
                // Each bill's id goes into the IN list as a parameter of its own (@id0, @id1, ...).
                Dapper.DynamicParameters ids = new Dapper.DynamicParameters();
                foreach (var item in CheckData)
                {
                    string serviceIDList = idLists;

                    // The name comes from the count of parameters already added, so the bills get
                    // @id0, @id1, @id2 in order.
                    string name = "@id" + ids.ParameterNames.Count();
                    ids.Add(name, item.BillID);
                    idLists = serviceIDList + name + ", ";
                }
                // Trim first drops the trailing space so the comma can then be removed: "@id0,
                // @id1, " becomes "@id0, @id1". An empty CheckData leaves "( )", which SQL Server
                // rejects, so the catch below reports it.
                idLists = idLists.Trim().TrimEnd(new char[] { ',' }).TrimEnd(new char[] { ' ' });
                string ServiceIDList = "(" + idLists + " )";

                DbContext dbContext = new DbContext(this);
                try
                {
                    string cmdText = string.Format("SELECT Remark FROM dbo.Cyj_NoNeedDispatch WITH(NOLOCK) WHERE DispatchId IN {0}", ServiceIDList);
                    int? timeout = null;
                    DataTable dtRoute = DbHelperSQL.Query(dbContext, cmdText, ids, null, timeout, CommandType.Text).Tables[0];
                    // One matching row is enough to refuse the whole batch.
                    if (dtRoute.Rows.Count > 0)
                    {
                        result.Success = 0;
                        result.Content = dtRoute;
                        return Newtonsoft.Json.JsonConvert.SerializeObject(result);
                    }
                    return CheckAuthorityForOnlyLookState(CheckData);
                }
                finally
                {
                    if (dbContext != null)
                    {
                        dbContext.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                result.Success = 0;
                result.Message = ex.Message;
                result.Content = "";
                return Newtonsoft.Json.JsonConvert.SerializeObject(result);
            }
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
