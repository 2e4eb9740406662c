/*
 * Serves the customer-modification page, a paged and filtered list of customer-modification
 * records, and a request that flags customer bills for deletion. The list action passes the filter
 * strings and paging values to B_CustomerManagement, with a data source built from the logged-in
 * user's info, and returns the table and total count serialized from a WebResResult. The delete
 * action reduces a comma-separated ID list to numbers and runs one UPDATE that sets their status
 * to WaitDelete, leaving the rows in place. Both actions report errors through Status and RetuMsg
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.Mvc;
using BLL;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public ActionResult UpdateCustomer()
        {
            return View();
        }

        public string GetModifyCustomerTableList(string UserValue, string SubmitValue, string AuditValue, string TypeValue, string StartDate, string EndDate, string BtypeID, int Page, int PageSize)
        {
            WebResResult result = new WebResResult();
            DataTable dataTable = new DataTable();
            // Success is assumed up front, and only the catch below changes it.
            result.Status = Consts.Status_Success;
            try
            {
                int intTotalCount = 0;
                // The total row count for paging comes back through the out parameter, separately
                // from the page of rows.
                dataTable = B_CustomerManagement.GetModifyCustomerTableList(DataSource.GetUserDataSourceWithCustomerStatus(UserLoginHelper.GetUserBaseInfo(HttpContext)), UserValue, SubmitValue, AuditValue, TypeValue, StartDate, EndDate, BtypeID, Page, PageSize, UserLoginHelper.GetUserID(HttpContext), out intTotalCount);
                result.Data = dataTable;
                result.TotalCount = intTotalCount;
                return result.ToString();
            }
            catch (Exception ex)
            {
                result.RetuMsg = common.GetOutMessage(ex);
                result.Status = Consts.Status_Fail;
                // If the query threw, this is still the empty table created above.
                result.Data = dataTable;
                return result.ToString();
            }
        }

        /// <summary>
        /// 删除客户信息（走审核）
        /// </summary>
        /// <param name="BillID"></param>
        /// <returns></returns>
        public string DeleteCustomer(string BillID)
        {
            WebResResult result = new WebResResult();
            result.Status = Consts.Status_Success;
            if (string.IsNullOrWhiteSpace(BillID))
            {
                result.RetuMsg = Consts.Msg_EmptyBillID;
                result.Status = Consts.Status_Fail;
                return result.ToString();
            }
            try
            {
                BillID = BillID.Replace("'", "''");
                List<string> billIDs = new List<string>();
                // Only parts that parse as long survive, so "12, 7,abc" becomes "12,7"; this keeps
                // the interpolated IN list purely numeric.
                foreach (string part in BillID.Split(','))
                {
                    long id;
                    if (long.TryParse(part.Trim(), out id))
                    {
                        billIDs.Add(id.ToString());
                    }
                }
                // If no part parses, the IN list is empty, SQL Server rejects the statement, and
                // the catch reports failure.
                BillID = string.Join(",", billIDs.ToArray());
                using (DbContext ent = new DbContext(SqlHelper.LocalSqlServer, UserLoginHelper.GetUserID(HttpContext)))
                {
                    string strSql = $"UPDATE B_CustomerManagement SET Status={(int)BillStatus.WaitDelete} WHERE BillID IN ({BillID})";
                    int intWhere = this.CommonManager.ExecuteNonQuery(ent, strSql);
                    // When no rows match, the result stays Success but carries no message.
                    if (intWhere > 0)
                    {
                        result.RetuMsg = Consts.Msg_SubmitSuccess;
                        result.Status = Consts.Status_Success;
                    }
                }
                return result.ToString();
            }
            catch (Exception)
            {
                result.RetuMsg = Consts.Msg_FailedToQueryData;
                result.Status = Consts.Status_Fail;
                return result.ToString();
            }
        }
    }
}
